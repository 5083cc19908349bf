/*
 * Holds a zone equipment list of up to 18 entries and writes it as a ZoneHVAC:EquipmentList
 * object. Each entry has an object type, a name, a cooling priority and a heating priority.
 * setoutput lays each entry into four consecutive slots after the name and builds matching
 * numbered labels, and writeout then passes both arrays to basicwriteout.
 */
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
		public string[] objecttype = new string [18];
		public string[] objectname = new string [18];
		public int[] coolingpriority = new int [18];
		public int[] heatingpriority = new int [18];
		/// <summary>
		/// One name slot plus four per entry, so 18 entries need 73 slots, ending at index 72.
		/// </summary>
		string[] outputdata = new string [18*4+1];
		string[] outputdescription = new string [18*4+1];
		void setoutput()
		{
			outputdata[0]=name;
			outputdescription[0]="Name";

			for (int step=0;step<numobjects;step++)
			{
				System.Text.StringBuilder typeTitle = new System.Text.StringBuilder();
				typeTitle.Append("Zone Equipment ");
				typeTitle.Append(step+1);
				typeTitle.Append(" Object Type");
				
				System.Text.StringBuilder nameTitle = new System.Text.StringBuilder();
				nameTitle.Append("Zone Equipment ");
				nameTitle.Append(step+1);
				nameTitle.Append(" Name");

				System.Text.StringBuilder coolingTitle = new System.Text.StringBuilder();
				coolingTitle.Append("Zone Equipment ");
				coolingTitle.Append(step+1);
				coolingTitle.Append(" Cooling Priority");

				System.Text.StringBuilder heatingTitle = new System.Text.StringBuilder();
				heatingTitle.Append("Zone Equipment ");
				heatingTitle.Append(step+1);
				heatingTitle.Append(" Heating Priority");

				// Entry k (counting from 0) occupies slots 4k+1 to 4k+4, and both priorities are
				// written as integer text.
				outputdata[(4*step)+1]=objecttype[step];
				outputdata[(4*step)+2]=objectname[step];
				outputdata[(4*step)+3]=coolingpriority[step].ToString();
				outputdata[(4*step)+4]=heatingpriority[step].ToString();

				outputdescription[(4*step)+1]=typeTitle.ToString();
				outputdescription[(4*step)+2]=nameTitle.ToString();
				outputdescription[(4*step)+3]=coolingTitle.ToString();
				outputdescription[(4*step)+4]=heatingTitle.ToString();
			}
		}
		public void writeout(StreamWriter Direct)
		{
			setoutput();
			basicwriteout writeobj = new basicwriteout();
			// (numobjects-1)*4+4 is the last filled slot: 2 entries give 8, and with none it is 0,
			// the name alone.
			writeobj.write(Direct,"ZoneHVAC:EquipmentList",(numobjects-1)*4+4,outputdata,outputdescription);
		}
	}
}
