/*
 * Pairs a dry-bulb and wet-bulb temperature in °F as an immutable, sortable key.
 */
using System;

namespace QUANOTO.Platform.Domain
{
  internal readonly struct HeatPumpTableTemperatures : IComparable<HeatPumpTableTemperatures>
  {
    public HeatPumpTableTemperatures(double db_F, double wb_F)
    {
      DryBulb_F = db_F;
      WetBulb_F = wb_F;
    }

    internal readonly double DryBulb_F;
    internal readonly double WetBulb_F;

    public int CompareTo(HeatPumpTableTemperatures other)
    {
      // Sorts by dry bulb first and by wet bulb only on ties, so (80, 67) precedes (80, 70), which
      // precedes (85, 60).
      var comparison = DryBulb_F.CompareTo(other.DryBulb_F);

      if (comparison == 0)
        comparison = WetBulb_F.CompareTo(other.WetBulb_F);

      return comparison;
    }
  }
}
