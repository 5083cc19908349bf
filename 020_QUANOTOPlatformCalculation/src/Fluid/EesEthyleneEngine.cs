/*
 * Builds an ethylene glycol and water liquid engine out of static curve fits. GetEngine hands each
 * fit to a LiquidMixtureEngine as a delegate and tags it Ees, EthyleneGlycol_Water and Liquid.
 * Each fit is a polynomial in concentration and temperature, and the enthalpy fit adds pressure.
 * The polynomials are built from power arrays that propmat produces. The Prandtl number is built
 * from the specific heat, viscosity and conductivity fits. The mass concentration routine iterates
 * between the mixture density fit and a separate two-variable density fit until its guess settles.
 * The class keeps no fields, so calls need no order.
 */
using System;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Calculation.Fluid;
using Math = System.Math;

/// <summary>
/// Stateless curve fits for ethylene glycol and water mixtures. The fits take the concentration in
/// percent, and this is noted at each use.
/// </summary>
internal class EesEthyleneEngine
{
    /// <summary>
    /// Every delegate points at a static method, so each engine returned here computes the same
    /// values as any other.
    /// </summary>
    public static ILiquidMixtureEngine GetEngine() => new LiquidMixtureEngine
    {
        CalculateSpecificHeat = CalculateSpecificHeatEthyleneGlycol,
        CalculateEnthalpy = CalculateEnthalpyEthyleneGlycol,
        CalculateConductivity = CalculateConductivityEthyleneGlycol,
        CalculateViscosity = CalculateViscosityEthyleneGlycol,
        CalculateDensity = CalculateDensityEthyleneGlycol,
        CalculateFreezingTemperature = CalculateFreezingTemperatureEthyleneGlycol,
        CalculateMassConcentration = CalculateMassConcentrationEthyleneGlycol,
        CalculatePrandtl = CalculatePrandtlNumber,
        EngineType = FluidEngineType.Ees,
        FluidType = FluidType.EthyleneGlycol_Water,
        FluidState = FluidState.Liquid
    };

    // Fills an array with inputted property [T, T^2, T^3, T^4, ..]
    private static double[] propmat(double property, int nterms)
    {
        // Index k holds property^k, so a request for nterms powers needs nterms + 1 slots,
        // counting the constant term.
        var props = new double[nterms + 1];

        // Slot 0 is the constant 1. The fits still write their constant coefficients as literals
        // and begin reading at index 1.
        props[0] = 1;

        // Each power is the previous one times the property. For example, property 2 with nterms 3
        // gives [1, 2, 4, 8]. A zero property gives [1, 0, 0, ...], and NaN spreads into every
        // slot after 0.
        for (var i = 1; i < nterms + 1; i++) props[i] = props[i - 1] * property;

        return props;
    }

    /// <summary>
    ///     Calculates freezing temperature for ethylene glycol (°F)
    /// </summary>
    /// <param name="pressure">Pressure (psig)</param>
    /// <param name="temperature">Ignored</param>
    /// <param name="massConcentrationPercent">Mass Concentration (percent)</param>
    public static double CalculateFreezingTemperatureEthyleneGlycol(double pressure, double temperature,
        double massConcentrationPercent)
    {
        // Only powers up to 2 are needed, because the freezing fit is a quadratic in concentration
        // alone. Pressure and temperature are accepted for the shared delegate signature but never
        // used.
        var waterMassConcentrationProperties = propmat(massConcentrationPercent, 2);

        // At 30 percent: 28.7226366 - 0.0785431317*30 - 0.0229305548*900 = 28.7226 - 2.3563 -
        // 20.6375 ≈ 5.73 °F. Both terms are negative, so the result falls as the concentration
        // rises.
        return 28.7226366 - 0.0785431317 * waterMassConcentrationProperties[1] -
               0.0229305548 * waterMassConcentrationProperties[2];
    }

