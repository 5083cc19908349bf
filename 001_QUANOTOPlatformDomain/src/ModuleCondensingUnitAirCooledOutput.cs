/*
 * Holds an air-cooled condensing unit module result: the design-point unit plus a list of
 * off-design results.
 */
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain
{
  internal class ModuleCondensingUnitAirCooledOutput : ModuleOutput
  {
    internal CondensingUnitAirCooledOutput CondensingUnit;
    internal List<CondensingUnitAirCooledOutput> CondensingUnitOffDesign;
  }
}
