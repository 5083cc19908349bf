/*
 * Holds a name, a coil type starting at 0, and a schedule. The named constructor also copies the
 * name into Sched, while the default one leaves Sched's name empty.
 */
namespace ZoneLoadsLib
{
    public class DataSysPHCoilDatas
    {
		// Default constructor- clears name
        public DataSysPHCoilDatas()
        {
            SystemName = "";
            coilType = 0;
        }

        // Character string constructor- assignes name
        public DataSysPHCoilDatas(ref string newname)
        {
            SystemName = newname;
            Sched.SystemName = newname;
            coilType = 0;
        }
        public string SystemName;
        public int coilType; 
        public DataSysSchedules Sched = new DataSysSchedules();
    }
}
