using System.IO;

namespace EnergyPlusLibrary
{
	//Summary of epconnectormixer
	//This class is used to join the branches of a water loop into one pipe
	//forms a connection within a loops list of interconnected pipes

	public class EPconnectormixer
	{
		public string name;
		public string outletbranchname;
		public int ninletbranches;
		/// <summary>
		/// Up to 100 inlet branches, written from index 2, which fits the 102-slot arrays.
		/// </summary>
		public string[] inletbranchnames = new string [100];
		string[] outputdata = new string [102];
		string[] outputdescription = new string [102];
		void setoutput()
		{
			outputdata[0] = name;
			outputdata[1] = outletbranchname;
			outputdescription[0]="Name";
			outputdescription[1]="Outlet Branch Name";
			for (int step = 0; step<ninletbranches; step++)
			{
				outputdata[2+step] = inletbranchnames[step];
				outputdescription[2+step]="Inlet Branch "+(step+1)+" Name";
			}
		}
		public void writeout(StreamWriter Direct)
		{
			setoutput();
			basicwriteout writeobj = new basicwriteout();
			// The last index is ninletbranches+1. For example, 3 inlets gives 4: name, outlet,
			// inlet 1-3.
			writeobj.write(Direct,"Connector:Mixer",ninletbranches+1,outputdata,outputdescription);
		}
	}
}
