/*
 * Holds a zone thermostat control with up to four control entries. It writes the
 * ZoneControl:Thermostat object followed by the setpoint objects it owns. setoutput puts the name,
 * zone and control type schedule in slots 0 to 2 and each entry's type and name after them.
 * writeout then writes, for each entry, the owned setpoint object whose type code matches.
 */
using System;
using System.IO;
using System.Text;
namespace EnergyPlusLibrary
{
	//ZoneControl:Thermostat - used to store names of the zones and their thermostat.
	public class EPzonecontrolthermostat
	{
		public string objecttype = "ZoneControl:Thermostat";
		public string name;
		public string zonename;
		public string controltypeschedname;
		public int nobjects;
		/// <summary>
		/// Type codes: 0 single heating, 1 single cooling, 2 single heating or cooling, 3 dual
		/// setpoint. Each code picks both the object type text and the owned object that writeout
		/// writes.
		/// </summary>
		public int[] controlobjecttype = new int[4];
		public string[] controlobjectname = new string[4];
		public EPthermostatsetpointsinglecooling coolingthermostat = new EPthermostatsetpointsinglecooling();
		public EPthermostatsetpointsingleheating heatingthermostat = new EPthermostatsetpointsingleheating();
		public EPdualthermostatsetpoint dualthermostat = new EPdualthermostatsetpoint();
		public epheatingorcoolingthermostatsetpoint heatingorcoolingthermostat = new epheatingorcoolingthermostatsetpoint();
		
		string[] outputdata = new string [11];
		string[] outputdescription = new string [11];
		/// <summary>
		/// Sets only the zone name and changes none of the owned setpoint objects.
		/// </summary>
		public void settozone(string inzonename)
		{
			zonename = inzonename;
		}
		void setoutput()
		{


			outputdata[0]=name;
			outputdata[1]=zonename;
			outputdata[2]=controltypeschedname;
			outputdescription[0]="Name";
			outputdescription[1]="Zone Name";
			outputdescription[2]="Control Type Schedule Name";
			for (int step=0; step<nobjects; step++)
			{
				System.Text.StringBuilder typeTitle = new System.Text.StringBuilder();
				typeTitle.Append("Control ");
				typeTitle.Append(step+1);
				typeTitle.Append(" Object Type");
			
				System.Text.StringBuilder nameTitle = new System.Text.StringBuilder();
				nameTitle.Append("Control ");
				nameTitle.Append(step+1);
				nameTitle.Append(" Name");
				// A code outside 0 to 3 leaves the type slot unchanged and writes no setpoint
				// object.
				if (controlobjecttype[step]==0)
				{
					outputdata[(2*step)+3]="ThermostatSetpoint:SingleHeating";
				}
				else if (controlobjecttype[step]==1)
				{
					outputdata[(2*step)+3]="ThermostatSetpoint:SingleCooling";
				}
				else if (controlobjecttype[step]==2)
				{
					outputdata[(2*step)+3]="ThermostatSetpoint:SingleHeatingOrCooling";
				}
				else if (controlobjecttype[step]==3)
				{
					outputdata[(2*step)+3]="ThermostatSetpoint:DualSetpoint";
				}
				outputdata[(2*step)+4]=controlobjectname[step];
				outputdescription[(2*step)+3]=typeTitle.ToString();
				outputdescription[(2*step)+4]=nameTitle.ToString();
			}
		}
		public void writeout(StreamWriter Direct)
		{
			setoutput();
			basicwriteout writeobj = new basicwriteout();
			// (nobjects-1)*2+4 is the last filled slot: 2 entries give 6, and with none it is 2.
			writeobj.write(Direct,"ZoneControl:Thermostat",(nobjects-1)*2+4,outputdata,outputdescription);
			// There is one owned instance per type, so entries that share a code write the same
			// object again.
			for (int step=0; step<nobjects; step++)
			{
				if (controlobjecttype[step]==0)
				{
					//this is a Heating:Single
					heatingthermostat.writeout(Direct);
				}
				if (controlobjecttype[step]==1)
				{
					//this is a Cooling:Single
					coolingthermostat.writeout(Direct);
				}
				if (controlobjecttype[step]==2)
				{
					//this is a Heating or Cooling:Single
					heatingorcoolingthermostat.writeout(Direct);
				}
				if (controlobjecttype[step]==3)
				{
					dualthermostat.writeout(Direct);
				}
			}
		}
	}
}
