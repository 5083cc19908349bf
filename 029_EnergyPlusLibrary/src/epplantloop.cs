/*
 * Plain data for one plant loop: its fluid, setpoint node, temperature and flow limits, and
 * volume. It also names the inlet and outlet nodes, branch list and connector list for both the
 * plant side and the demand side, plus load distribution and availability settings. It has no
 * methods, so strings left unset stay null and numbers stay 0.
 */
namespace EnergyPlusLibrary 
{
   public class EPPlantLoop
   {
        public string name;
        public string fluidtype;
        public string plantequipopschemename;
        public string looptempsetpointnodename;
        public double maxlooptemp;
        public double minlooptemp;
        public double maxloopflowrate;
        public double minloopflowrate;
        public double plantloopvolume;
        public string Plantsideinletnodename;
        public string Plantsideoutletnodename;
        public string plantsidebranchlistname;
        public string plantsideconnectorlistname;
        public string demandsideinletnodename;
        public string demandsideoutletnodename;
        public string demandsidebranchlistname;
        public string demandsideconnectorlistname;
        public string loaddistributionscheme;
        public string availabilitymanagerlistname;
        public string plantloopdemandcalculationscheme;//default is SingleSetpoint
        public string commonpipesimulation; //whether there is a common pipe. If there is not, put in none

    }
}
