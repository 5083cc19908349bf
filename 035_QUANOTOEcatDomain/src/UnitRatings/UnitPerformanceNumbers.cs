using QUANOTO.Psychrometrics;
using QUANOTO.RefrigerantProperties;

namespace QUANOTO.UnitRatings
{
    /// <summary>
    /// A unit's rated performance, one set of numbers per mode.
    /// </summary>
    public class UnitPerformance
    {
        public UnitModePerformance CoolingMode { get; set; } = new UnitModePerformance();
        public UnitModePerformance HeatingMode { get; set; } = new UnitModePerformance();
    }

    /// <summary>
    /// The performance in one mode: capacities in Btu/h, powers in W, efficiencies, and the air and
    /// fluid leaving the unit.
    /// </summary>
    public class UnitModePerformance
    {
        public double GrossCapacity_Total { get; set; }
        public double GrossCapacity_Sensible { get; set; }
        public double NetCapacity_Total { get; set; }
        public double NetCapacity_Sensible { get; set; }
        public double ReheatCapacity { get; set; }
        public double PowerConsumed { get; set; }
        public double PowerCompressors { get; set; }
        public double PowerCondenser { get; set; }
        public double UnitEER { get; set; }
        public double UnitCOP { get; set; }
        public AirStreamPoint UnitLeavingAir { get; set; } = new AirStreamPoint();
        public AirStreamPoint ReheatLeavingAir { get; set; } = new AirStreamPoint();
        public WaterStreamPoint UnitLeavingWater { get; set; } = new WaterStreamPoint();
    }

    /// <summary>
    /// A unit's weights in lb.
    /// </summary>
    public class UnitWeight
    {
        public double ShippingWeight { get; set; }
        public double OperatingWeight { get; set; }
        public double TotalWeight { get; set; }
    }

    /// <summary>
    /// A unit's overall dimensions for its drawings, in inches.
    /// </summary>
    public class UnitDrawings
    {
        public double UnitLength { get; set; }
        public double UnitWidth { get; set; }
        public double UnitHeight { get; set; }
    }

    /// <summary>
    /// How CalcUnitRating treats the components: with UseCurrentComponents it rates the components
    /// the rating already holds (loaded and, for a part-load rating, staged down) instead of
    /// loading them again.
    /// </summary>
    public class RatingOptions
    {
        public bool UseCurrentComponents { get; set; }
    }
}
