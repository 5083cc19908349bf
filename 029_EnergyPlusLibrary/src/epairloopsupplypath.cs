/*
 * Holds a supply air path's name, inlet node and up to 25 component type and name pairs, and
 * writes them as an AirLoopHVAC:SupplyPath object. writeout calls setoutput to lay the fields out
 * in paired value and label arrays, then passes both to basicwriteout.
 */
using System;
using System.IO;
using System.Text;
namespace EnergyPlusLibrary
{
	//AirLoopHVAC:SupplyPath - Defines all of the AirLoopHVAC system and components in the supply side air path
	public class EPairloopsupplypath
	{
		public string objectclass = "AirLoopHVAC:SupplyPath";
		public string name;
		public string inletnodename;
		public int nobjects;
		public string[] objecttype = new string[25];
		public string[] objectname = new string[25];
		string[] outputdata = new string [52];
		string[] outputdescription = new string [52];
		void setoutput()
		{
			outputdata[0]=name;
			outputdata[1]=inletnodename;

			outputdescription[0]="Name";
			outputdescription[1]="Supply Air Path Inlet Node Name";

			for (int step=0; step<nobjects; step++)
			{
				System.Text.StringBuilder typeTitle = new System.Text.StringBuilder();
				typeTitle.Append("Component ");
				typeTitle.Append(step+1);
				typeTitle.Append(" Object Type");
			
				System.Text.StringBuilder nameTitle = new System.Text.StringBuilder();
				nameTitle.Append("Component ");
				nameTitle.Append(step+1);
				nameTitle.Append(" Name");

				// Component k (counting from 0) takes slot 2k+2 for its type and slot 2k+3 for its
				// name, so 25 components end at slot 51.
				outputdata[(2*step)+2]=objecttype[step];
				outputdata[(2*step)+3]=objectname[step];
				outputdescription[(2*step)+2]=typeTitle.ToString();
				outputdescription[(2*step)+3]=nameTitle.ToString();
			}
		}
		public void writeout(StreamWriter Direct)
		{
			setoutput();
			basicwriteout writeobj = new basicwriteout();
			// (nobjects-1)*2+3 is the last filled slot: 2 components give 5, and with none it is
			// 1, the inlet node.
			writeobj.write(Direct,"AirLoopHVAC:SupplyPath",(nobjects-1)*2+3,outputdata,outputdescription);
		}
	}
}
