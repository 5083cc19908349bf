/*
 * Holds a name and three saturator values, indexed by the volume, pressure and efficiency
 * constants. All three start at zero, and the two constructors differ only in the name they store.
 */
namespace ZoneLoadsLib
{
    public class DataSysSaturatorPars
    {
		const int SAT_VOLUME = 0;
		const int SAT_PRESSURE = 1;
		const int SAT_EFF = 2;
        public DataSysSaturatorPars()
        {
            SystemName = "";
            Value[SAT_VOLUME] = 0;
            Value[SAT_PRESSURE] = 0;
            Value[SAT_EFF] = 0;
        }
        // Character string constructor- assignes name
        public DataSysSaturatorPars(ref string newname)
        {
            SystemName = newname;
            Value[SAT_VOLUME] = 0;
            Value[SAT_PRESSURE] = 0;
            Value[SAT_EFF] = 0;
        }
        public string SystemName;
        public double[] Value = new double[3];
    }
}