    /// <summary>
    ///     Calculates specific heat for ethylene glycol (Btu/(lb*°F)
    /// </summary>
    /// <param name="pressure">Pressure (psig)</param>
    /// <param name="temperature">Temperature (°F)</param>
    /// <param name="massConcentrationPercent">Mass Concentration (percent)</param>
    public static double CalculateSpecificHeatEthyleneGlycol(double pressure, double temperature,
        double massConcentrationPercent)
    {
        // Specific heat depends on concentration and temperature only. Pressure is accepted but
        // not read.
        var waterMassConcentrationProperties = propmat(massConcentrationPercent, 4);
        var temperatureProperties = propmat(temperature, 4);

        // This is a fourth-order polynomial in each variable, plus cross terms that reach the
        // third power of concentration and of temperature. At 0 percent and 0 °F every term except
        // the constant vanishes, so the result is 1.00634425.
        return 1.00634425 - 0.00387975746 * waterMassConcentrationProperties[1] -
               3.3360274e-05 * waterMassConcentrationProperties[2] -
               9.71507377e-08 * waterMassConcentrationProperties[3] + 3.7775854e-09 * waterMassConcentrationProperties[4] -
               0.000304464375 * temperatureProperties[1] + 2.01461063e-06 * temperatureProperties[2] -
               2.95098428e-09 * temperatureProperties[3] + 7.88771726e-14 * temperatureProperties[4] +
               2.89481688e-05 * waterMassConcentrationProperties[1] * temperatureProperties[1] -
               1.06507024e-07 * waterMassConcentrationProperties[1] * temperatureProperties[2] +
               1.05521964e-10 * waterMassConcentrationProperties[1] * temperatureProperties[3] -
               1.8483905e-07 * waterMassConcentrationProperties[2] * temperatureProperties[1] +
               1.15654981e-09 * waterMassConcentrationProperties[2] * temperatureProperties[2] -
               4.01188815e-14 * waterMassConcentrationProperties[2] * temperatureProperties[3] +
               8.1595991e-10 * waterMassConcentrationProperties[3] * temperatureProperties[1] -
               3.24311982e-13 * waterMassConcentrationProperties[3] * temperatureProperties[2] -
               3.02980263e-14 * waterMassConcentrationProperties[3] * temperatureProperties[3];
    }

    /// <summary>
    ///     Calculates enthalpy for ethylene glycol (Btu/lb)
    /// </summary>
    /// <param name="pressure">Pressure (psig)</param>
    /// <param name="temperature">Temperature (°F)</param>
    /// <param name="massConcentrationPercent">Mass Concentration (percent)</param>
    public static double CalculateEnthalpyEthyleneGlycol(double pressure, double temperature,
        double massConcentrationPercent)
    {
        // Enthalpy is the only fit in this class that uses pressure, so it builds three power
        // arrays.
        var waterMassConcentrationProperties = propmat(massConcentrationPercent, 4);
        var temperatureProperties = propmat(temperature, 4);
        var pressureProperties = propmat(pressure, 4);

        // The pressure terms are mixed only with concentration or only with temperature; no term
        // multiplies all three variables. With pressure, concentration and temperature all at
        // zero, the result is the constant -31.3405446 Btu/lb.
        return -31.3405446 + 0.108772616 * pressureProperties[1] + 2.51958971e-14 * pressureProperties[2] -
               1.5539863e-16 * pressureProperties[3] - 1.00767255e-20 * pressureProperties[4] -
               0.586873734 * waterMassConcentrationProperties[1] + 0.00930742287 * waterMassConcentrationProperties[2] -
               2.56101098e-05 * waterMassConcentrationProperties[3] -
               3.70872437e-08 * waterMassConcentrationProperties[4] + 0.996167108 * temperatureProperties[1] -
               6.86880371e-05 * temperatureProperties[2] + 3.32521019e-07 * temperatureProperties[3] -
               2.69640676e-10 * temperatureProperties[4] -
               0.000113840417 * pressureProperties[1] * waterMassConcentrationProperties[1] -
               6.56185305e-07 * pressureProperties[1] * waterMassConcentrationProperties[2] +
               7.34731924e-09 * pressureProperties[1] * waterMassConcentrationProperties[3] +
               2.18281385e-05 * pressureProperties[1] * temperatureProperties[1] -
               1.20984261e-08 * pressureProperties[1] * temperatureProperties[2] +
               2.71817546e-10 * pressureProperties[1] * temperatureProperties[3] -
               3.55172921e-15 * pressureProperties[2] * waterMassConcentrationProperties[1] +
               1.29414948e-16 * pressureProperties[2] * waterMassConcentrationProperties[2] -
               1.40238154e-18 * pressureProperties[2] * waterMassConcentrationProperties[3] +
               1.17236568e-16 * pressureProperties[2] * temperatureProperties[1] -
               1.35023261e-18 * pressureProperties[2] * temperatureProperties[2] +
               4.13812268e-21 * pressureProperties[2] * temperatureProperties[3] +
               2.20598109e-17 * pressureProperties[3] * waterMassConcentrationProperties[1] -
               8.03611316e-19 * pressureProperties[3] * waterMassConcentrationProperties[2] +
               8.70684133e-21 * pressureProperties[3] * waterMassConcentrationProperties[3] -
               7.24211438e-19 * pressureProperties[3] * temperatureProperties[1] +
               8.33781801e-21 * pressureProperties[3] * temperatureProperties[2] -
               2.55466254e-23 * pressureProperties[3] * temperatureProperties[3] -
               0.00282288047 * waterMassConcentrationProperties[1] * temperatureProperties[1] +
               7.28551467e-06 * waterMassConcentrationProperties[1] * temperatureProperties[2] -
               9.69083581e-09 * waterMassConcentrationProperties[1] * temperatureProperties[3] -
               7.36507936e-05 * waterMassConcentrationProperties[2] * temperatureProperties[1] +
               9.7448727e-08 * waterMassConcentrationProperties[2] * temperatureProperties[2] -
               1.15072193e-10 * waterMassConcentrationProperties[2] * temperatureProperties[3] +
               5.54397601e-07 * waterMassConcentrationProperties[3] * temperatureProperties[1] -
               1.11178922e-09 * waterMassConcentrationProperties[3] * temperatureProperties[2] +
               1.8184223e-12 * waterMassConcentrationProperties[3] * temperatureProperties[3];
    }

