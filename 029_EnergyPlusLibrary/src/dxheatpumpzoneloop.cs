/*
 * Holds the zone side of an air loop with uncontrolled single-duct terminals. Its arrays have room
 * for up to fifty zones of terminals, thermostats, equipment connections and lists, alongside one
 * cooling setpoint, one heating setpoint, and supply and return paths with a splitter and a mixer.
 */
namespace EnergyPlusLibrary
{
public class dxheatpumpzoneloop
{

    public epairterminalsingleductuncontrolled[] adu = new epairterminalsingleductuncontrolled[50];

    public EPzonecontrolthermostat[] zonethermostats = new EPzonecontrolthermostat[50];
    public EPthermostatsetpointsinglecooling[] coolingthermostat = new EPthermostatsetpointsinglecooling[1];
    public EPthermostatsetpointsingleheating[] heatingthermostat = new EPthermostatsetpointsingleheating[1];
    public EPdualthermostatsetpoint dualthermostat = new EPdualthermostatsetpoint();

    public EPzoneHVACequipmentconnections[] equipconnects = new EPzoneHVACequipmentconnections[50];
    public EPZoneHVACequipmentlist[] equiplist = new EPZoneHVACequipmentlist[50];
    public int nattachedzones = 0;
    public EPairloopsupplypath supplypath = new EPairloopsupplypath();
    public EPairloophvaczonesplitter splitter = new EPairloophvaczonesplitter();

    public EPairloopreturnpath returnpath = new EPairloopreturnpath();
    public EPairloophvaczonemixer mixer = new EPairloophvaczonemixer();
    public epnodelist[] zonenodelists = new epnodelist[5];

    /// <summary>
    /// Fills the first nzones thermostat slots with new objects, replacing any already there; an
    /// nzones above fifty throws IndexOutOfRangeException.
    /// </summary>
    private void generatenomenclature(int nzones, string[] zonenames)
    {
        for (int i = 0; i < nzones; i++)
        {
            zonethermostats[i] = new EPzonecontrolthermostat();
        }
    }

}
}
