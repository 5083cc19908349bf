/*
 * Builds the two-phase property set for R454B from the separate liquid and vapor curve fits. Each
 * supported property evaluates both fits at the same inputs and blends the two results by quality
 * with SaturatedEngine.CalculateSaturatedValueLinear. GetEngine stores the liquid and vapor
 * engines in static fields that every formula reads, so the returned delegates rely on GetEngine
 * having run, and each call replaces those shared fields. Conductivity, Prandtl number, specific
 * heat, viscosity and surface tension return NaN for any input.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Calculation.Fluid;

internal class PiecewiseCurveFitSaturatedEngine_R454B : PropertyEngine
{
    internal static ILiquidEngine LiquidEngine;
    internal static IVaporEngine VaporEngine;
    /// <summary>
    /// PiecewiseCurveFitPropertyEngine.PressureCritical returns this constant for R454B in any
    /// phase.
    /// </summary>
    internal const double PressureCritical_psia = 763.9060161;
    /// <summary>
    /// Fills the statics first so that the delegates in the returned object find both fits.
    /// </summary>
    public static SaturatedEngine GetEngine()
    {
        LiquidEngine = PiecewiseCurveFitLiquidEngine_R454B.GetEngine();
        VaporEngine = PiecewiseCurveFitVaporEngine_R454B.GetEngine();

        return new SaturatedEngine
        {
            CalculateConductivity = CalculateConductivity,
            CalculateDensity = CalculateDensity,
            CalculateEnthalpy = CalculateEnthalpy,
            CalculateEntropy = CalculateEntropy,
            CalculatePrandtl = CalculatePrandtl,
            CalculatePressure = CalculatePressure,
            CalculateSpecificHeat = CalculateSpecificHeat,
            CalculateViscosity = CalculateViscosity,
            CalculateSurfaceTension = CalculateSurfaceTension,
            CalculateTemperatureFromPressureAndEnthalpy = CalculateTemperatureFromPressureAndEnthalpy,
            CalculateTemperatureFromPressureAndEntropy = CalculateTemperatureFromPressureAndEntropy,
            CalculateSaturationTemperature = CalculateSaturationTemperature,
            EngineType = FluidEngineType.PiecewiseCurveFit,
            FluidType = FluidType.R454B,
            FluidState = FluidState.Saturated
        };
    }

    /// <summary>
    /// Blends specific volumes, the inverse densities, by quality and inverts the result, so the
    /// mix follows volume rather than mass density.
    /// </summary>
    private static double CalculateDensity(double pressure, double temperature, double quality)
    {
        double liquidDensity = LiquidEngine.CalculateDensity.Invoke(pressure, temperature);
        double vaporDensity = VaporEngine.CalculateDensity.Invoke(pressure, temperature);

        double liquidDensityInverse = 1 / liquidDensity;
        double vaporDensityInverse = 1 / vaporDensity;

        double densityInverse = SaturatedEngine.CalculateSaturatedValueLinear(liquidDensityInverse, vaporDensityInverse, quality);

        return 1 / densityInverse;
    }
    /// <summary>
    /// Enthalpy is the quality blend of the liquid and vapor fit values at the same pressure and
    /// temperature.
    /// </summary>
    private static double CalculateEnthalpy(double pressure, double temperature, double quality)
    {
        double liquidEnthalpy = LiquidEngine.CalculateEnthalpy.Invoke(pressure, temperature);
        double vaporEnthalpy = VaporEngine.CalculateEnthalpy.Invoke(pressure, temperature);

        return SaturatedEngine.CalculateSaturatedValueLinear(liquidEnthalpy, vaporEnthalpy, quality);
    }
    /// <summary>
    /// Entropy uses the same blend as enthalpy.
    /// </summary>
    private static double CalculateEntropy(double pressure, double temperature, double quality)
    {
        double liquidEntropy = LiquidEngine.CalculateEntropy.Invoke(pressure, temperature);
        double vaporEntropy = VaporEngine.CalculateEntropy.Invoke(pressure, temperature);

        return SaturatedEngine.CalculateSaturatedValueLinear(liquidEntropy, vaporEntropy, quality);
    }
    /// <summary>
    /// Blends the liquid-side and vapor-side saturation pressures at one temperature by quality.
    /// </summary>
    private static double CalculatePressure(double saturationTemperature, double quality)
    {
        double liquidPressure = LiquidEngine.CalculatePressure.Invoke(saturationTemperature);
        double vaporPressure = VaporEngine.CalculatePressure.Invoke(saturationTemperature);

        return SaturatedEngine.CalculateSaturatedValueLinear(liquidPressure, vaporPressure, quality);
    }
    /// <summary>
    /// Blends the bubble and dew temperatures at one pressure by quality.
    /// </summary>
    private static double CalculateSaturationTemperature(double pressure, double quality)
    {
        double liquidTemperature = LiquidEngine.CalculateSaturationTemperature.Invoke(pressure);
        double vaporTemperature = VaporEngine.CalculateSaturationTemperature.Invoke(pressure);

        return SaturatedEngine.CalculateSaturatedValueLinear(liquidTemperature, vaporTemperature, quality);
    }
    /// <summary>
    /// The enthalpy argument is not read; the result depends only on pressure and quality.
    /// </summary>
    private static double CalculateTemperatureFromPressureAndEnthalpy(double pressure, double enthalpy, double quality)
    {
        double liquidTemp = LiquidEngine.CalculateSaturationTemperature.Invoke(pressure);
        double vaporTemp = VaporEngine.CalculateSaturationTemperature.Invoke(pressure);

        return SaturatedEngine.CalculateSaturatedValueLinear(liquidTemp, vaporTemp, quality);
    }
    /// <summary>
    /// The entropy argument is not read; like the enthalpy version, it blends the bubble and dew
    /// temperatures by quality.
    /// </summary>
    private static double CalculateTemperatureFromPressureAndEntropy(double pressure, double entropy, double quality)
    {
        double liquidTemp = LiquidEngine.CalculateSaturationTemperature.Invoke(pressure);
        double vaporTemp = VaporEngine.CalculateSaturationTemperature.Invoke(pressure);

        return SaturatedEngine.CalculateSaturatedValueLinear(liquidTemp, vaporTemp, quality);
    }

    #region NotDefined
    /// <summary>
    /// These return NaN regardless of input, and PiecewiseCurveFitPropertyEngine caches that NaN
    /// for two-phase points.
    /// </summary>
    private static double CalculateConductivity(double pressure, double temperature, double quality)
    {
        return double.NaN;
    }
    private static double CalculatePrandtl(double pressure, double temperature, double quality)
    {
        return double.NaN;
    }
    private static double CalculateSpecificHeat(double pressure, double temperature, double quality)
    {
        return double.NaN;
    }
    private static double CalculateViscosity(double pressure, double temperature, double quality)
    {
        return double.NaN;
    }
    private static double CalculateSurfaceTension(double temperature)
    {
        return double.NaN;
    }
    #endregion
}
