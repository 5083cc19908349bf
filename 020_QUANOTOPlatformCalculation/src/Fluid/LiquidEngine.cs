/*
 * Holds the engine, fluid and state tags plus one nullable, settable Func for each liquid
 * property. A factory such as PiecewiseCurveFitLiquidEngine_R454B.GetEngine fills these with
 * static fit methods. Any delegate it leaves unassigned stays null, so callers must null-check
 * before invoking.
 */
namespace QUANOTO.Platform.Calculation.Fluid;

internal class LiquidEngine : PropertyEngine, ILiquidEngine
{
    #region  IFluidEngine

    public FluidEngineType EngineType { get; set; }

    public Domain.Enum.FluidType FluidType { get; set; }

    public FluidState FluidState { get; set; }

    #endregion

    #region ILiquidEngine

    /// <summary>
    /// In the R454B wiring, two-argument delegates receive pressure in psia first and temperature
    /// in °F second, and an implementation may ignore either slot.
    /// </summary>
    public Func<double, double, double>? CalculateConductivity { get; set; }

    public Func<double, double, double>? CalculateDensity { get; set; }

    public Func<double, double, double>? CalculateSpecificVolume { get; set; }

    public Func<double, double, double>? CalculateSpecificHeat { get; set; }

    public Func<double, double, double>? CalculateEnthalpy { get; set; }

    public Func<double, double, double>? CalculateFreezingTemperature { get; set; }

    public Func<double, double, double>? CalculateViscosity { get; set; }

    public Func<double, double>? CalculateSurfaceTension { get; set; }

    public Func<double, double, double>? CalculateEntropy { get; set; }

    public Func<double, double, double>? CalculatePrandtl { get; set; }

    /// <summary>
    /// Single-argument delegates take one input only; the R454B engine passes temperature in °F
    /// here and pressure in psia to CalculateSaturationTemperature.
    /// </summary>
    public Func<double, double>? CalculatePressure { get; set; }

    public Func<double, double>? CalculateSaturationTemperature { get; set; }

    public Func<double, double, double>? CalculateTemperatureFromPressureAndEntropy { get; set; }

    public Func<double, double, double>? CalculateTemperatureFromPressureAndEnthalpy { get; set; }

    #endregion
}
