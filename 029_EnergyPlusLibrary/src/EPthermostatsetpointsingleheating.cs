/*
 * Holds a single heating setpoint's name and schedule and writes them as a
 * ThermostatSetpoint:SingleHeating object. writeout refills both value slots and their labels
 * through setoutput before passing them to basicwriteout.
 */
using System.IO;
namespace EnergyPlusLibrary
{
	//ThermostatSetpoint:SingleHeating - Thermostat written specifically for heating,
	//only requires a setpoint schedule
	public class EPthermostatsetpointsingleheating
	{
		public string objecttype="ThermostatSetpoint:SingleHeating";
		public string name;
		public string setpointtempschedulename;
		string[] outputdata = new string [2];
		string[] outputdescription = new string [2];
		void setoutput()
		{
			outputdata[0]=name;
			outputdata[1]=setpointtempschedulename;
			outputdescription[0]="Name";
			outputdescription[1]="Setpoint Temperature Schedule Name";
		}
		public void writeout(StreamWriter Direct)
		{
			setoutput();
			basicwriteout writeobj = new basicwriteout();
			// 1 is the index of the last of the two slots.
			writeobj.write(Direct,"ThermostatSetpoint:SingleHeating",1,outputdata,outputdescription);
		}
	}
}
