namespace EnergyPlusLibrary
{
    /// <summary>
    /// Container for the condenser demand side objects. The branch and pipe arrays start with null
    /// elements.
    /// </summary>
    public class EPcondenserdemandloop
    {
        public EPBranchlist branchlist = new EPBranchlist();
        public EPBranch[] branches = new EPBranch[5];//default as 2 water cooled electric, 2 water cooled chillers and one direct water cooled;
        public EPpipeadiabatic[] pipes = new EPpipeadiabatic[3];//3 pipes;
        public EPconnectorlist connectorlist = new EPconnectorlist();
        public EPconnectormixer mixer = new EPconnectormixer();
        public EPconnectorsplitter splitter = new EPconnectorsplitter();
    }
}
