/*
 * Gathers the parts of a reheat air loop serving up to three zones. The supply path, zone
 * splitter, cooling and heating setpoint objects, return path and zone mixer are created with the
 * instance. Each per-zone array has three slots that start null and must be assigned before use.
 * The class has no methods of its own.
 */
namespace EnergyPlusLibrary
{
	//Summary of the terminalreheatzoneloop
	//can accomodate 1 - 3 zones, but can be far upgraded
	public class EPterminalreheatzoneloop
	{
		public EPairloopsupplypath supplypath = new EPairloopsupplypath();
		public EPairloophvaczonesplitter splitter = new EPairloophvaczonesplitter();
		public EPzonecontrolthermostat[] zonethermostats = new EPzonecontrolthermostat[3];
		public EPthermostatsetpointsinglecooling coolingthermostat = new EPthermostatsetpointsinglecooling();
		public EPthermostatsetpointsingleheating heatingthermostat = new EPthermostatsetpointsingleheating();
		public EPzoneHVACequipmentconnections[] equipconnects = new EPzoneHVACequipmentconnections[3];
		public EPZoneHVACequipmentlist[] equiplist = new EPZoneHVACequipmentlist[3];
		public EPZoneHVACAirDistributionunit[] airdistributionunits = new EPZoneHVACAirDistributionunit[3];
		public EPairterminalsingleductcvreheat [] terminalreheat = new EPairterminalsingleductcvreheat[3];
		public EPcoilheatingwater[] reheatcoils = new EPcoilheatingwater[3];
		public epnodelist[] zonenodelists = new epnodelist[3];
		public EPairloopreturnpath returnpath = new EPairloopreturnpath();
		public EPairloophvaczonemixer mixer = new EPairloophvaczonemixer();
	}
}
