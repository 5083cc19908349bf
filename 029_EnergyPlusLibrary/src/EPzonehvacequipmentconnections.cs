using System.IO;
namespace EnergyPlusLibrary
{
	//EPzoneHVACequipmentconnections - Used to give the zones names to put in the equipment connections
	//It assumes that there are no splitters or mixers between the zone and the zone equipment node
	//So the inlet node for the zone and and the zone equipment inlet node are the sames etc.
	public class EPzoneHVACequipmentconnections
	{
		public string objecttype="ZoneHVAC:EquipmentConnections";
		public string zonename;
		public string zoneequipmentlistname;
		/// <summary>
		/// These may be a single node name or the name of a NodeList, as the field labels allow.
		/// </summary>
		public string inletnodelist;
		public string exhaustnodelist;
		public string zoneairnode;
		public string zonereturn;
		string[] outputdata = new string [6];
		string[] outputdescription = new string [6];
		void setoutput()
		{
			outputdata[0] = zonename;
			outputdata[1] = zoneequipmentlistname;
			outputdata[2] = inletnodelist;
			outputdata[3] = exhaustnodelist;
			outputdata[4] = zoneairnode;
			outputdata[5] = zonereturn;
			outputdescription[0]="Zone Name";
			outputdescription[1]="Zone Conditioning Equipment List Name";
			outputdescription[2]="Zone Air Inlet Node or NodeList Name";
			outputdescription[3]="Zone Air Exhaust Node or NodeList Name";
			outputdescription[4]="Zone Air Node Name";
			outputdescription[5]="Zone Return Air Node Name";
		}
		public void writeout(StreamWriter Direct)
		{
			setoutput();
			basicwriteout writeobj = new basicwriteout();
			// 5 is the last index, so all six fields are written and the return node ends the
			// object.
			writeobj.write(Direct,"ZoneHVAC:EquipmentConnections",5,outputdata,outputdescription);
		}
	}
}
