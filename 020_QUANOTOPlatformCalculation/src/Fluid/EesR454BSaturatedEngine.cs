/*
 * Builds a saturated-state R454B engine whose properties are quality-weighted mixes of the liquid
 * and vapor EES engines evaluated at the same inputs. GetEngine first stores the liquid and vapor
 * engines in shared static fields, then returns delegates to the private methods below, so it must
 * run before any of those delegates is invoked. Each blended method calls both phase correlations
 * and passes the pair through QualityCalculator, except density, which blends reciprocals. Surface
 * tension does not blend: it is a polynomial in temperature alone.
 */
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Calculation.Fluid;

internal class EesR454BSaturatedEngine
{
    public static ISaturatedEngine GetEngine()
    {
        // Overwrites the shared static engines on every call, so each SaturatedEngine built by
        // this class uses whichever pair was fetched last.
        LiquidEngine = EesR454BLiquidEngine.GetEngine();
        VaporEngine = EesR454BVaporEngine.GetEngine();
        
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
            EngineType = FluidEngineType.Ees,
            FluidType = FluidType.R454B,
            FluidState = FluidState.Saturated,
            CalculateSurfaceTension = CalculateSurfaceTension,

            CalculateTemperatureFromPressureAndEnthalpy = CalculateTemperatureFromPressureAndEnthalpy,
            CalculateTemperatureFromPressureAndEntropy = CalculateTemperatureFromPressureAndEnthalpy, // entropy is ignored as enthalpy is
            CalculateSaturationTemperature = CalculateSaturationTemperature
        };
    }

    /// <summary>
    /// Null until GetEngine runs, so any Calculate method invoked before that throws a
    /// NullReferenceException.
    /// </summary>
    private static ILiquidEngine LiquidEngine;
    private static IVaporEngine VaporEngine;

    /// <summary>
    /// Linear interpolation by quality, where 0 returns the liquid value and 1 the vapor value. For
    /// example, liquid 10, vapor 20 and quality 0.25 give 10*0.75 + 20*0.25 = 12.5. Quality is not
    /// clamped, so values outside 0..1 extrapolate.
    /// </summary>
    private static double QualityCalculator(double liquidValue, double vaporValue, double quality)
    {
        return (liquidValue * (1 - quality)) + (vaporValue * quality);
    }

    private static double CalculateConductivity(double pressure, double temperature, double quality)
    {
        return QualityCalculator(LiquidEngine.CalculateConductivity(pressure, temperature),
            VaporEngine.CalculateConductivity(pressure, temperature),
            quality);
    }

    /// <summary>
    /// Mixes specific volumes (reciprocal densities) and then inverts the result. Liquid 80 and
    /// vapor 2 at quality 0.5 give 1/(0.5/80 + 0.5/2) = 1/0.25625 ≈ 3.90, not the 41 that a direct
    /// average would give. A phase density of zero makes its reciprocal infinite.
    /// </summary>
    private static double CalculateDensity(double pressure, double temperature, double quality)
    {
        return 1 / QualityCalculator(1 / LiquidEngine.CalculateDensity(pressure, temperature),
            1 / VaporEngine.CalculateDensity(pressure, temperature),
            quality);
    }

    private static double CalculateEnthalpy(double pressure, double temperature, double quality)
    {
        return QualityCalculator(LiquidEngine.CalculateEnthalpy(pressure, temperature),
            VaporEngine.CalculateEnthalpy(pressure, temperature),
            quality);
    }

    private static double CalculateEntropy(double pressure, double temperature, double quality)
    {
        return QualityCalculator(LiquidEngine.CalculateEntropy(pressure, temperature),
            VaporEngine.CalculateEntropy(pressure, temperature),
            quality);
    }

    /// <summary>
    /// Blends the two phase Prandtl numbers directly instead of recomputing from blended specific
    /// heat, viscosity and conductivity.
    /// </summary>
    private static double CalculatePrandtl(double pressure, double temperature, double quality)
    {
        return QualityCalculator(LiquidEngine.CalculatePrandtl(pressure, temperature),
            VaporEngine.CalculatePrandtl(pressure, temperature),
            quality);
    }

    /// <summary>
    /// Evaluates both phase saturation-pressure correlations at the same temperature and blends
    /// them, so the result follows quality wherever the two fits differ.
    /// </summary>
    private static double CalculatePressure(double saturationTemperature, double quality)
    {
        return QualityCalculator(LiquidEngine.CalculatePressure(saturationTemperature),
            VaporEngine.CalculatePressure(saturationTemperature),
            quality);
    }

    private static double CalculateSaturationTemperature(double pressure, double quality)
    {
        return QualityCalculator(LiquidEngine.CalculateSaturationTemperature(pressure),
            VaporEngine.CalculateSaturationTemperature(pressure),
            quality);
    }

    private static double CalculateSpecificHeat(double pressure, double temperature, double quality)
    {
        return QualityCalculator(LiquidEngine.CalculateSpecificHeat(pressure, temperature),
            VaporEngine.CalculateSpecificHeat(pressure, temperature),
            quality);
    }

    private static double CalculateViscosity(double pressure, double temperature, double quality)
    {
        return QualityCalculator(LiquidEngine.CalculateViscosity(pressure, temperature),
            VaporEngine.CalculateViscosity(pressure, temperature),
            quality);
    }
    /// <summary>
    /// Uses the same pair of saturation-temperature correlations as CalculateSaturationTemperature,
    /// so both methods return the same value for the same pressure and quality.
    /// </summary>
    private static double CalculateTemperatureFromPressureAndEnthalpy(double pressure, double enthalpy, double quality)
    {
        return QualityCalculator(LiquidEngine.CalculateSaturationTemperature(pressure),
            VaporEngine.CalculateSaturationTemperature(pressure),
            quality);
    }

    /// <summary>
    /// Sixth-degree polynomial in the temperature argument, evaluated term by term. At temperature
    /// 0 every term but A vanishes, giving 0.00089588682.
    /// </summary>
    private static double CalculateSurfaceTension(double temperature)
    {
        const double A = 0.00089588682d;
        const double B = -0.0000067530486d;
        const double C = 0.0000000058494156d;
        const double D = 0.000000000010956788d;
        const double E = 7.8788031E-15d;
        const double F = -3.0073544E-16d;
        const double G = 2.7371475E-18d;

        return A +
               B * temperature +
               C * temperature * temperature +
               D * temperature * temperature * temperature +
               E * temperature * temperature * temperature * temperature +
               F * temperature * temperature * temperature * temperature * temperature +
               G * temperature * temperature * temperature * temperature * temperature * temperature;
    }
}
