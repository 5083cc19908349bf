/*
 * Holds curve-fit correlations for liquid water properties and exposes them through GetEngine as
 * delegates on a LiquidEngine. Each fitted method first builds power tables for its inputs with
 * propmat, then combines table entries with fixed coefficients. The number of powers requested
 * must therefore reach the highest index the formula reads. The methods share no state, and
 * CalculatePrandtlNumber reuses three of them at one state point.
 */
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Calculation.Fluid;

internal class EesWaterLiquidEngine
{
    internal const double PressureCritical_psia = 3208.2348;

    /// <summary>
    /// Builds a fresh LiquidEngine on each call. CalculatePressure and CalculateSpecificVolume are
    /// left null, so callers must check those delegates before invoking them.
    /// </summary>
    public static ILiquidEngine GetEngine()
    {
        return new LiquidEngine
        {
            CalculateConductivity = CalculateConductivity,
            CalculateDensity = CalculateDensity,
            CalculateEnthalpy = CalculateEnthalpy,
            CalculateEntropy = CalculateEntropy,
            CalculatePrandtl = CalculatePrandtlNumber,
            CalculatePressure = null,
            CalculateFreezingTemperature = CalculateFreezingTemperature,
            CalculateSpecificHeat = CalculateSpecificHeat,
            CalculateSpecificVolume = null,
            CalculateSurfaceTension = CalculateSurfaceTension,
            CalculateViscosity = CalculateDynamicViscosity,
            CalculateSaturationTemperature = CalculateSaturationTemperatureFromPressure,
            EngineType = FluidEngineType.Ees,
            FluidType = FluidType.Water,
            FluidState = FluidState.Liquid,
        };
    }

    /// <summary>
    /// Uses each variable alone up to the sixth power and cross terms up to p⁵t⁵, which is why both
    /// tables are built with 6. At 0,0 it returns 1.08767955.
    /// </summary>
    private static double CalculateSpecificHeat(double pressure, double temperature)
    {
        double[] p = propmat(pressure, 6);
        double[] t = propmat(temperature, 6);

        return 1.08767955 +
               0.00102884547 * p[1] -
               0.0000470964827 * p[2] +
               0.000000946091336 * p[3] -
               0.00000000875600101 * p[4] +
               0.0000000000310073556 * p[5] -
               0.00000000000000627429295 * p[6] -
               0.00485641323 * t[1] +
               0.000106547615 * t[2] -
               0.00000119458834 * t[3] +
               0.00000000721429056 * t[4] -
               0.0000000000223113092 * t[5] +
               0.0000000000000278106258 * t[6] -
               0.0000558972182 * p[1] * t[1] +
               0.00000111274799 * p[1] * t[2] -
               0.0000000102547092 * p[1] * t[3] +
               0.0000000000441778427 * p[1] * t[4] -
               0.0000000000000717734823 * p[1] * t[5] +
               0.00000250899013 * p[2] * t[1] -
               0.0000000495318678 * p[2] * t[2] +
               0.000000000453641730 * p[2] * t[3] -
               0.00000000000194472782 * p[2] * t[4] +
               0.00000000000000314686542 * p[2] * t[5] -
               0.0000000498764402 * p[3] * t[1] +
               0.000000000980937056 * p[3] * t[2] -
               8.95403547E-12 * p[3] * t[3] +
               0.0000000000000382743239 * p[3] * t[4] -
               0.0000000000000000617804033 * p[3] * t[5] +
               0.000000000454334870 * p[4] * t[1] -
               0.00000000000891126054 * p[4] * t[2] +
               0.0000000000000811454126 * p[4] * t[3] -
               0.000000000000000346126802 * p[4] * t[4] +
               0.000000000000000000557685505 * p[4] * t[5] -
               0.00000000000154516354 * p[5] * t[1] +
               0.0000000000000302449134 * p[5] * t[2] -
               0.000000000000000274906869 * p[5] * t[3] +
               0.00000000000000000117075039 * p[5] * t[4] -
               0.00000000000000000000188373915 * p[5] * t[5];
    }

    /// <summary>
    /// Quadratic in each variable with no cross terms. At pressure 0 and temperature 32 it gives
    /// -31.852 + 31.923 + 0.0089 ≈ 0.080.
    /// </summary>
    private static double CalculateEnthalpy(double pressure, double temperature)
    {
        double[] p = propmat(pressure, 2);
        double[] t = propmat(temperature, 2);

        return -31.8519537 +
               0.0026961245 * p[1] -
               0.000000835089431 * p[2] +
               0.997593233 * t[1] +
               0.00000864539765 * t[2];
    }

