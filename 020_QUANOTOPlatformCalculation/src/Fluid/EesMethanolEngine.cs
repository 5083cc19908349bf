/*
 * Builds a methanol and water liquid engine out of static curve fits with optional range checks.
 * Each property is a polynomial of at most third order in concentration, temperature and, for
 * enthalpy, pressure, built from propmat power arrays. Most fits compute their value first. Then,
 * if the static validatevalues flag is set, they check mass concentration, temperature and
 * pressure through CheckLimits, which throws ArgumentOutOfRangeException outside its bounds.
 * GetEngine wraps every delegate except density so that each call first writes that engine's
 * Validate setting into the shared flag. Direct calls to the public static methods use whatever
 * value the flag last held. Before any GetEngine call, that value is false.
 */
using System;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Calculation.Fluid;
using Math = System.Math;

/// <summary>
/// The class holds a single piece of state, validatevalues. Every engine built here reads and
/// writes it.
/// </summary>
internal class EesMethanolEngine
{
    /// <summary>
    /// Static flag set by GetEngine and again by each engine call, so every engine applies its
    /// own Validate setting.
    /// </summary>
    private static bool validatevalues { get; set; }

    /// <summary>
    /// Validate defaults to true, so GetEngine() with no argument returns an engine that throws on
    /// out-of-range inputs.
    /// </summary>
    public static ILiquidMixtureEngine GetEngine(bool Validate = true)
    {
        // Each engine restores its own Validate value on every call, so engines handed out
        // earlier keep their setting.
        validatevalues = Validate;
        // The lambda captures the Validate argument of this call, so two engines built with
        // different settings each write their own value before running the fit.
        Func<double, double, double, double> Validated(Func<double, double, double, double> calculate) =>
            (p, t, m) => { validatevalues = Validate; return calculate(p, t, m); };
        // Density is assigned without the wrapper. CalculateDensityMethanol never reads the flag,
        // so it has no range checks either way.
        return new LiquidMixtureEngine
        {
            CalculateSpecificHeat = Validated(CalculateSpecificHeatMethanol),
            CalculateEnthalpy = Validated(CalculateEnthalpyMethanol),
            CalculateConductivity = Validated(CalculateConductivityMethanol),
            CalculateViscosity = Validated(CalculateViscosityMethanol),
            CalculateDensity = CalculateDensityMethanol,
            CalculateFreezingTemperature = Validated(CalculateFreezingTemperatureMethanol),
            CalculateMassConcentration = Validated(CalculateMassConcentrationMethanol),
            CalculatePrandtl = Validated(CalculatePrandtlNumber),
            EngineType = FluidEngineType.Ees,
            FluidType = FluidType.Methanol_Water,
            FluidState = FluidState.Liquid
        };
    }

    // Fills an array with inputted property [T, T^2, T^3, T^4, ..]
    private static double[] propmat(double property, int nterms)
    {
        // Only three powers are ever requested here, so each array has four entries, with slot 0
        // holding 1.
        var props = new double[nterms + 1];

        props[0] = 1;

        // For example, a temperature of 10 with nterms 3 gives [1, 10, 100, 1000].
        for (var i = 1; i < nterms + 1; i++) props[i] = props[i - 1] * property;

        return props;
    }

    /// <summary>
    /// Only the first flag that is true is examined, in the order pressure, then temp, then mass.
    /// Callers therefore set exactly one flag. With all three flags false, nothing is checked. The
    /// method returns true or throws; it never returns false.
    /// </summary>
    public static bool CheckLimits(double index, bool pressure, bool temp, bool mass)
    {
        if (pressure)
        {
            // Pressure must lie between 0.145 and 435.1 psig inclusive. The exception's parameter
            // name is "pressure", the name of the flag.
            if (index < 0.145 || index > 435.100)
                throw new ArgumentOutOfRangeException(nameof(pressure));
        }
        else if (temp)
        {
            // Temperature must lie between -58 and 104 °F inclusive.
            if (index < -58.000 || index > 104.000)
                throw new ArgumentOutOfRangeException(nameof(temp));
        }
        else if (mass)
        {
            // Mass concentration must lie between 7.8 and 47.5 percent inclusive.
            if (index < 7.800 || index > 47.500)
                throw new ArgumentOutOfRangeException(nameof(mass));
        }

        return true;
    }

