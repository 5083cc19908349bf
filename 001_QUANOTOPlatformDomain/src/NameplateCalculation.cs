/*
 * Pairs one nameplate with separate calculation details for cooling, heating and simultaneous
 * modes.
 */
namespace QUANOTO.Platform.Domain
{
  internal class NameplateCalculation
  {
    internal Nameplate Nameplate;

    internal NameplateCalculationDetails Cooling;
    internal NameplateCalculationDetails Heating;
    internal NameplateCalculationDetails Simultaneous;
  }
}
