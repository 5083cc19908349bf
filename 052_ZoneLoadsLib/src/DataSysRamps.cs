/*
 * Holds coil and outside temperature thresholds. init sets the four thresholds and resets MaxCoil
 * to 100; MinCoil, MinOutside and MaxOutside are never assigned here.
 */
namespace ZoneLoadsLib
{
    public class DataSysRamps
    {
        // Default constructor- clears name
        public DataSysRamps()
        {
            SysName = "";
            init(300, 0, 99, 0);
        }

        // Character string constructor- assignes name
        public DataSysRamps(ref string newname, double tct, double fct, double tot, double fot)
        {
            SysName = newname;
            init(tct, fct, tot, fot);
        }

        /*-----------------
        * init - setup the thresholds<p>
        *------------------
        */
        public void init(double tct, double fct, double tot, double fot)
        {
            MaxCoil = 100;
            TopcoilTemp = tct;
            FloorCoilTemp = fct;
            TopOutsideTemp = tot;
            FloorOutsideTemp = fot;
        }

        public void CheckCoolMax(double SupplyTempDiff, double SetPoint)
        {
            // MaxCoil becomes the setpoint minus the supply difference, and FloorCoilTemp is
            // lowered to match if it lies above it. For example, SetPoint 15 and SupplyTempDiff 20
            // give MaxCoil -5, pulling a floor of 0 down to -5.
            MaxCoil = SetPoint - SupplyTempDiff;

            if (MaxCoil < FloorCoilTemp) FloorCoilTemp = MaxCoil;
        }//end CheckCoolMax

        public string SysName;
        public double TopcoilTemp;
        public double FloorCoilTemp;
        public double TopOutsideTemp;
        public double FloorOutsideTemp;
        public double MinCoil, MaxCoil;
        public double MinOutside, MaxOutside;
    }
}
