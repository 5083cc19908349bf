/*
 * Holds one row of a performance table, with air-state and heat-pump capacity and COP values kept
 * as strings.
 */
namespace QUANOTO.Engine.Report.DataService.Model;

public class PerformanceDataTable
{
    public string OutsideAir { get; set; }
    public string MixedAir { get; set; }
    public string LeavingAir { get; set; }
    public string HeatPumpCapacity { get; set; }
    public string HPIntegratedCapacity { get; set; }
    public string HeatingCOP { get; set; }
}
