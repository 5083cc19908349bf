/*
 * Holds a splitter's inlet branch and up to 100 outlet branch names and writes them as a
 * Connector:Splitter object. setoutput fills the values and the labels in two passes over the same
 * count.
 */
using System.IO;
namespace EnergyPlusLibrary
{
	public class EPconnectorsplitter
	{
		public string name;
		public string inletbranchname;
		public int noutletbranches;
		public string[] outletbranchnames = new string [100];
		string[] outputdata = new string [102];
		string[] outputdescription = new string [102];
		void setoutput()
		{
			outputdata[0] = name;
			outputdata[1] = inletbranchname;
			for (int step = 0; step<noutletbranches; step++)
			{
				outputdata[2+step] = outletbranchnames[step];
			}
			outputdescription[0]="Name";
			outputdescription[1]="Inlet Branch Name";
			for (int step=0; step<noutletbranches; step++)
			{
				outputdescription[2+step]="Outlet Branch "+(step+1)+" Name";
			}

		}
		public void writeout(StreamWriter Direct)
		{
			setoutput();
			basicwriteout writeobj = new basicwriteout();
			// noutletbranches+1 is the last filled slot: 3 outlets give 4.
			writeobj.write(Direct,"Connector:Splitter",noutletbranches+1,outputdata,outputdescription);
		}
	}
}
