/*
 * Module output for a refrigeration package, holding the heat sizing mode for the heat pump, the
 * package result and the refrigerant.
 */
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects
{
    public class ModuleRefrigerationPackageOutput : ModuleOutput
    {
        public HeatSizingMode HeatSizingModeForHeatPump { get; set; }
        public RefrigerationPackageAirToSomethingOutput RefrigerationPackage { get; set; }
        public FluidType Refrigerant { get; set; }
    }
}
