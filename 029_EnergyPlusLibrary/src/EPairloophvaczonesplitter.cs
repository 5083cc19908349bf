using System.IO;
using System.Text;
namespace EnergyPlusLibrary
{
	//AirLoopHVAC:ZoneSplitter - an object used to connect the air loop to the zones.
	//This is usually used for series branches, but it can be used for parallel branches
	//to each zone if air being distributed is the same for each zone
	public class EPairloophvaczonesplitter
	{
		public string objecttype="AirLoopHVAC:ZoneSplitter";
		public string name;
		public string inletnode;
		public int noutletnodes;
		/// <summary>
		/// Up to 50 outlets, written from index 2. Index 51 is the last slot of the 52-element
		/// arrays.
		/// </summary>
		public string[] outletnodes = new string [50];
		string[] outputdata = new string [52];
		string[] outputdescription = new string [52];
		void setoutput()
		{
			outputdata[0] = name;
			outputdata[1] = inletnode;
			outputdescription[0]="Name";
			outputdescription[1]="Inlet Node Name";
			for (int step = 0; step<noutletnodes; step++)
			{
				System.Text.StringBuilder title = new System.Text.StringBuilder();
				title.Append("Outlet ");
				title.Append(step+1);
				title.Append(" Node Name");
				outputdata[step+2] = outletnodes[step];
				outputdescription[step+2] = title.ToString();
			}
		}
		public void writeout(StreamWriter Direct)
		{
			setoutput();
			basicwriteout writeobj = new basicwriteout();
			// The last index is noutletnodes+1. For example, 3 outlets gives 4: name, inlet,
			// outlet 1-3.
			writeobj.write(Direct,"AirLoopHVAC:ZoneSplitter",noutletnodes+1,outputdata,outputdescription);
		}
	}
}
