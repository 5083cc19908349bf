/*
 * Holds a filter module result with the main and pre-filter banks and the filters' pressure drop.
 */
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain
{
  internal class ModuleFilterOutput : ModuleOutput
  {
    internal FilterBankOutput MainFilter;
    internal FilterBankOutput PreFilter;
    internal double PressureDropFilters_inwg;
  }
}
