/*
 * Holds one zone mixer's name, outlet node and up to 50 inlet node names, and writes them as an
 * AirLoopHVAC:ZoneMixer object through basicwriteout. writeout first fills the paired value and
 * label arrays with setoutput, then hands both over.
 */
using System.IO;
using System.Text;
namespace EnergyPlusLibrary
{
	//AirLoopHVAC:ZoneMixer - Used to mix the zone exhausts and bring back to the air loop
	public class EPairloophvaczonemixer
	{
		public string objecttype="AirLoopHVAC:ZoneMixer";
		public string name;
		public string outletnodename;
		public int ninletnodes;
		/// <summary>
		/// Only the first ninletnodes entries are read, and a count above 50 throws
		/// IndexOutOfRangeException in setoutput.
		/// </summary>
		public string[] inletnodes = new string [50];
		string[] outputdata = new string [52];
		string[] outputdescription = new string [52];
		void setoutput()
		{
			outputdata[0] = name;
			outputdata[1] = outletnodename;
			outputdescription[0]="Name";
			outputdescription[1]="Outlet Node Name";
			for (int step = 0; step<ninletnodes; step++)
			{
				System.Text.StringBuilder title = new System.Text.StringBuilder();
				title.Append("Inlet ");
				title.Append(step+1);
				title.Append(" Node Name");
				outputdata[step+2] = inletnodes[step];
				outputdescription[step+2] = title.ToString();
			}
		}
		public void writeout(StreamWriter Direct)
		{
			setoutput();
			basicwriteout writeobj = new basicwriteout();
			// ninletnodes+1 is the index of the last filled slot: with 3 inlets, slots 0 to 4 hold
			// data and 4 is passed.
			writeobj.write(Direct,"AirLoopHVAC:ZoneMixer",ninletnodes+1,outputdata,outputdescription);
		}
	}
}
