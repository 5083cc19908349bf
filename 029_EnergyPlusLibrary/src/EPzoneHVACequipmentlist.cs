using System;
using System.IO;
using System.Text;
namespace EnergyPlusLibrary
{
	//ZoneHVAC:EquipmentList - Lists the objects in the zone that will be part of the equipment
	public class EPZoneHVACequipmentlist
	{
		public string objectclass = "ZoneHVAC:EquipmentList";
		public string name;
		public int numobjects;
		/// <summary>
		/// Up to 18 pieces of equipment. Each uses four fields from index 1, so the last index is
		/// 72 in the 73-slot arrays.
		/// </summary>
		public string[] objecttype = new string [18];
		public string[] objectname = new string [18];
		public int[] coolingpriority = new int [18];
		public int[] heatingpriority = new int [18];
		string[] outputdata = new string [18*4+1];
		string[] outputdescription = new string [18*4+1];
		void setoutput()
		{
			outputdata[0]=name;
			outputdescription[0]="Name";

			for (int step=0;step<numobjects;step++)
			{
				System.Text.StringBuilder title1 = new System.Text.StringBuilder();
				title1.Append("Zone Equipment ");
				title1.Append(step+1);
				title1.Append(" Object Type");
				
				System.Text.StringBuilder title2 = new System.Text.StringBuilder();
				title2.Append("Zone Equipment ");
				title2.Append(step+1);
				title2.Append(" Name");

				System.Text.StringBuilder title3 = new System.Text.StringBuilder();
				title3.Append("Zone Equipment ");
				title3.Append(step+1);
				title3.Append(" Cooling Priority");

				System.Text.StringBuilder title4 = new System.Text.StringBuilder();
				title4.Append("Zone Equipment ");
				title4.Append(step+1);
				title4.Append(" Heating Priority");

				outputdata[(4*step)+1]=objecttype[step];
				outputdata[(4*step)+2]=objectname[step];
				// Priorities are written as plain integers. Unset entries default to 0.
				outputdata[(4*step)+3]=coolingpriority[step].ToString();
				outputdata[(4*step)+4]=heatingpriority[step].ToString();

				outputdescription[(4*step)+1]=title1.ToString();
				outputdescription[(4*step)+2]=title2.ToString();
				outputdescription[(4*step)+3]=title3.ToString();
				outputdescription[(4*step)+4]=title4.ToString();
			}
		}
		public void writeout(StreamWriter Direct)
		{
			setoutput();
			basicwriteout writeobj = new basicwriteout();
			// The last index is 4*numobjects. For example, numobjects=2 gives 8: name plus two
			// groups of type, name, cooling priority and heating priority.
			writeobj.write(Direct,"ZoneHVAC:EquipmentList",(numobjects-1)*4+4,outputdata,outputdescription);
		}
	}
}
