/*
 * Groups recovery details by air stream: mixed, supply, return, outside, exhaust and from-space. A
 * separate heat-wheel entry sits alongside them. Each starts null.
 */
namespace QUANOTO.Engine.Report.DataService.Model;

public class RecoveryData
{
    public RecoveryDetail MixedAir { get; set; }
    public RecoveryDetail SupplyAir { get; set; }
    public RecoveryDetail ReturnAir { get; set; }
    public RecoveryDetail OutsideAir { get; set; }
    public RecoveryDetail ExhaustAir { get; set; }
    public RecoveryDetail FromSpaceAir { get; set; }
    public RecoveryDetail HeatWheel { get; set; }
}
