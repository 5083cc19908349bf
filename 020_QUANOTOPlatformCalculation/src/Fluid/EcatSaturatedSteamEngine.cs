using System;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Calculation.Fluid;
using Math = System.Math;

/// <summary>
/// Stateless collection of static formulas for saturated steam; GetEngine wires them into a
/// SaturatedEngine, so every property is a function of temperature (or pressure) and quality with
/// no per-instance data.
/// </summary>
internal class EcatSaturatedSteamEngine
{
    /// <summary>
    /// A new engine object is built on each call, but it only holds delegates to the static methods
    /// below, so instances never differ. Conductivity and specific heat return NaN, while entropy,
    /// Prandtl, viscosity, surface tension and both temperature-from-property delegates throw
    /// NotImplementedException.
    /// </summary>
    public static ISaturatedEngine GetEngine() => new SaturatedEngine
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
        FluidType = FluidType.Steam,
        FluidState = FluidState.Saturated,
        CalculateSurfaceTension = CalculateSurfaceTension,
        CalculateTemperatureFromPressureAndEnthalpy = CalculateTemperatureFromPressureAndEnthalpy,
        CalculateTemperatureFromPressureAndEntropy = CalculateTemperatureFromPressureAndEntropy,
        CalculateSaturationTemperature = CalculateSaturationTemperature
    };

    /// <summary>
    /// Linear blend by quality: 0 gives the pure liquid value and 1 the pure vapor value. For
    /// example, liquid 60, vapor 0.04 and quality 0.25 give 60*0.75 + 0.04*0.25 = 45.01. Quality
    /// outside 0..1 is not clamped and extrapolates past either end.
    /// </summary>
    private static double QualityCalculator(double liquidValue, double vaporValue, double quality) => liquidValue * (1.0d - quality) + vaporValue * quality;

    /// <summary>
    ///     Calculate the conductivity for the saturated steam in Btu/(h*ft*F)
    /// </summary>
    /// <param name="pressure">Pressure in (psig)</param>
    /// <param name="temperature">Ignored</param>
    /// <param name="quality">Between 0 and 1</param>
    private static double CalculateConductivity(double pressure, double temperature, double quality) => double.NaN;

    /// <summary>
    ///     Calculate the density for the saturated steam in lb/ft^3
    /// </summary>
    /// <param name="pressure">Ignored</param>
    /// <param name="temperature">Temperature in (F)</param>
    /// <param name="quality">Between 0 and 1</param>
    private static double CalculateDensity(double pressure, double temperature, double quality) => QualityCalculator(SaturatedLiquidDensity(temperature), SaturatedVaporDensity(temperature), quality);

    /// <summary>
    ///     Calculate the enthalpy for the saturated steam in Btu/lb
    /// </summary>
    /// <param name="pressure">Ignored</param>
    /// <param name="temperature">Temperature in (F)</param>
    /// <param name="quality">Between 0 and 1</param>
    private static double CalculateEnthalpy(double pressure, double temperature, double quality) => QualityCalculator(SaturatedLiquidEnthalpy(temperature), SaturatedVaporEnthalpy(temperature), quality);

    /// <summary>
    ///     Calculate the entropy for the saturated steam in Btu/(lb*F)
    /// </summary>
    /// <param name="pressure">Ignored</param>
    /// <param name="temperature">Temperature in (F)</param>
    /// <param name="quality">Between 0 and 1</param>
    private static double CalculateEntropy(double pressure, double temperature, double quality) => throw new NotImplementedException("Saturated steam engine");

    /// <summary>
    ///     Calculate the prandtl for the saturated steam
    /// </summary>
    /// <param name="pressure">Ignored</param>
    /// <param name="temperature">Temperature in (F)</param>
    /// <param name="quality">Between 0 and 1</param>
    private static double CalculatePrandtl(double pressure, double temperature, double quality) => throw new NotImplementedException("Saturated steam engine");

    /// <param name="saturationTemperature">Temperature in (F)</param>
    /// <param name="quality">Between 0 and 1</param>
    private static double CalculatePressure(double saturationTemperature, double quality) => SaturatedPressure(saturationTemperature);

    /// <summary>
    /// Inverts SaturatedPressure numerically, searching for the temperature whose fitted pressure
    /// equals the input. The search is seeded with the bounds 212 F and 300 F, and quality plays no
    /// part. The meaning of the 4 passed to SolverManager depends on that class.
    /// </summary>
    private static double CalculateSaturationTemperature(double pressure, double quality) => new SolverManager(4).SolveFunction(SaturatedPressure, SolverMethod.AnalyticalSqrt, pressure, 212.0d, 300.0d);

    /// <summary>
    ///     Calculate the specific heat for the saturated steam in Btu/(lb*F)
    /// </summary>
    /// <param name="pressure">Ignored</param>
    /// <param name="temperature">Temperature in (F)</param>
    /// <param name="quality">Between 0 and 1</param>
    private static double CalculateSpecificHeat(double pressure, double temperature, double quality) => double.NaN;

    /// <summary>
    ///     Calculate the viscosity for the saturated steam in lb/(ft*h)
    /// </summary>
    /// <param name="pressure">Pressure in psig</param>
    /// <param name="temperature">Ignored</param>
    /// <param name="quality">Between 0 and 1</param>
    private static double CalculateViscosity(double pressure, double temperature, double quality) => throw new NotImplementedException("Saturated steam engine");

    /// <summary>
    ///     Calculate the steam temperature from pressure and enthalpy in (F)
    /// </summary>
    /// <param name="pressure">Pressure in psig</param>
    /// <param name="enthalpy">Enthalpy in Btu/lb</param>
    /// <param name="quality">Between 0 and 1</param>
    private static double CalculateTemperatureFromPressureAndEnthalpy(double pressure, double enthalpy, double quality) => throw new NotImplementedException("Saturated steam engine");

    /// <summary>
    ///     Calculate the saturation temperature relation with entropy and pressure in (F)
    /// </summary>
    /// <param name="pressure">Pressure in psig</param>
    /// <param name="entropy">Entropy in Btu/(lb*F)</param>
    /// <param name="quality">Between 0 and 1</param>
    private static double CalculateTemperatureFromPressureAndEntropy(double pressure, double entropy, double quality) => throw new NotImplementedException("Saturated steam engine");

    /// <summary>
    ///     Surface Tension in (lb/h^2)
    /// </summary>
    /// <param name="T">Temperature in (F)</param>
    private static double CalculateSurfaceTension(double T) => throw new NotImplementedException("Saturated steam engine");

    /// <summary>
    ///     Calculate the saturated vapor enthalpy for the temperature in (Btu/lb)
    /// </summary>
    /// <param name="x">Temperature in Kelvin</param>
    private static double SaturatedVaporEnthalpy(double x)
    {
        // Ninth-order polynomial in x. Because the coefficients alternate in sign and grow large,
        // the result comes from heavy cancellation and will drift quickly if any coefficient is
        // rounded.
        var c0 = 412426.8776;
        var c1 = -13105.2746;
        var c2 = 181.0110386;
        var c3 = -1.41051628;
        var c4 = 6.735416e-3;
        var c5 = -1.987e-05;
        var c6 = 3.38521e-08;
        var c7 = -2.5022e-11;
        var c8 = -7.9321e-15;
        var c9 = 1.80309e-17;

        return c0 + c1 * x + c2 * Math.Pow(x, 2) + c3 * Math.Pow(x, 3) + c4 * Math.Pow(x, 4) + c5 * Math.Pow(x, 5) +
               c6 * Math.Pow(x, 6) + c7 * Math.Pow(x, 7) + c8 * Math.Pow(x, 8) + c9 * Math.Pow(x, 9);
    }

    /// <summary>
    ///     Calculate the saturated liquid enthalpy for the temperature in (Btu/lb)
    /// </summary>
    /// <param name="x">Temperature in Kelvin</param>
    private static double SaturatedLiquidEnthalpy(double x)
    {
        // The same ninth-order form as the vapor enthalpy, with its own coefficient set. Keep
        // every digit, since the high powers amplify rounding.
        var c0 = 1892.495257;
        var c1 = -71.4147562;
        var c2 = 1.152242143;
        var c3 = -0.010148400;
        var c4 = 5.39316e-05;
        var c5 = -1.7467e-07;
        var c6 = 3.21977e-10;
        var c7 = -2.4915e-13;
        var c8 = -1.0629e-16;
        var c9 = 2.2659e-19;

        return c0 + c1 * x + c2 * Math.Pow(x, 2) + c3 * Math.Pow(x, 3) + c4 * Math.Pow(x, 4) + c5 * Math.Pow(x, 5) +
               c6 * Math.Pow(x, 6) + c7 * Math.Pow(x, 7) + c8 * Math.Pow(x, 8) + c9 * Math.Pow(x, 9);
    }

    /// <summary>
    ///     Saturation Pressure for a given temperature (psig)
    /// </summary>
    /// <param name="temp">Temperature in (F)</param>
    private static double SaturatedPressure(double temp)
    {
        // The fit at or above 100 F is a polynomial in ln(temp). Because Math.Log returns NaN for
        // negative input and -Infinity at zero, that branch only works for positive temperatures,
        // which the 100 F switch below already guarantees.
        var x = Math.Log(temp);
        var c0 = 63394.11631;
        var c1 = -50549.02950;
        var c2 = 12436.32064;
        var c3 = -706.3092810;
        var c4 = 169.6080992;
        var c5 = -119.6730710;
        var c6 = 9.388265375;
        var c7 = 4.274786382;
        var c8 = -0.86365743;
        var c9 = 0.046804680;

        // Below 100 F the fit becomes a quadratic in temp itself, and the zeroed higher
        // coefficients let the shared return expression serve both branches. The two fits are
        // separate, so their values need not agree at exactly 100 F.
        if (temp < 100.0d)
        {
            x = temp;
            c0 = 0.66772441700;
            c1 = -0.02377438570;
            c2 = 0.00027024459900;
            c3 = 0.00000000000;
            c4 = 0.00000000000;
            c5 = 0.00000000000;
            c6 = 0.00000000000;
            c7 = 0.00000000000;
            c8 = 0.00000000000;
            c9 = 0.00000000000;
        }

        return c0 + c1 * x + c2 * Math.Pow(x, 2) + c3 * Math.Pow(x, 3) + c4 * Math.Pow(x, 4) + c5 * Math.Pow(x, 5) +
               c6 * Math.Pow(x, 6) + c7 * Math.Pow(x, 7) + c8 * Math.Pow(x, 8) + c9 * Math.Pow(x, 9);
    }

    /// <summary>
    ///     Calculates the barometric pressure (same units as altitude where 0 ft is sea level)
    /// </summary>
    /// <param name="altitude">Altitude (ft)</param>
    private static double BarometricP(double altitude) => 14.696 * Math.Pow(1.0 - altitude * 6.8753e-06, 5.2559);

    /// <summary>
    ///     Saturated Liquid Density for a given temperature (lb / ft3)
    /// </summary>
    /// <param name="temperature">Temperature (F)</param>
    private static double SaturatedLiquidDensity(double temperature)
    {
        // The exponent polynomial models the specific volume in log form. Exponentiating it gives
        // a positive volume, and its reciprocal is the density, so the result can never be
        // negative.
        var x = Math.Exp(-4.09777894 + -0.00145734723 * temperature + 0.0000190327368 * Math.Pow(temperature, 2) +
                         -0.0000000998190316 * Math.Pow(temperature, 3) + 0.000000000272852192 * Math.Pow(temperature, 4) +
                         -0.000000000000362464894 * Math.Pow(temperature, 5) +
                         0.000000000000000187627674 * Math.Pow(temperature, 6));
        return 1.0 / x;
    }

    /// <summary>
    ///     Saturated Vapor Density for a given temperature (lb / ft3)
    /// </summary>
    /// <param name="temperature">Temperature (F)</param>
    private static double SaturatedVaporDensity(double temperature)
    {
        // Same log-volume form as the liquid density, with vapor coefficients. The large positive
        // constant makes the vapor volume large and therefore the density small.
        var x = Math.Exp(9.36916405 + -0.0423866549 * temperature + 0.0000793115844 * Math.Pow(temperature, 2) +
                         -0.0000000507507249 * Math.Pow(temperature, 3) + -0.000000000153109349 * Math.Pow(temperature, 4) +
                         0.000000000000349196867 * Math.Pow(temperature, 5) +
                         -0.000000000000000217524744 * Math.Pow(temperature, 6));
        return 1.0 / x;
    }
}
