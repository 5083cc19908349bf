/*
 * Extends module output with a heat sizing mode, the refrigerant fluid type and a refrigeration
 * package typed as the base WaterToSomething output.
 */
namespace QUANOTO.Platform.Domain.Objects
{
    internal class ModuleRefrigerationPackageChillerOutput : ModuleOutput
    {
        public Enum.HeatSizingMode HeatSizingModeForHeatPump { get; set; }
        public RefrigerationPackageWaterToSomethingOutput RefrigerationPackage { get; set; }
        public Enum.FluidType Refrigerant { get; set; }
    }
}
