/*
 * Holds the zone side of an air loop with constant-volume reheat terminals and has no behaviour of
 * its own: a supply path and splitter, thermostats, equipment connections and lists, air
 * distribution units, gas reheat coils, node lists, and a return path with a mixer.
 */
namespace EnergyPlusLibrary
{
public class termreheatcvzoneloop
{

    public EPairloopsupplypath supplypath = new EPairloopsupplypath();
    public EPairloophvaczonesplitter splitter = new EPairloophvaczonesplitter();

    /// <summary>
    /// Per-zone arrays have five slots and setpoint arrays have two, and every slot is null until a
    /// caller fills it.
    /// </summary>
    public EPzonecontrolthermostat[] zonethermostats = new EPzonecontrolthermostat[5];
    public EPthermostatsetpointsinglecooling[] coolingthermostat = new EPthermostatsetpointsinglecooling[2];
    public EPthermostatsetpointsingleheating[] heatingthermostat = new EPthermostatsetpointsingleheating[2];

    public EPzoneHVACequipmentconnections[] equipconnects = new EPzoneHVACequipmentconnections[5];
    public EPZoneHVACequipmentlist[] equiplist = new EPZoneHVACequipmentlist[5];
    public EPZoneHVACAirDistributionunit[] airdistributionunits = new EPZoneHVACAirDistributionunit[5];
    public EPairterminalsingleductcvreheat[] terminalreheat = new EPairterminalsingleductcvreheat[5];
    public EPcoilheatinggas[] reheatcoils = new EPcoilheatinggas[5];
    public epnodelist[] zonenodelists = new epnodelist[5];

    public EPairloopreturnpath returnpath = new EPairloopreturnpath();
    public EPairloophvaczonemixer mixer = new EPairloophvaczonemixer();
}
}
