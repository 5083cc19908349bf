/*
 * Groups the air-side objects of a cooling-only unitary system with a single-speed DX cooling coil
 * and a gas heater, and has no behaviour of its own. It also holds the condenser node, branches,
 * controllers, supply fan, availability and setpoint managers, and node lists.
 */
namespace EnergyPlusLibrary
{
public class termreheatcvairloop
{

    public EPAirLoopHVAC airloop = new EPAirLoopHVAC();

    public EPAvailabilitymanagerlist availabilitylist = new EPAvailabilitymanagerlist();
    public EPAvailabilityManagerScheduled availmansched = new EPAvailabilityManagerScheduled();
    public EPcoilheatinggas gasheater = new EPcoilheatinggas();
    public EPAirloophvacunitarycoolonly hvacunitary = new EPAirloophvacunitarycoolonly();
    public EPcoolingcoildxsinglespeed coolingcoil = new EPcoolingcoildxsinglespeed();
    public outdoorairnode condensernode = new outdoorairnode();
    public EPBranchlist airloopbranchlist = new EPBranchlist();
    public EPBranch branches = new EPBranch();
    public EPAirLoopHVACControllerList controllist = new EPAirLoopHVACControllerList();
    public EPOutdooraircontroller outdooraircontroller = new EPOutdooraircontroller();
    public EPFan supplyfan = new EPFan();
    public EPSetpointmanagerScheduled setpointmanager = new EPSetpointmanagerScheduled();
    /// <summary>
    /// Unlike every other member, nodelist is an array; its single slot starts null.
    /// </summary>
    public epnodelist[] nodelist = new epnodelist[1];
    public outdoorairnodelist outnodelist = new outdoorairnodelist();
    public setpointmanagermixedair mixedairsetpointmanager = new setpointmanagermixedair();



}
}
