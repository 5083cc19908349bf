/*
 * Groups the parts of a heating water demand side: a branch list, connector list, splitter and
 * mixer, plus six branch and three pipe slots that start null.
 */
namespace EnergyPlusLibrary
{
	//Used to structure a demand side heating water
	public class EPheatingwaterdemandside
	{
		public EPBranchlist heatingdemandbranchlist = new EPBranchlist();
		public EPBranch[] heatingbranches = new EPBranch[6];
		public EPconnectorlist connectorlist = new EPconnectorlist();
		public EPconnectorsplitter splitter = new EPconnectorsplitter();
		public EPconnectormixer mixer = new EPconnectormixer();
		public EPpipeadiabatic[] pipes = new EPpipeadiabatic[3];
	}
}