    /// <summary>
    ///     Calculates freezing temperature for Methanol (°F)
    /// </summary>
    /// <param name="pressure">Pressure (psig)</param>
    /// <param name="temperature">Ignored</param>
    /// <param name="massConcentrationPercent">Mass Concentration (percent)</param>
    public static double CalculateFreezingTemperatureMethanol(double pressure, double temperature,
        double massConcentrationPercent)
    {
        // This is a cubic in concentration alone. Pressure and temperature do not enter the fit.
        var waterMassConcentrationProperties = propmat(massConcentrationPercent, 3);

        // At 20 percent: 32.47726 - 21.84972 - 4.95041 - 0.83057 ≈ 4.85 °F.
        var outvalue = 32.47726 - 1.092486 * waterMassConcentrationProperties[1] -
               0.01237602 * waterMassConcentrationProperties[2] -
               0.0001038215 * waterMassConcentrationProperties[3];

        // The range checks run after the value is computed. An out-of-range input still evaluates
        // the polynomial, then throws, and the value is discarded.
        if (validatevalues)
        {
            CheckLimits(massConcentrationPercent, false, false, true);
            // Temperature is checked here too, even though the fit does not use it, so with
            // validation on the caller must still pass a temperature between -58 and 104 °F.
            CheckLimits(temperature, false, true, false);
            CheckLimits(pressure, true, false, false);
        }

        return outvalue;
    }

    /// <summary>
    ///     Calculates specific heat for methanol (Btu/(lb*°F)
    /// </summary>
    /// <param name="pressure">Pressure (psig)</param>
    /// <param name="temperature">Temperature (°F)</param>
    /// <param name="massConcentrationPercent">Mass Concentration (percent)</param>
    public static double CalculateSpecificHeatMethanol(double pressure, double temperature,
        double massConcentrationPercent)
    {
        // Specific heat uses concentration and temperature; pressure is only range-checked.
        var waterMassConcentrationProperties = propmat(massConcentrationPercent, 3);
        var temperatureProperties = propmat(temperature, 3);

        // The cross terms reach only the second power of each variable, while the single-variable
        // terms go to the third. At 0 percent and 0 °F, the result is 1.11568965.
        var outvalue =
               1.11568965 - 0.00217523904 * temperatureProperties[1] + 0.0000117899456 * temperatureProperties[2] -
               0.0000000202055401 * temperatureProperties[3] - 0.00927251074 * waterMassConcentrationProperties[1] +
               0.0000627135546 * waterMassConcentrationProperties[2] -
               0.000000248208403 * waterMassConcentrationProperties[3] +
               0.000180134130 * temperatureProperties[1] * waterMassConcentrationProperties[1] -
               0.00000210058102 * temperatureProperties[1] * waterMassConcentrationProperties[2] -
               0.000000863017646 * temperatureProperties[2] * waterMassConcentrationProperties[1] +
               0.0000000109792378 * temperatureProperties[2] * waterMassConcentrationProperties[2];
        // With validation on, each input is checked in the order concentration, temperature,
        // pressure. The first failure throws.
        if (validatevalues)
        {
            CheckLimits(massConcentrationPercent, false, false, true);
            CheckLimits(temperature, false, true, false);
            CheckLimits(pressure, true, false, false);
        }

        return outvalue;
    }

