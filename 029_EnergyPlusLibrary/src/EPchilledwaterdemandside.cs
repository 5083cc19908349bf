/*
 * Groups the parts of a chilled water demand side: a branch list, connector list, splitter and
 * mixer, plus four branch and three pipe slots that start null.
 */
namespace EnergyPlusLibrary
{
	//Used to structure a demand side chilled water
	public class EPchilledwaterdemandside
	{
		public EPBranchlist coolingdemandbranchlist = new EPBranchlist();
		public EPBranch[] coolingbranches = new EPBranch[4];
		public EPconnectorlist connectorlist = new EPconnectorlist();
		public EPconnectorsplitter splitter = new EPconnectorsplitter();
		public EPconnectormixer mixer = new EPconnectormixer();
		public EPpipeadiabatic[] pipes = new EPpipeadiabatic[3];
	}
}
