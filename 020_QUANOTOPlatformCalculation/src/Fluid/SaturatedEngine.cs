/*
 * Holds per-property delegates for a saturated-fluid engine. Two static helpers blend a bubble
 * value and a dew value by quality, and recover the quality from a blended value.
 */
using System;

namespace QUANOTO.Platform.Calculation.Fluid;

internal class SaturatedEngine : PropertyEngine, ISaturatedEngine
{
    public FluidEngineType EngineType { get; set; }
    public Domain.Enum.FluidType FluidType { get; set; }
    public FluidState FluidState { get; set; }

    public Func<double, double, double, double>? CalculateConductivity { get; set; }
    public Func<double, double, double, double>? CalculateDensity { get; set; }
    public Func<double, double, double, double>? CalculateSpecificHeat { get; set; }
    public Func<double, double, double, double>? CalculateEnthalpy { get; set; }
    public Func<double, double, double, double>? CalculateViscosity { get; set; }
    public Func<double, double, double, double>? CalculateEntropy { get; set; }
    public Func<double, double, double, double>? CalculatePrandtl { get; set; }
    public Func<double, double, double>? CalculatePressure { get; set; }
    public Func<double, double, double>? CalculateSaturationPressure { get; set; }
    public Func<double, double, double>? CalculateSaturationTemperature { get; set; }
    public Func<double, double, double, double>? CalculateTemperatureFromPressureAndEntropy { get; set; }
    public Func<double, double, double, double>? CalculateTemperatureFromPressureAndEnthalpy { get; set; }
    public Func<double, double>? CalculateSurfaceTension { get; set; }

    private static double BubbleQualityFraction(double quality)
    {
        return 1.0 - quality;
    }

    internal static double CalculateSaturatedValueLinear(double bubble, double dew, double quality)
    {
        // Weights bubble by 1 - quality and dew by quality. Example: bubble 10, dew 30 and quality
        // 0.25 give 7.5 + 7.5 = 15. Quality is not clamped, so values outside 0 to 1 extrapolate.
        return (bubble * BubbleQualityFraction(quality)) + (dew * quality);
    }

    internal static double CalculateQuality(double bubble, double dew, double saturated)
    {
        // Inverse of CalculateSaturatedValueLinear: (15 - 10) / (30 - 10) = 0.25. Equal bubble and
        // dew values divide by zero, which yields infinity or NaN for doubles instead of an
        // exception.
        return (saturated - bubble) / (dew - bubble);
    }
}