    /// <summary>
    /// Quadratic in each variable with no cross terms, so two powers suffice. At 0,0 it returns
    /// 0.292259667.
    /// </summary>
    private static double CalculateConductivity(double pressure, double temperature)
    {
        double[] p = propmat(pressure, 2);
        double[] t = propmat(temperature, 2);

        return 0.292259667 +
               0.00000184033505 * p[1] -
               6.48080791E-10 * p[2] +
               0.000801859351 * t[1] -
               0.00000174521067 * t[2];
    }

    private static double CalculateFreezingTemperature(double pressure, double temperature)
    {
        return 32;
    }

    /// <summary>
    /// Uses fourth powers alone and cross terms up to p³t³, so tables of four powers cover every
    /// index read.
    /// </summary>
    private static double CalculateDynamicViscosity(double pressure, double temperature)
    {
        double[] p = propmat(pressure, 4);
        double[] t = propmat(temperature, 4);

        return 7.47935948 +
               0.00511268834 * p[1] -
               0.000101126767 * p[2] +
               0.000000629840002 * p[3] -
               0.000000000569828189 * p[4] -
               0.131281178 * t[1] +
               0.00112144432 * t[2] -
               0.00000468746143 * t[3] +
               0.00000000759344403 * t[4] -
               0.00015447142 * p[1] * t[1] +
               0.00000142219453 * p[1] * t[2] -
               0.00000000391786362 * p[1] * t[3] +
               0.00000289666655 * p[2] * t[1] -
               0.0000000265071756 * p[2] * t[2] +
               0.0000000000726941208 * p[2] * t[3] -
               0.0000000158626763 * p[3] * t[1] +
               0.000000000144899067 * p[3] * t[2] -
               0.000000000000396711701 * p[3] * t[3];
    }

    /// <summary>
    /// Cubic in each variable with no cross terms. At 0,0 it returns 62.2893306.
    /// </summary>
    private static double CalculateDensity(double pressure, double temperature)
    {
        double[] p = propmat(pressure, 3);
        double[] t = propmat(temperature, 3);

        return 62.2893306 +
               0.000183621628 * p[1] +
               0.000000190169120 * p[2] -
               0.000000000944859779 * p[3] +
               0.00832861294 * t[1] -
               0.000129643320 * t[2] +
               0.000000168996863 * t[3];
    }

    private static double CalculateEntropy(double pressure, double temperature)
    {
        double[] p = propmat(pressure, 2);
        double[] t = propmat(temperature, 2);

        return -0.0647905608 -
               0.000000228324980 * p[1] -
               0.00000000339120022 * p[2] +
               0.00209060583 * t[1] -
               0.00000148943112 * t[2];
    }

    /// <summary>
    /// Sixth-degree polynomial in pressure alone. At pressure 0 it returns 119.541424.
    /// </summary>
    private static double CalculateSaturationTemperatureFromPressure(double pressure)
    {
        double[] p = propmat(pressure, 6);

        return 119.541424 +
               10.3281526 * p[1] - 0.38509114 * p[2] +
               0.00921491123 * p[3] -
               0.000124248809 * p[4] +
               0.000000865037413 * p[5] -
               0.00000000241403575 * p[6];
    }

    private static double CalculateSaturationPressurefromTemperature(double temperature)
    {
        double[] t = propmat(temperature, 6);

        return 0.811881168 -
               0.0166300681 * t[1] +
               0.000150079611 * t[2] +
               0.000000242284383 * t[3] -
               0.00000000258820788 * t[4] +
               0.0000000000366979556 * t[5] -
               2.34802103E-14 * t[6];
    }
        
    /// <summary>
    /// Returns [1, x, x², …, xⁿ] built by repeated multiplication, so index k holds x to the k. For
    /// example, propmat(3, 3) gives [1, 3, 9, 27]. nterms must be at least 0, and reading an index
    /// above nterms throws IndexOutOfRangeException.
    /// </summary>
    private static double[] propmat(double property, int nterms)
    {
        double[] expr = new double[nterms + 1];
        expr[0] = 1;

        for (int i = 1; i < nterms + 1; i++)
        {
            expr[i] = expr[i - 1] * property;
        }

        return expr;
    }

    /// <summary>
    /// Same Cp·Mu/k combination as the vapor engine, reusing this class's own specific heat,
    /// conductivity and viscosity at one state. A conductivity of zero gives a non-finite result
    /// rather than an exception.
    /// </summary>
    private static double CalculatePrandtlNumber(double pressure, double temperature)
    {
        var Cp = CalculateSpecificHeat(pressure, temperature);
        var k = CalculateConductivity(pressure, temperature);
        var Mu = CalculateDynamicViscosity(pressure, temperature);
        return Cp * Mu / k;
    }

    /// <summary>
    /// Returns NaN for any temperature, so arithmetic that uses this value yields NaN rather than
    /// throwing.
    /// </summary>
    private static double CalculateSurfaceTension(double temperature)
    {
        return double.NaN;
    }
}