    /// <summary>
    ///     Calculates conductivity for ethylene glycol (Btu/(h*ft*°F)
    /// </summary>
    /// <param name="pressure">Pressure (psig)</param>
    /// <param name="temperature">Temperature (°F)</param>
    /// <param name="massConcentrationPercent">Mass Concentration (percent)</param>
    public static double CalculateConductivityEthyleneGlycol(double pressure, double temperature,
        double massConcentrationPercent)
    {
        // Like specific heat, enthalpy and density, this fit raises the concentration in percent
        // to powers, so 30 percent enters as 30. Dividing by 100 would change every concentration
        // term by factors of 100.
        var waterMassConcentrationProperties = propmat(massConcentrationPercent, 4);
        // Temperature is raised to the same fourth order as concentration. Cross terms stop at the
        // third power of each.
        var temperatureProperties = propmat(temperature, 4);

        return 0.302000532 - 0.00156190108 * waterMassConcentrationProperties[1] -
               1.45476912e-05 * waterMassConcentrationProperties[2] +
               2.22904105e-07 * waterMassConcentrationProperties[3] -
               6.22150512e-10 * waterMassConcentrationProperties[4] + 0.000764345684 * temperatureProperties[1] -
               1.62448754e-06 * temperatureProperties[2] + 1.70438961e-10 * temperatureProperties[3] -
               3.92301833e-16 * temperatureProperties[4] -
               2.25769939e-05 * waterMassConcentrationProperties[1] * temperatureProperties[1] +
               7.99140496e-08 * waterMassConcentrationProperties[1] * temperatureProperties[2] -
               1.01818622e-11 * waterMassConcentrationProperties[1] * temperatureProperties[3] +
               3.136422e-07 * waterMassConcentrationProperties[2] * temperatureProperties[1] -
               1.15775567e-09 * waterMassConcentrationProperties[2] * temperatureProperties[2] -
               3.1361248e-13 * waterMassConcentrationProperties[2] * temperatureProperties[3] -
               1.82338248e-09 * waterMassConcentrationProperties[3] * temperatureProperties[1] +
               4.93261389e-12 * waterMassConcentrationProperties[3] * temperatureProperties[2] +
               5.77487636e-15 * waterMassConcentrationProperties[3] * temperatureProperties[3];
    }

