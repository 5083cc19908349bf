/*
 * Holds a name, a recovery type code starting at 0, and an exchanger object whose two values start
 * at zero; the two constructors differ only in the stored name.
 */
namespace ZoneLoadsLib
{
    public class DataSysHRecovDatas
    {
		// Default constructor- clears name
        public DataSysHRecovDatas()
        {
            SystemName = "";
            recovType = 0;
        }

        // Character string constructor- assignes name
        public DataSysHRecovDatas(ref string newname)
        {
            SystemName = newname;
            recovType = 0;
        }
        public string SystemName;
        public int recovType;
        public DataSysAirtoAirHX Exchanger = new DataSysAirtoAirHX();
    }
}
