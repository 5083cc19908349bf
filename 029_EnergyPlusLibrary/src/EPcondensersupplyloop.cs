/*
 * Groups the objects that make up a condenser supply loop: the loop record, its operation scheme,
 * equipment list, tower, pump, branches, connectors, pipes, mixer and splitter. The class only
 * holds the instances and does not link them to each other.
 */
namespace EnergyPlusLibrary
{
    public class EPcondensersupplyloop
    {
        public EPcondenserloop condenserloop = new EPcondenserloop();
        public EPcondenserequipoperationscheme condopsheme = new EPcondenserequipoperationscheme();
        public EPplantequipoperationcoolingload eqopcoolingload = new EPplantequipoperationcoolingload();
        public EPcondenserequipmentlist equiplist = new EPcondenserequipmentlist();
        public EPcoolingtowersinglespeed tower = new EPcoolingtowersinglespeed();
        public EPBranchlist branchlist = new EPBranchlist();
        public EPconnectorlist connectorlist = new EPconnectorlist();
        /// <summary>
        /// Only the array is created here, so its four EPBranch entries and the two pipe entries
        /// below stay null until the caller assigns them.
        /// </summary>
        public EPBranch[] branches = new EPBranch[4];
        public EPvariablespeedpump pump = new EPvariablespeedpump();
        public EPpipeadiabatic[] pipe = new EPpipeadiabatic[2];
        public EPconnectormixer mixer = new EPconnectormixer();
        public EPconnectorsplitter splitter = new EPconnectorsplitter();
    }
}
