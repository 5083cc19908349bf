/*
 * Holds a coil's name, type codes, reheat settings, and its own schedule and ramp. Both
 * constructors reset the schedule to IsOn rows 1 and 1, NeedsGas 0 and AirtoAir -1, and reset the
 * ramp to thresholds 300, 0, 99, 0.
 */
namespace ZoneLoadsLib
{
    public class DataSysHCoilDatas
    {
		// Default constructor- clears name
        public DataSysHCoilDatas()
        {
            Sched.init(1, 1, 0, -1);
            Ramp.init(300, 0, 99, 0);
            SystemName = "";
            coilType = 0;
            controlType = 0;
        }

        // Character string constructor- assignes name
        public DataSysHCoilDatas(ref string newname)
        {
            Sched.init(1, 1, 0, -1);
            // Only the named constructor passes the name down to Sched and Ramp.
            Sched.SystemName = newname;
            Ramp.init(300, 0, 99, 0);
            Ramp.SysName = newname;
            SystemName = newname;
            coilType = 0;
            controlType = 0;
        }

        public string SystemName;
        public int coilType;
        public int controlType;
        public bool reheatflag;
        public int reheatamount;
        public double maxheatingcap;
        public int heatingunits;
        public DataSysSchedules Sched = new DataSysSchedules();
        public DataSysRamps Ramp = new DataSysRamps();
    }
}
