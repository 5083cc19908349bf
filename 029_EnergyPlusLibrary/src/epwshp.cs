/*
 * Builds the naming and wiring for a water-source heat pump system split into subsystems, each
 * serving a subset of zones. The private attachment routine copies the served zone names and a
 * subsystem-by-zone boolean matrix into fixed arrays, names each subsystem by appending a letter
 * to the system name, and packs each subsystem's attached zones into a dense list. That list goes
 * to the zone loop first, and the zone loop's demand-path nodes are then handed to each
 * subsystem's supply air loop, so the zone loop setup must run before the air loops are named.
 */
namespace EnergyPlusLibrary
{
    public class ccpedata
    {
        public string coilsetpointschedule;
        public double coilsetpoint;
        public int coilcontrol;
        public bool setpointtype;
        public EPcoolingcoilwatertoairhppe coil = new EPcoolingcoilwatertoairhppe();
    }
    public class hcpedata
    {
        public string coilsetpointschedule;
        public double coilsetpoint;
        public int coilcontrol;
        public bool setpointtype;
        public epheatingcoilwatertoairhppe coil = new epheatingcoilwatertoairhppe();
    }




    public class watersourceheatpumpsystem
    {
        public string systemname;


        public int nsubsystems;
        public int nzonesserved;
        /// <summary>
        /// Fixed capacity of 10 subsystems and 100 served zones; the loops index these arrays
        /// directly, so the counts passed in must stay within these bounds.
        /// </summary>
        public int[] nzonesattachedtosubsystems = new int[10];
        public string[] subsystemnames = new string[10];
        public string[] controlzones = new string[10];
        public string[] zonesservednames = new string[100];
        /// <summary>
        /// Row i holds the names of the zones attached to subsystem i, in served-zone order; only
        /// the first nzonesattachedtosubsystems[i] entries are filled.
        /// </summary>
        public string[,] attachedzonenames = new string[10, 100];
        public bool[,] subsystemattachedtozones = new bool[10, 100];

        /// <summary>
        /// One supply air loop per subsystem, indexed like subsystemnames; the array starts with no
        /// objects, so each element must be assigned before attachment setup calls into it.
        /// </summary>
        public wshpsupplyairloop[] airloop = new wshpsupplyairloop[10];
        public wshpzoneairloop zoneloop = new wshpzoneairloop();
        public outsideairsystemselection[] outsideair = new outsideairsystemselection[10];
        public hpgroundverticalcondenser condenserloop = new hpgroundverticalcondenser();
        public void setupnomenclatureonly()
        {

        }

        private void attachzonestosubsystems(string insystemname, int innsubsystems, bool[,] insubystemattachedtozones,
        string[] zonenamesattachedonly, int innattachedzones)
        {
            systemname = insystemname;
            nzonesserved = innattachedzones;
            for (int i = 0; i < nzonesserved; i++)
            {
                zonesservednames[i] = zonenamesattachedonly[i];

            }
            nsubsystems = innsubsystems;
            // Subsystem i is named with the i-th letter appended, e.g. system "WSHP" with 3
            // subsystems gives "WSHPa", "WSHPb", "WSHPc".
            string[] letter = { "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z" };
            for (int i = 0; i < nsubsystems; i++)
            {
                subsystemnames[i] = systemname + letter[i];
            }
            for (int i = 0; i < nsubsystems; i++)
            {
                for (int j = 0; j < nzonesserved; j++)
                {
                    subsystemattachedtozones[i, j] = insubystemattachedtozones[i, j];
                }
            }
            // Packs each matrix row: if subsystem 0 has flags true, false, true for zones Z0, Z1,
            // Z2, then attachedzonenames[0,0] = Z0, [0,1] = Z2 and the count ends at 2.
            for (int i = 0; i < nsubsystems; i++)
            {
                nzonesattachedtosubsystems[i] = 0;
                for (int j = 0; j < nzonesserved; j++)
                {
                    if (subsystemattachedtozones[i, j])
                    {
                        attachedzonenames[i, nzonesattachedtosubsystems[i]] = zonesservednames[j];
                        nzonesattachedtosubsystems[i]++;
                    }
                }
            }
            zoneloop.setnomenclaturethermostat(nzonesserved, nsubsystems, zonesservednames, subsystemnames,
            nzonesattachedtosubsystems, attachedzonenames);

            zoneloop.setupnomenclatureadu(nzonesserved, zonesservednames);
            zoneloop.setupsupplyandreturnpath(nzonesserved, nsubsystems, zonesservednames,
            subsystemnames, nzonesattachedtosubsystems, attachedzonenames);

            // Reads the demand-path nodes the zone loop set up above, so this loop depends on the
            // zone loop calls coming first.
            for (int i = 0; i < nsubsystems; i++)
            {
                airloop[i].setupnomenclatureairloop(subsystemnames[i], zoneloop.demandpathinletnode[i],
                zoneloop.demandpathoutletnode[i]);
                airloop[i].setupnomenclaturehp(subsystemnames[i]);
            }
            condenserloop.setupnomenclature(nsubsystems);
        }

        private void setupcondenserloop()
        {
        }





    }


}
