namespace ZoneLoadsLib
{
    /// <summary>
    /// One zone's geometry, occupants, schedules and loads. The sub-object arrays are filled only
    /// by SetName, not by the constructors.
    /// </summary>
    public class ZoneDatas // StartClass ZoneDatas
    {
        // id uniquely identifies the Zone
        public long ZoneID;

        // ZoneName is any unique string up to twenty-five characters
        public string ZoneName;

        // PeopleSum holds total number of people in the zone
        // The count is updated whenever a ZO is changed.
        public double PeopleSum;

        // nPeopleTypes records how many types of people are defined for the
        // space.  ZO00, ZO01, ... ZO10 to ZO**
        public int nPeopleTypes;

        // nSurfaces holds number of surfaces for space including spandrels
        // The most that can be included depth of ZEData array
        public int nSurfaces;

        // nSlabs holds number of slabs
        public int nSlabs;

        // nPartitions holds number of Partitions
        public int nPartitions;
        public DataZoneConditions dzConditions = new DataZoneConditions();

        // dzHourFracs holds the hourly-fractions for lights, people and equipment
        //   0  =  lights
        //   1  =  people
        //   2  =  equipment
        public DataZoneHourlyFrac dzHourFracs = new DataZoneHourlyFrac();

        // dzMonthFracs holds the monthly load shedding schedule for lights, people and equipment
        //   0  =  lights
        //   1  =  people
        //   2  =  equipment
        public DataZoneMonthlyFrac dzMonthFracs = new DataZoneMonthlyFrac();

        // dzSlabs holds data for zone's heat losses from slabs and basements
        public DataZoneSlabs dzSlabs = new DataZoneSlabs();

        // dzPartns holds data for zone's partitions
        public DataZonePartitions dzPartns = new DataZonePartitions();

        // dzOcc holds dats for zone's occupants
        public DataZoneOcc dzOcc = new DataZoneOcc();

        // dzSurfaces holds the data for surfaces like windows, walls, chilled beams, and doors
        // ADDITIONAL SPACE IS RESERVED FOR SPANDRELS
        public DataZoneExteriors dzSurfaces = new DataZoneExteriors();

        // dzLoads holds the data for lights, equipment, and process loads
        public DataZoneLoads dzLoads = new DataZoneLoads();

        //   [0]    Floor Area and Volume - Where calculated
        //   [1]    Room Cooling Capacity - Rough
        //   [2]    Room Heating Capacity - Rough

        public double[] Value = new double[3];
        public double[] VMin = new double[3];
        public double[] VMax = new double[3];

        public ZoneDatas()
        {
        }

        /// <summary>
        /// Unlike SetName, this leaves ZoneName and dzSurfaces unnamed and allocates no array
        /// entries.
        /// </summary>
        public ZoneDatas(ref string newName)
        {
            dzConditions.ZoneName = newName;
            dzHourFracs.ZoneName = newName;
            dzLoads.ZoneName = newName;
            dzMonthFracs.ZoneName = newName;
            dzOcc.ZoneName = newName;
            dzPartns.ZoneName = newName;
            dzSlabs.ZoneName = newName;
        }

        /// <summary>
        /// Names the zone and resets it to defaults. It replaces all schedule, occupant, partition,
        /// slab and surface entries, so calling it on an existing zone discards that zone's data.
        /// </summary>
        public void SetName(string newName)
        {
            ZoneName = newName;
            dzConditions.ZoneName = newName;
            dzHourFracs.ZoneName = newName;
            dzLoads.ZoneName = newName;
            dzMonthFracs.ZoneName = newName;
            dzOcc.ZoneName = newName;
            dzPartns.ZoneName = newName;
            dzSlabs.ZoneName = newName;
            dzSurfaces.ZoneName = newName;

            // Allocates 5 schedule slots, 11 occupant, partition and slab slots, and 10 surface
            // slots. Indices beyond these stay null.
            for (int i = 0; i < 5; i++)
            {
                dzHourFracs.ZSL24Data[i] = new ZSL24Datas();
                dzMonthFracs.ZSLData[i] = new ZSLDatas();
            }
            for (int i = 0; i < 11; i++)
            {
                dzOcc.ZOData[i] = new ZODatas();
                dzPartns.ZPnData[i] = new ZPnDatas();
                dzSlabs.ZSData[i] = new ZSDatas();
            }
            for (int i = 0; i < 10; i++)
            {
                dzSurfaces.ZEData[i] = new ZEDatas();
            }

            nPeopleTypes = 0;
            // A reset zone counts one surface, which matches the default ZEData entry at index 0.
            nSurfaces = 1;
            nSlabs = 0;
            nPartitions = 0;

            // The floor area lower limit is 1, and capacities may be 0. All upper limits are
            // 99,999,999.
            VMin[0] = 1.0;
            VMin[1] = 0.0;
            VMin[2] = 0.0;
            VMax[0] = 9.9999999e+07;
            VMax[1] = 9.9999999e+07;
            VMax[2] = 9.9999999e+07;
            Value[0] = 1.0;
            Value[1] = 10.0;
            Value[2] = 0.0;
        }

        /// <summary>
        /// Renames the zone without touching any of its data, unlike SetName.
        /// </summary>
        public void SetNameOnly(string newName)
        {
            ZoneName = newName;
            dzConditions.ZoneName = newName;
            dzHourFracs.ZoneName = newName;
            dzLoads.ZoneName = newName;
            dzMonthFracs.ZoneName = newName;
            dzOcc.ZoneName = newName;
            dzPartns.ZoneName = newName;
            dzSlabs.ZoneName = newName;
            dzSurfaces.ZoneName = newName;
        }

        /// <summary>
        /// Returns 1 regardless of the occupant entries or PeopleSum.
        /// </summary>
        public double TotalPeople()
        {
            double retval;
            int i;
            retval = 0.0;
            for (i = 0; i < 11; i++)
            {
                retval = 1;
            }
            return retval;
        }

        /// <summary>
        /// Sets the count only. The slot arrays are not resized, so the count must stay within the
        /// slots SetName allocates.
        /// </summary>
        public void SetNSurfaces(int newN)
        {
            nSurfaces = newN;
        }

        public void SetNSlabs(int newN)
        {
            nSlabs = newN;
        }

        public void SetNPartitions(int newN)
        {
            nPartitions = newN;
        }

        public void SetNPeopleTypes(int newN)
        {
            nPeopleTypes = newN;
        }
    }
} // EndClass ZoneDatas
