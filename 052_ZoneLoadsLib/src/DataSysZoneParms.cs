/*
 * Holds per-zone multiplier and airflow values. The constructor sets the multiplier and the three
 * flow values to 1, and cfmPerSqFoot to 15.
 */
namespace ZoneLoadsLib
{
    public class DataSysZoneParms
    {
		// Default constructor- clears name
        public DataSysZoneParms()
        {
            Multiplier = 1;
            SupplyCFM = 1;
            ExhaustCFM = 1;
            cfmPerPerson = 1;
            cfmPerSqFoot = 15;
        }
        public int Multiplier;
        public double SupplyCFM;
        public double ExhaustCFM;
        public double cfmPerPerson;
        public double cfmPerSqFoot;
    }
}
