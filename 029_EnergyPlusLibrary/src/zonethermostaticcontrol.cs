namespace EnergyPlusLibrary
{
	//Summary of zonethermostaticcontrol
	// sets up the thermostats for the zones
	//There are two choices for zone thermostat type
	//single heating and single cooling
	//one setpoint per schedule since single
	//can have more than one zone in a file
	//each zone will require name of the setpoint
	//schedule
	//the rest of the inputs are in cdl programs
	public class zonethermostaticcontrol
	{
	}
}
