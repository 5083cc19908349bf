/*
 * Nullable electric heat ratings; NameplatesInput uses this type for both electric heat and
 * electric preheat.
 */
namespace QUANOTO.Platform.Domain;

public class NameplateElectricHeatInput
{
    public double? MaximumHeatOutput_kW { get; set; }
    public double? MaximumLineAmperage_A { get; set; }
}
