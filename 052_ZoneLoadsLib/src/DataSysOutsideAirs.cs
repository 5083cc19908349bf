/*
 * Holds a name, a control type starting at OA_FRACTION (0), a 2×12 schedule and saturator
 * parameters.
 */
namespace ZoneLoadsLib
{
    public class DataSysOutsideAirs
    {
		const int OA_FRACTION = 0;

		// Default constructor- clears name
        public DataSysOutsideAirs()
        {
            SystemName = "";
            controlType = OA_FRACTION;
            // Row 0 is set to 1.0 in all twelve columns and row 1 to 0.0; both constructors fill
            // the schedule identically.
            for (int i = 0; i < 12; i++)
            {
                Sched.data[0, i] = 1.0; // on
                Sched.data[1, i] = 0.0;
            }
        }
        // Character string constructor- assignes name
        public DataSysOutsideAirs(ref string newname)
        {
            SystemName = newname;
            controlType = OA_FRACTION;
            for (int i = 0; i < 12; i++)
            {
                Sched.data[0, i] = 1.0; // on
                Sched.data[1, i] = 0.0;
            }
        }
        public string SystemName;
        public int controlType;
        public ZSLDatas Sched = new ZSLDatas();
        public DataSysSaturatorPars SatPar = new DataSysSaturatorPars();
    }
}