    /// <summary>
    ///     Calculates enthalpy for methanol (Btu/lb)
    /// </summary>
    /// <param name="pressure">Pressure (psig)</param>
    /// <param name="temperature">Temperature (°F)</param>
    /// <param name="massConcentrationPercent">Mass Concentration (percent)</param>
    public static double CalculateEnthalpyMethanol(double pressure, double temperature,
        double massConcentrationPercent)
    {
        var waterMassConcentrationProperties = propmat(massConcentrationPercent, 3);
        var temperatureProperties = propmat(temperature, 3);
        // Enthalpy is the one methanol fit that builds a pressure power array. Pressure enters
        // linearly, squared and cubed, and through cross terms with temperature and concentration.
        var pressureProperties = propmat(pressure, 3);

        // With all inputs at zero, the result is -35.316 Btu/lb. With validation on, that point
        // would fail the checks anyway, since zero concentration and zero pressure are below their
        // lower bounds.
        var outvalue = -35.316 + 1.0787592 * temperatureProperties[1] -
               0.000227891819 * temperatureProperties[2] - 0.00000234596271 * temperatureProperties[3] -
               1.00840287 * waterMassConcentrationProperties[1] + 0.0216939092 * waterMassConcentrationProperties[2] -
               0.000108498250 * waterMassConcentrationProperties[3] +
               0.110856355 * pressureProperties[1] + 0.000000161478169 * pressureProperties[2] -
               0.0000000000858790869 * pressureProperties[3] - 0.00708315738 * temperatureProperties[1] *
               waterMassConcentrationProperties[1] + 0.0000221335365 * temperatureProperties[1] *
               waterMassConcentrationProperties[2] + 0.0000296495450 * temperatureProperties[1] * pressureProperties[1] -
               0.00000000250946986 * temperatureProperties[1] * pressureProperties[2] + 0.0000476030746 *
               temperatureProperties[2] * waterMassConcentrationProperties[1] - 0.000000528031053 *
               temperatureProperties[2] * waterMassConcentrationProperties[2] - 0.000000112449170 *
               temperatureProperties[2] * pressureProperties[1] - 0.000000000208325300 * temperatureProperties[2] *
               pressureProperties[2] + 0.0000839836 * waterMassConcentrationProperties[1] * pressureProperties[1] +
               0.00000000891560600 * waterMassConcentrationProperties[1] * pressureProperties[2] + 0.000000997152400 *
               waterMassConcentrationProperties[2] * pressureProperties[1] - 0.000000000226161800 *
               waterMassConcentrationProperties[2] * pressureProperties[2];

        // As in the other fits, the limits apply to the inputs and not to the computed enthalpy.
        if (validatevalues)
        {
            CheckLimits(massConcentrationPercent, false, false, true);
            CheckLimits(temperature, false, true, false);
            CheckLimits(pressure, true, false, false);
        }

        return outvalue;
    }

    /// <summary>
    ///     Calculates conductivity for methanol (Btu/(h*ft*°F)
    /// </summary>
    /// <param name="pressure">Pressure (psig)</param>
    /// <param name="temperature">Temperature (°F)</param>
    /// <param name="massConcentrationPercent">Mass Concentration (percent)</param>
    public static double CalculateConductivityMethanol(double pressure, double temperature,
        double massConcentrationPercent)
    {
        var waterMassConcentrationProperties = propmat(massConcentrationPercent, 3);
        var temperatureProperties = propmat(temperature, 3);

        // At 0 percent and 0 °F, the result is 0.300984949 Btu/(h*ft*°F).
        var outvalue =
               0.300984949 + 0.000717812714 * temperatureProperties[1] -
               0.00000128469865 * temperatureProperties[2] +
               0.000000000970939813 * temperatureProperties[3] -
               0.00223415430 * waterMassConcentrationProperties[1] -
               0.000004216099390 * waterMassConcentrationProperties[2] +
               0.000000118332848 * waterMassConcentrationProperties[3] -
               0.0000207735975 * temperatureProperties[1] * waterMassConcentrationProperties[1] +
               0.000000162981375 * temperatureProperties[1] * waterMassConcentrationProperties[2] +
               0.0000000620984600 * temperatureProperties[2] * waterMassConcentrationProperties[1] -
               0.000000000739388530 * temperatureProperties[2] * waterMassConcentrationProperties[2];

        if (validatevalues)
        {
            CheckLimits(massConcentrationPercent, false, false, true);
            CheckLimits(temperature, false, true, false);
            CheckLimits(pressure, true, false, false);
        }

        return outvalue;
    }

