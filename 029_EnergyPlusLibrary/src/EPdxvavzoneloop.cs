/*
 * Holds the zone side of an air loop and has no behaviour of its own: a supply path and splitter,
 * per-zone thermostats, equipment connections and lists, VAV reheat terminals with gas reheat
 * coils, node lists, and a return path through a plenum.
 */
namespace EnergyPlusLibrary
{
public class EPdxvavzoneloop
{
    public EPairloopsupplypath supplypath = new EPairloopsupplypath();
    public EPairloophvaczonesplitter splitter = new EPairloophvaczonesplitter();

    /// <summary>
    /// Each per-zone array has five slots, and every slot is null until a caller fills it.
    /// </summary>
    public EPzonecontrolthermostat[] zonethermostats = new EPzonecontrolthermostat[5];
    public EPthermostatsetpointsinglecooling[] coolingthermostat = new EPthermostatsetpointsinglecooling[2];
    public EPthermostatsetpointsingleheating[] heatingthermostat = new EPthermostatsetpointsingleheating[2];
    public EPdualthermostatsetpoint dualthermostat = new EPdualthermostatsetpoint();

    public EPzoneHVACequipmentconnections[] equipconnects = new EPzoneHVACequipmentconnections[5];
    public EPZoneHVACequipmentlist[] equiplist = new EPZoneHVACequipmentlist[5];
    public EPZoneHVACAirDistributionunit[] airdistributionunits = new EPZoneHVACAirDistributionunit[5];
    public EPAirTerminalSingleDuctVAVReheat[] terminalreheat = new EPAirTerminalSingleDuctVAVReheat[5];
    public EPcoilheatinggas[] reheatcoils = new EPcoilheatinggas[5];
    public epnodelist[] zonenodelists = new epnodelist[5];

    public EPairloopreturnpath returnpath = new EPairloopreturnpath();
    public EPairloopHVACreturnplenum returnplenum = new EPairloopHVACreturnplenum();


}
}
