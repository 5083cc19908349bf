/*
 * Holds a named list of up to 25 node names and writes it as a NodeList object, giving each node a
 * numbered label.
 */
using System.IO;
using System.Text;
namespace EnergyPlusLibrary
{
	public class epnodelist
	{
		public string objecttype = "NodeList";
		public string name;
		public int nnodes;
		public string[] nodenames = new string [25];
		string[] outputdata = new string [26];
		string[] outputdescription = new string [26];
		void setoutput()
		{
			outputdata[0]=name;
			outputdescription[0]="Name";
			for (int step=0; step<nnodes; step++)
			{
				System.Text.StringBuilder title = new System.Text.StringBuilder();
				title.Append("Node ");
				title.Append(step+1);
				title.Append(" Name");

				outputdata[step+1]=nodenames[step];
				outputdescription[step+1]=title.ToString();
			}
		}
		public void writeout(StreamWriter Direct)
		{
			setoutput();
			basicwriteout writeobj = new basicwriteout();
			// Names start at slot 1, so nnodes is the last filled slot: 3 nodes fill slots 1 to 3.
			writeobj.write(Direct,"NodeList",nnodes,outputdata,outputdescription);
		}
	}
}