    /// <summary>
    ///     Calculates density for methanol (lbm/ft^3)
    /// </summary>
    /// <param name="pressure">Pressure (psig)</param>
    /// <param name="temperature">Temperature (°F)</param>
    /// <param name="massConcentrationPercent">Mass Concentration (percent)</param>
    public static double CalculateDensityMethanol(double pressure, double temperature,
        double massConcentrationPercent)
    {
        // This fit does not read validatevalues, so it returns a value for any input, including
        // values outside the CheckLimits bounds.
        var waterMassConcentrationProperties = propmat(massConcentrationPercent, 3);
        var temperatureProperties = propmat(temperature, 3);

        // At 0 percent and 0 °F, this gives 61.8001576 lbm/ft^3.
        return 61.8001576 + 0.0157730921 * temperatureProperties[1] -
               0.000135803367 * temperatureProperties[2] - 0.0000000108872917 * temperatureProperties[3] -
               0.0434456846 * waterMassConcentrationProperties[1] +
               0.000120675776 * waterMassConcentrationProperties[2] -
               0.0000101868620 * waterMassConcentrationProperties[3] -
               0.00112033454 * temperatureProperties[1] * waterMassConcentrationProperties[1] +
               0.00000766359864 * temperatureProperties[1] * waterMassConcentrationProperties[2] +
               0.00000433721219 * temperatureProperties[2] * waterMassConcentrationProperties[1] -
               0.0000000386370967 * temperatureProperties[2] * waterMassConcentrationProperties[2];
    }

    /// <summary>
    ///     Calculates viscosity for methanol (lb/(ft*h))
    /// </summary>
    /// <param name="pressure">Pressure (psig)</param>
    /// <param name="temperature">Temperature (°F)</param>
    /// <param name="massConcentrationPercent">Mass Concentration (percent)</param>
    public static double CalculateViscosityMethanol(double pressure, double temperature,
        double massConcentrationPercent)
    {
        var waterMassConcentrationProperties = propmat(massConcentrationPercent, 3);
        var temperatureProperties = propmat(temperature, 3);

        // The polynomial is exponentiated, so the viscosity stays positive. At 0 percent and 0 °F,
        // it is e^2.19810831 ≈ 9.01 lb/(ft*h).
        var outvalue = Math.Exp(2.19810831 -
                                0.0273920257 * temperatureProperties[1] +
                                0.000126540933 * temperatureProperties[2] -
                                0.000000256253927 * temperatureProperties[3] +
                                0.0513753883 * waterMassConcentrationProperties[1] -
                                0.000874809855 * waterMassConcentrationProperties[2] +
                                0.00000166503214 * waterMassConcentrationProperties[3] -
                                0.000216048135 * temperatureProperties[1] * waterMassConcentrationProperties[1] +
                                0.00000526823609 * temperatureProperties[1] * waterMassConcentrationProperties[2] -
                                0.0000000858520647 * temperatureProperties[2] * waterMassConcentrationProperties[1] -
                                0.0000000106318653 * temperatureProperties[2] * waterMassConcentrationProperties[2]);

        // Here too the value is computed before the checks, so an invalid input fails only after
        // the exponential has been evaluated.
        if (validatevalues)
        {
            CheckLimits(massConcentrationPercent, false, false, true);
            CheckLimits(temperature, false, true, false);
            CheckLimits(pressure, true, false, false);
        }

        return outvalue;
    }

