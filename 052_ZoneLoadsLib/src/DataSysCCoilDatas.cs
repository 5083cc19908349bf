/*
 * Groups a coil's name, coil and control type codes, and its schedule, ramp, heat-pump,
 * direct-expansion and coefficient sub-objects. Each instance creates its own sub-objects, and
 * both constructors zero the two type codes.
 */
namespace ZoneLoadsLib
{
    public class DataSysCCoilDatas
    {
        // Default constructor- clears name
        public DataSysCCoilDatas()
        {
            SystemName = "";
            coilType = 0;
            controlType = 0;
        }

        // Character string constructor- assignes name
        public DataSysCCoilDatas(ref string newname)
        {
            // Only this object's name is set; the nested objects keep their own defaults.
            SystemName = newname;
            coilType = 0;
            controlType = 0;
        }
        public string SystemName;
        public DataSysSchedules Sched = new DataSysSchedules();
        public WWDatas WWSched = new WWDatas();
        public DataSysRamps Ramp = new DataSysRamps();
        public double SupplyAirTemp;
        public DataSysAirtoAirHP HeatPump = new DataSysAirtoAirHP();
        public DataSysDirectX DX = new DataSysDirectX();
        public WSHPsimplecoefficients wsphcoeff = new WSHPsimplecoefficients();
        public Vgshpcoefficients vgshpcoeff = new Vgshpcoefficients();
        public int coilType; 
        public int controlType; 

    }
}
