/*
 * Holds the base refrigeration module result: the package as the shared air-to-something type, the
 * heat pump sizing mode and the refrigerant.
 */
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain
{
  internal class ModuleRefrigerationPackageOutput : ModuleOutput
  {
    internal HeatSizingMode HeatSizingModeForHeatPump;
    internal RefrigerationPackageAirToSomethingOutput RefrigerationPackage;
    internal FluidType Refrigerant;
  }
}