    /// <summary>
    ///     Calculates mass concentration for methanol based on volume concentration (percent)
    /// </summary>
    /// <param name="pressure">Pressure (psig)</param>
    /// <param name="temperature">Temperature (°F)</param>
    /// <param name="volumeConcentrationPercent">Volume Concentration (percent)</param>
    /// <returns>Associated mass concentration (percent)</returns>
    public static double CalculateMassConcentrationMethanol(double pressure, double temperature,
        double volumeConcentrationPercent)
    {
        // The volume percent becomes a fraction, and the loop below works on fractions.
        var initConcentration = volumeConcentrationPercent / 100;
        const double massConcentrationTolerance = 0.0001;
        double densityEstimate;

        // Initial guess for mass concentration
        if (initConcentration > 0)
        {
            // The iteration starts from the volume fraction as its guess for the mass fraction.
            densityEstimate = initConcentration;
            double guessError;

            // The loop exits only when the relative change between successive estimates is at most
            // 1e-4. It has no pass count limit.
            do
            {
                // Calculate new concentration based on guess
                var waterDensity = CalculateDensityMethanol(pressure, temperature, densityEstimate * 100);

                // The reference density depends only on pressure and temperature, so it is the
                // same on every pass.
                var glycolDensity = CalculateDensity(pressure, temperature);
                // Each pass applies new = 1 - reference density / mixture density at the current
                // guess * (1 - volume fraction). Division and multiplication run left to right, so
                // this matches the parenthesised form in the ethylene glycol engine.
                var estimatedConcentration =
                    1 - glycolDensity / waterDensity * (1 - initConcentration);

                // Compare the error
                guessError = Math.Abs(estimatedConcentration - densityEstimate) / estimatedConcentration;

                // Overwrite the previous guess with the new one
                densityEstimate = estimatedConcentration;
            } while (guessError > massConcentrationTolerance);
        }
        else
        {
            // A volume concentration of zero or less gives 0 without iterating.
            densityEstimate = 0.0;
        }
        // The result returns to percent before validation, so the limits apply to the computed
        // mass concentration.
        var outvalue = densityEstimate * 100;

        if (validatevalues)
        {
            // The check applies to the result rather than to the input volume percent. Because of
            // that, a zero result throws when validation is on, since it is below 7.8.
            CheckLimits(outvalue, false, false, true);
            CheckLimits(temperature, false, true, false);
            CheckLimits(pressure, true, false, false);
        }
        return outvalue;
    }

    /// <summary>
    ///     Calculates density for methanol (lbm/ft^3) at 25% mixes
    /// </summary>
    /// <param name="pressure">Pressure (psig)</param>
    /// <param name="temperature">Temperature (°F)</param>
    public static double CalculateDensity(double pressure, double temperature)
    {
        // This uses the same coefficients as the reference density in the ethylene glycol engine:
        // third-order pressure and temperature, no concentration.
        var pressureProperties = propmat(pressure, 3);
        var temperatureProperties = propmat(temperature, 3);

        // At 0 psig and 0 °F, the result is 62.2893306 lbm/ft^3.
        return 62.2893306 + 0.000183621628 * pressureProperties[1] + 0.00000019016912 * pressureProperties[2] -
               0.000000000944859779 * pressureProperties[3] + 0.00832861294 * temperatureProperties[1] -
               0.000129643320 * temperatureProperties[2] + 0.000000168996863 * temperatureProperties[3];
    }

    /// <summary>
    ///     Calculates the prandtl number for methanol
    /// </summary>
    /// <param name="pressure">Pressure (psig)</param>
    /// <param name="temperature">Temperature (°F)</param>
    /// <param name="massConcentrationPercent">Mass Concentration (percent)</param>
    private static double CalculatePrandtlNumber(double pressure, double temperature, double massConcentrationPercent)
    {
        //specific Heat
        var spec_heat =
            CalculateSpecificHeatMethanol(pressure, temperature, massConcentrationPercent);
        //conductivity
        var lconduct =
            CalculateConductivityMethanol(pressure, temperature, massConcentrationPercent);
        //viscosity
        var dviscos = CalculateViscosityMethanol(pressure, temperature, massConcentrationPercent);
        // The three calls above each run their own range checks when the flag is set, so an
        // invalid input throws at the specific heat call before this division.
        var outvalue = spec_heat * dviscos / lconduct;

        // The checks repeat here on the same inputs. By this point the three fits above have
        // already accepted those inputs.
        if (validatevalues)
        {
            CheckLimits(massConcentrationPercent, false, false, true);
            CheckLimits(temperature, false, true, false);
            CheckLimits(pressure, true, false, false);
        }
        return outvalue;
    }
}