    /// <summary>
    ///     Calculates density for ethylene glycol (lbm/ft^3)
    /// </summary>
    /// <param name="pressure">Pressure (psig)</param>
    /// <param name="temperature">Temperature (°F)</param>
    /// <param name="massConcentrationPercent">Mass Concentration (percent)</param>
    public static double CalculateDensityEthyleneGlycol(double pressure, double temperature,
        double massConcentrationPercent)
    {
        // Concentration enters in percent here, as in the conductivity and viscosity fits.
        var waterMassConcentrationProperties = propmat(massConcentrationPercent, 4);
        // The mass concentration routine calls this fit repeatedly with its current guess scaled
        // to percent.
        var temperatureProperties = propmat(temperature, 4);

        return 62.1234616 + 0.113678686 * waterMassConcentrationProperties[1] -
               0.000160714241 * waterMassConcentrationProperties[2] +
               7.52268464e-06 * waterMassConcentrationProperties[3] -
               1.33420373e-07 * waterMassConcentrationProperties[4] + 0.00962274661 * temperatureProperties[1] -
               0.000123158631 * temperatureProperties[2] + 1.38283529e-07 * temperatureProperties[3] +
               4.5849428e-13 * temperatureProperties[4] -
               0.000641617582 * waterMassConcentrationProperties[1] * temperatureProperties[1] +
               3.63480362e-06 * waterMassConcentrationProperties[1] * temperatureProperties[2] -
               8.44615999e-09 * waterMassConcentrationProperties[1] * temperatureProperties[3] +
               4.04903682e-06 * waterMassConcentrationProperties[2] * temperatureProperties[1] -
               7.29373846e-08 * waterMassConcentrationProperties[2] * temperatureProperties[2] +
               2.41190685e-10 * waterMassConcentrationProperties[2] * temperatureProperties[3] +
               5.74218357e-09 * waterMassConcentrationProperties[3] * temperatureProperties[1] +
               5.3090036e-10 * waterMassConcentrationProperties[3] * temperatureProperties[2] -
               1.98073339e-12 * waterMassConcentrationProperties[3] * temperatureProperties[3];
    }

    /// <summary>
    ///     Calculates viscosity for ethylene glycol (lb/(ft*h))
    /// </summary>
    /// <param name="pressure">Pressure (psig)</param>
    /// <param name="temperature">Temperature (°F)</param>
    /// <param name="massConcentrationPercent">Mass Concentration (percent)</param>
    public static double CalculateViscosityEthyleneGlycol(double pressure, double temperature,
        double massConcentrationPercent)
    {
        // Concentration is passed in percent. The whole polynomial is
        // exponentiated, so the viscosity stays positive, and small coefficient errors become
        // relative errors in the result.
        var waterMassConcentrationProperties = propmat(massConcentrationPercent, 4);
        // Pressure is not an input to this fit.
        var temperatureProperties = propmat(temperature, 4);

        // With concentration and temperature at zero, the result is e^2.10045964 ≈ 8.17 lb/(ft*h).
        return Math.Exp(2.10045964 + 0.0315813981 * waterMassConcentrationProperties[1] +
                        0.000147032093 * waterMassConcentrationProperties[2] -
                        3.58092625e-06 * waterMassConcentrationProperties[3] +
                        4.06243737e-08 * waterMassConcentrationProperties[4] -
                        0.0232086588 * temperatureProperties[1] + 8.57117479e-05 * temperatureProperties[2] -
                        1.53422832e-07 * temperatureProperties[3] - 9.4551847e-14 * temperatureProperties[4] -
                        7.58351821e-05 * waterMassConcentrationProperties[1] * temperatureProperties[1] -
                        7.30254888e-07 * waterMassConcentrationProperties[1] * temperatureProperties[2] +
                        4.39551303e-09 * waterMassConcentrationProperties[1] * temperatureProperties[3] -
                        1.14815092e-06 * waterMassConcentrationProperties[2] * temperatureProperties[1] +
                        2.59266618e-08 * waterMassConcentrationProperties[2] * temperatureProperties[2] -
                        1.23320772e-10 * waterMassConcentrationProperties[2] * temperatureProperties[3] -
                        1.56146057e-08 * waterMassConcentrationProperties[3] * temperatureProperties[1] +
                        7.68885195e-11 * waterMassConcentrationProperties[3] * temperatureProperties[2] +
                        1.29784192e-13 * waterMassConcentrationProperties[3] * temperatureProperties[3]);
    }

