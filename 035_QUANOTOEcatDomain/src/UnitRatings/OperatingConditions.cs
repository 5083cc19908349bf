using QUANOTO.Calculations.Domain.Objects.Fluids;
using QUANOTO.Domain.Enums;
using QUANOTO.Psychrometrics;

namespace QUANOTO.UnitRatings
{
    /// <summary>
    /// The conditions a unit is rated at (older rating model): site, compressor modulation, coil
    /// model, and one set of air and fluid conditions per season.
    /// </summary>
    public class OperatingConditions
    {
        public double Altitude { get; set; }
        public double CompressorModulationFraction { get; set; }
        public DrawingValues DrawingItems { get; set; }
        public FinTubeHXModelType HXModel { get; set; }
        public OperatingConditionsSeason Summer { get; set; } = new OperatingConditionsSeason();
        public OperatingConditionsSeason Winter { get; set; } = new OperatingConditionsSeason();
        public string Tag { get; set; }
    }

    /// <summary>
    /// One season's conditions. The air streams start as empty points, so a season that sets only
    /// some of them (a chiller's winter sets only outside air) still reads as zero flow and bulbs.
    /// </summary>
    public class OperatingConditionsSeason
    {
        public AirStreamPoint OA { get; set; } = new AirStreamPoint();
        public AirStreamPoint MA { get; set; } = new AirStreamPoint();
        public AirStreamPoint RA { get; set; } = new AirStreamPoint();

        public double SAESP { get; set; }
        public double RAESP { get; set; }
        public double DirtyFilter_SP { get; set; }

        public WaterType ChillerFluid { get; set; }
        public double ChillerGlycolPercent { get; set; }
        public double ChillerGPM { get; set; }
        public double ChillerEWT { get; set; }
        public double ChillerLWT { get; set; }
        public double ChillerBuildingGPM { get; set; }
        public double ChillerBuildingPressureDrop { get; set; }
        public double ChillerExternalVolume { get; set; }
        public double ChillerMinimumLoopTemp { get; set; }
        public double ChillerMaximumLoopTemp { get; set; }

        public WaterType CondenserFluid { get; set; }
        public double CondenserFluidConcentionPercent { get; set; }
        public double CondenserGPM { get; set; }
        public double CondenserEWT { get; set; }

        public WaterType WatersideEconomizerFluid { get; set; }
        public double WatersideEconomizerFluidConcentionPercent { get; set; }
        public double WatersideEconomizerGPM { get; set; }
        public double WatersideEconomizerEWT { get; set; }
    }

    /// <summary>
    /// The title-block values a unit's drawings carry.
    /// </summary>
    public class DrawingValues
    {
        public string EcatVersionNumber { get; set; }
        public string JobName { get; set; }
        public string SoftwareSerialNumber { get; set; }
        public string UnitTag { get; set; }
    }
}
