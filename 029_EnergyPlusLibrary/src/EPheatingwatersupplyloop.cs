/*
 * Groups the objects of one heating water supply loop: the plant loop, its operation scheme and
 * heating load ranges, a branch list, district heating, a pump, connectors, one equipment list, a
 * setpoint manager and a node list. The branches and pipes arrays start with four and two null
 * slots, which callers must fill before use.
 */
namespace EnergyPlusLibrary
{
    public class EPheatingwatersupplyloop 
    {
        public EPPlantLoop heatingsupplyloop = new EPPlantLoop();
        public EPplantequipoperationscheme plantopscheme = new EPplantequipoperationscheme();
        public EPPlantequipoperationheatingload planteqopheatingload = new EPPlantequipoperationheatingload ();
        public EPBranchlist branchlist = new EPBranchlist();
        public EPBranch[] branches = new EPBranch[4]; //2 boilers + 1 district + splitter and mixer
        public EPpipeadiabatic[] pipes = new EPpipeadiabatic[2]; // 2 special pipes: inlet and outlet from the demand side
	    public EPDistrictHeating districtheating = new EPDistrictHeating();
        public EPvariablespeedpump pump = new EPvariablespeedpump();
	    public EPconnectorlist list = new EPconnectorlist();
	    public EPconnectorsplitter splitter = new EPconnectorsplitter();
	    public EPconnectormixer mixer = new EPconnectormixer();
	    public EPplantequipmentlist equiplist = new EPplantequipmentlist();
	    public EPSetpointmanagerScheduled setpointmanager = new EPSetpointmanagerScheduled();
	    public epnodelist nodelist = new epnodelist();

	   
    }
}