    /// <summary>
    ///     Calculates mass concentration for ethylene glycol based on volume concentration (percent)
    /// </summary>
    /// <param name="pressure">Pressure (psig)</param>
    /// <param name="temperature">Temperature (°F)</param>
    /// <param name="volumeConcentrationPercent">Volume Concentration (percent)</param>
    /// <returns>Associated mass concentration (percent)</returns>
    public static double CalculateMassConcentrationEthyleneGlycol(double pressure, double temperature,
        double volumeConcentrationPercent)
    {
        // The volume concentration arrives in percent and is turned into a fraction for the
        // iteration. For example, 30 becomes 0.3.
        var initConcentration = volumeConcentrationPercent / 100;
        // The loop stops once a new estimate differs from the last one by no more than 0.01
        // percent of the new estimate.
        const double massConcentrationTolerance = 0.0001;
        double densityEstimate;

        // Initial guess for mass concentration
        if (initConcentration > 0)
        {
            // The volume fraction itself is the first guess for the mass fraction.
            densityEstimate = initConcentration;
            double guessError;

            // This is a fixed-point iteration with no count limit. It exits only when the relative
            // change reaches the tolerance.
            do
            {
                // Calculate new concentration based on guess
                var waterDensity = CalculateDensityEthyleneGlycol(pressure, temperature, densityEstimate * 100);

                // This density comes from the pressure and temperature fit below and ignores the
                // concentration, so it stays the same on every pass.
                var glycolDensity = CalculateDensity(pressure, temperature);
                // Each pass applies new = 1 - (reference density / mixture density at the guess) *
                // (1 - volume fraction). Example at 0 psig and 0 °F with 30 percent by volume: the
                // mixture fit at 30 percent gives about 65.484, and the reference gives 62.289.
                // That yields 1 - 0.95121*0.7 ≈ 0.3342. The relative change is (0.3342 -
                // 0.3)/0.3342 ≈ 0.10, so the loop runs again.
                var estimatedConcentration =
                    1 - (glycolDensity / waterDensity) * (1 - initConcentration);

                // Compare the error
                guessError = Math.Abs(estimatedConcentration - densityEstimate) / estimatedConcentration;

                // Overwrite the previous guess with the new one
                densityEstimate = estimatedConcentration;
            } while (guessError > massConcentrationTolerance);
        }
        else
        {
            // A zero or negative volume concentration skips the iteration and gives 0 percent by
            // mass.
            densityEstimate = 0.0;
        }

        // The converged fraction goes back to percent, matching the unit of the input.
        return densityEstimate * 100;
    }

    /// <summary>
    ///     Calculates density for ethylene glycol (lbm/ft^3) at 25% ethylene glycol mixes
    /// </summary>
    /// <param name="pressure">Pressure (psig)</param>
    /// <param name="temperature">Temperature (°F)</param>
    public static double CalculateDensity(double pressure, double temperature)
    {
        // Third-order powers are enough for this fit, which depends on pressure and temperature
        // only and has no concentration term.
        var pressureProperties = propmat(pressure, 3);
        var temperatureProperties = propmat(temperature, 3);

        // At 0 psig and 0 °F, this gives 62.2893306 lbm/ft^3.
        return 62.2893306 + 0.000183621628 * pressureProperties[1] + 0.00000019016912 * pressureProperties[2] -
               0.000000000944859779 * pressureProperties[3] + 0.00832861294 * temperatureProperties[1] -
               0.000129643320 * temperatureProperties[2] + 0.000000168996863 * temperatureProperties[3];
    }

    /// <summary>
    ///     Calculates the prandtl number for ethylene glycol
    /// </summary>
    /// <param name="pressure">Pressure (psig)</param>
    /// <param name="temperature">Temperature (°F)</param>
    /// <param name="massConcentrationPercent">Mass Concentration (percent)</param>
    private static double CalculatePrandtlNumber(double pressure, double temperature, double massConcentrationPercent)
    {
        //specific Heat
        var spec_heat =
            CalculateSpecificHeatEthyleneGlycol(pressure, temperature, massConcentrationPercent);
        //conductivity
        var lconduct =
            CalculateConductivityEthyleneGlycol(pressure, temperature, massConcentrationPercent);
        //viscosity
        var dviscos = CalculateViscosityEthyleneGlycol(pressure, temperature, massConcentrationPercent);

        // With the units in the summaries, Btu/(lb*°F) times lb/(ft*h) divided by Btu/(h*ft*°F),
        // the units cancel and the result has no dimension. A conductivity of zero would give an
        // infinite or NaN result.
        return spec_heat * dviscos / lconduct;
    }
}
