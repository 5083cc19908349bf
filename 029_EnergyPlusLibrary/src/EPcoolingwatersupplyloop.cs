/*
 * Groups the objects that make up one cooling water supply loop: the loop, its operation scheme
 * and load ranges, equipment lists, branches, pipes, a pump, three cooling sources, connectors, a
 * setpoint manager and a node list. Single members are created here. The arrays, however, start
 * with null slots, so planteqopcoolingload, equiplists, branches and pipes need their elements
 * assigned before any member is used.
 */
namespace EnergyPlusLibrary
{
    public class EPcoolingwatersupplyloop //most data specified, redundancies may crop up
    {
        public EPPlantLoop coolingsupplyloop = new EPPlantLoop();
        public EPplantequipoperationscheme plantopscheme = new EPplantequipoperationscheme();
        public EPplantequipoperationcoolingload[] planteqopcoolingload=new EPplantequipoperationcoolingload[2];//default as 2
        public EPplantequipmentlist[] equiplists = new EPplantequipmentlist[4];
        public EPBranchlist branchlist = new EPBranchlist();
        public EPBranch[] branches = new EPBranch[6];//default as two towers, two chillers;
        public EPpipeadiabatic[] pipes = new EPpipeadiabatic[2];//2 pipes;
        public EPvariablespeedpump pump = new EPvariablespeedpump();
        public EPconstantcopchiller copchiller = new EPconstantcopchiller();
        public EPelectricchiller elecchiller = new EPelectricchiller();
        public EPdistrictcooling distcooling = new EPdistrictcooling();
        public EPconnectorlist connectorlist = new EPconnectorlist();
        public EPconnectorsplitter splitter = new EPconnectorsplitter();
        public EPconnectormixer mixer = new EPconnectormixer();
        public EPSetpointmanagerScheduled setpointmanager = new EPSetpointmanagerScheduled();
        public epnodelist nodelist = new epnodelist();

    
    }
}
