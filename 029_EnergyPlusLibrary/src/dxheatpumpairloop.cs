/*
 * Groups the objects of an air loop built around an air-to-air heat pump and has no behaviour of
 * its own: DX cooling and heating coils with a gas heater, a supply fan, an outdoor air system
 * with mixer and controller, branches, node lists, and scheduled and mixed-air setpoint managers.
 */
namespace EnergyPlusLibrary
{
public class dxheatpumpairloop
{

    public EPAirLoopHVAC airloop = new EPAirLoopHVAC();

    /// <summary>
    /// The availability arrays hold two slots and nodelist holds three, and their elements start
    /// null, while every non-array member is built here.
    /// </summary>
    public EPAvailabilitymanagerlist[] availabilitylist = new EPAvailabilitymanagerlist[2];
    public EPAvailabilityManagerScheduled[] availmansched = new EPAvailabilityManagerScheduled[2];

    public EPcoilheatinggas gasheater = new EPcoilheatinggas();
    public EPairtoairhp hvacunitaryhp = new EPairtoairhp();
    public EPcoolingcoildxsinglespeed coolingcoil = new EPcoolingcoildxsinglespeed();
    public EPheatingcoildxsinglespeed heatingcoil = new EPheatingcoildxsinglespeed();
    public EPBranchlist airloopbranchlist = new EPBranchlist();
    public EPBranch branches = new EPBranch();
    public EPAirloophvacoutdoorairsystem airsystem = new EPAirloophvacoutdoorairsystem();
    public EPAirloophvacoutdoorairsystemequipmentlist eqlist = new EPAirloophvacoutdoorairsystemequipmentlist();
    public EPOutdoorairmixer oamixer = new EPOutdoorairmixer();
    public EPAirLoopHVACControllerList controllist = new EPAirLoopHVACControllerList();
    public EPOutdooraircontroller outdooraircontroller = new EPOutdooraircontroller();
    public EPFan supplyfan = new EPFan();
    public epnodelist[] nodelist = new epnodelist[3];
    public outdoorairnodelist outnodelist = new outdoorairnodelist();

    public EPSetpointmanagerScheduled setpointmanager = new EPSetpointmanagerScheduled();
    public setpointmanagermixedair mixedairsetpointmanager = new setpointmanagermixedair();
}
}
