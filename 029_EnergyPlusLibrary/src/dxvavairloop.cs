/*
 * Groups the air-side objects of a cooling-only unitary system with a two-speed DX cooling coil
 * and a gas heater, and has no behaviour of its own. It also holds the condenser outdoor node,
 * branches, an outdoor air system with mixer and controller, the supply fan, availability
 * managers, node lists, and scheduled and mixed-air setpoint managers.
 */
namespace EnergyPlusLibrary
{
public class dxvavairloop
{

    public EPAirLoopHVAC airloop = new EPAirLoopHVAC();

    public EPAvailabilitymanagerlist availabilitylist = new EPAvailabilitymanagerlist();
    public EPAvailabilityManagerScheduled availmansched = new EPAvailabilityManagerScheduled();
    public EPcoilheatinggas gasheater = new EPcoilheatinggas();
    public EPAirloophvacunitarycoolonly hvacunitary = new EPAirloophvacunitarycoolonly();
    public EPcoolingcoilDXtwospeed coolingcoil = new EPcoolingcoilDXtwospeed();
    public outdoorairnode condensernode = new outdoorairnode();
    public EPBranchlist airloopbranchlist = new EPBranchlist();
    public EPBranch branches = new EPBranch();
    public EPAirloophvacoutdoorairsystem airsystem = new EPAirloophvacoutdoorairsystem();
    public EPAirloophvacoutdoorairsystemequipmentlist eqlist = new EPAirloophvacoutdoorairsystemequipmentlist();
    public EPOutdoorairmixer oamixer = new EPOutdoorairmixer();
    public EPAirLoopHVACControllerList controllist = new EPAirLoopHVACControllerList();
    public EPOutdooraircontroller outdooraircontroller = new EPOutdooraircontroller();
    public EPFan supplyfan = new EPFan();
    public EPSetpointmanagerScheduled setpointmanager = new EPSetpointmanagerScheduled();
    /// <summary>
    /// Only nodelist is an array; its three slots start null, while every other member is built on
    /// construction.
    /// </summary>
    public epnodelist[] nodelist = new epnodelist[3];
    public outdoorairnodelist outnodelist = new outdoorairnodelist();
    public setpointmanagermixedair mixedairsetpointmanager = new setpointmanagermixedair();


}
}
