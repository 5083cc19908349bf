/*
 * Holds a water-cooled condensing unit module result: the design-point unit, the off-design
 * results and the water piping package.
 */
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain
{
  internal class ModuleCondensingUnitWaterCooledOutput : ModuleOutput
  {
    internal CondensingUnitWaterCooledOutput CondensingUnit;
    internal List<CondensingUnitWaterCooledOutput> CondensingUnitOffDesign;
    internal PipingPackageOutput PipingPackage;
  }
}
