/*
 * Builds an IGlycolEngine for ethylene glycol and water by filling a GlycolEngine's delegate slots
 * with static correlations of pressure, temperature and concentration. Each property is a
 * polynomial read from power tables made by propmat, so x[n] is concentration to the nth power and
 * y[n] is temperature to the nth power. The mass-concentration solver turns a volume percent into
 * a mass percent by iterating between the mixture density polynomial and the pure-water density
 * polynomial. The Prandtl method combines specific heat, viscosity and conductivity. No state is
 * kept between calls, so the methods can be called in any order.
 */
using System;
using QUANOTO.Calculations.Domain.Interfaces;
using QUANOTO.Domain.Interfaces;
using QUANOTO.Utility.Objects;

namespace QUANOTO.Calculations.Domain.Objects.Fluids.Engines
{
    public class EesEthyleneEngine
    {
        /// <summary>
        /// Each static method is wrapped in a lambda with the shared (P, T, MC) signature, and
        /// every argument is forwarded unchanged. Six of the eight methods do not use P. For
        /// CalculateMassConcentration the third argument is a volume percent, not a mass percent.
        /// </summary>
        public static IGlycolEngine GetEngine()
        {
            IGlycolEngine glyc;
 
            GlycolEngine ge = new GlycolEngine();


            ge.CalculateSpecificHeat = (P, T, MC) => CalculateSpecificHeatEthyleneGlycol(P, T, MC);
            ge.CalculateEnthalpy = (P, T, MC) => CalculateEnthalpyEthyleneGlycol(P, T, MC);
            ge.CalculateConductivity = (P, T, MC) => CalculateConductivityEthyleneGlycol(P, T, MC);
            ge.CalculateViscosity = (P, T, MC) => CalculateViscosityEthyleneGlycol(P, T, MC);
            ge.CalculateDensity = (P, T, MC) => CalculateDensityEthyleneGlycol(P, T, MC);
            ge.CalculateFreezingTemperature = (P, T, MC) => CalculateFreezingTemperatureEthyleneGlycol(P, T, MC);
            ge.CalculateMassConcentration = (P, T, MC) => CalculateMassConcentrationEthyleneGlycol(P, T, MC);
            ge.CalculatePrandtl = (P, T, MC) => CalculatePrandtlNumber(P, T, MC);


            // These tags are plain data on the returned engine, and none of the delegates read
            // them.
            ge.EngineType = FluidEngineType.Ees;
            // The fluid type is set to EthyleneGlycol, so code that picks an engine by FluidType
            // sees this one tagged that way.
            ge.FluidType = FluidType.EthyleneGlycol;
            ge.FluidState = FluidState.Liquid;
            glyc = ge;

            return glyc;
        }

        /// <summary>
        /// Returns [1, v, v^2, ..., v^nterms] by repeated multiplication, so the array has nterms +
        /// 1 entries; for example, propmat(3, 2) gives [1, 3, 9]. The correlations write their
        /// constant terms separately and never read index 0. nterms must be at least 0, or building
        /// the array or writing x[0] throws.
        /// </summary>
        static double[] propmat(double property, int nterms)
        { //creates a matrix for the power's of a property, raised by the nth power
          //ex) property^2
            int i;
            double[] x = new double[nterms + 1];
            x[0] = 1;
            for (i = 1; i < (nterms + 1); i++)
            { // fill out matrix

                x[i] = x[i - 1] * property;
            }
            return x;
        }

        /// <summary>
        /// Freezing point depends only on concentration, as a quadratic in the mass percent;
        /// pressure and temperature are ignored. For 10 percent it gives 28.7226366 - 0.785431317 -
        /// 2.29305548, about 25.64, and it keeps falling as concentration rises above zero.
        /// </summary>
        public static double CalculateFreezingTemperatureEthyleneGlycol(double pressure, double temperature, double massConcentrationPercent)
        {
            double MC = massConcentrationPercent;
            double[] x = propmat(MC, 2);
            return 28.7226366 - 0.0785431317 * x[1] - 0.0229305548 * x[2];
        }
		
		/// <summary>
		/// Fourth-order terms in concentration and temperature, plus cross terms up to x^3 times
		/// y^3. Pressure is not used.
		/// </summary>
		public static double CalculateSpecificHeatEthyleneGlycol(double pressure, double temperature, double massConcentrationPercent)
        {
            double MC = massConcentrationPercent;
            //Units are kJ/kgK
            double[] x = propmat(MC, 4);
            double[] y = propmat(temperature, 4);
           
            return 1.00634425 - 0.00387975746 * x[1] - 3.3360274E-05 * x[2] - 9.71507377E-08 * x[3] + 3.7775854E-09 * x[4] + -0.000304464375 * y[1] + 2.01461063E-06 * y[2] - 2.95098428E-09 * y[3] + 7.88771726E-14 * y[4] + 2.89481688E-05 * x[1] * y[1] - 1.06507024E-07 * x[1] * y[2] + 1.05521964E-10 * x[1] * y[3] - 1.8483905E-07 * x[2] * y[1] + 1.15654981E-09 * x[2] * y[2] - 4.01188815E-14 * x[2] * y[3] + 8.1595991E-10 * x[3] * y[1] - 3.24311982E-13 * x[3] * y[2] - 3.02980263E-14 * x[3] * y[3];
        }
        /// <summary>
        /// Enthalpy is the only ethylene property here that uses pressure. Power tables for all
        /// three inputs feed pressure-concentration, pressure-temperature and
        /// concentration-temperature cross terms, but no term mixes all three.
        /// </summary>
        public static double CalculateEnthalpyEthyleneGlycol(double pressure, double temperature, double massConcentrationPercent)
        {
            double MC = massConcentrationPercent;
          
            double[] x = propmat(massConcentrationPercent, 4);
            double[] y = propmat(temperature, 4);
            double[] P = propmat(pressure, 4);

           return(-31.3405446 + 0.108772616 * P[1] + 2.51958971E-14 * P[2] - 1.5539863E-16 * P[3] - 1.00767255E-20 * P[4] - 0.586873734 * x[1] + 0.00930742287 * x[2] - 2.56101098E-05 * x[3] - 3.70872437E-08 * x[4] + 0.996167108 * y[1] - 6.86880371E-05 * y[2] + 3.32521019E-07 * y[3] - 2.69640676E-10 * y[4] - 0.000113840417 * P[1] * x[1] - 6.56185305E-07 * P[1] * x[2] + 7.34731924E-09 * P[1] * x[3] + 2.18281385E-05 * P[1] * y[1] - 1.20984261E-08 * P[1] * y[2] + 2.71817546E-10 * P[1] * y[3] - 3.55172921E-15 * P[2] * x[1] + 1.29414948E-16 * P[2] * x[2] - 1.40238154E-18 * P[2] * x[3] + 1.17236568E-16 * P[2] * y[1] - 1.35023261E-18 * P[2] * y[2] + 4.13812268E-21 * P[2] * y[3] + 2.20598109E-17 * P[3] * x[1] - 8.03611316E-19 * P[3] * x[2] + 8.70684133E-21 * P[3] * x[3] - 7.24211438E-19 * P[3] * y[1] + 8.33781801E-21 * P[3] * y[2] - 2.55466254E-23 * P[3] * y[3] - 0.00282288047 * x[1] * y[1] + 7.28551467E-06 * x[1] * y[2] - 9.69083581E-09 * x[1] * y[3] - 7.36507936E-05 * x[2] * y[1] + 9.7448727E-08 * x[2] * y[2] - 1.15072193E-10 * x[2] * y[3] + 5.54397601E-07 * x[3] * y[1] - 1.11178922E-09 * x[3] * y[2] + 1.8184223E-12 * x[3] * y[3]);
        }
        public static double CalculateConductivityEthyleneGlycol(double pressure, double temperature, double massConcentrationPercent)
        {
            double MC = massConcentrationPercent;
            // Conductivity and viscosity take concentration as the percent value, like density
            // and specific heat.

            double[] x = propmat(MC, 4);
            double[] y = propmat(temperature, 4);

            // Nothing limits the inputs, so any concentration or temperature is evaluated by the
            // same polynomial.
            return (0.302000532 - 0.00156190108 * x[1] - 1.45476912E-05 * x[2] + 2.22904105E-07 * x[3] - 6.22150512E-10 * x[4] + 0.000764345684 * y[1] - 1.62448754E-06 * y[2] + 1.70438961E-10 * y[3] - 3.92301833E-16 * y[4] - 2.25769939E-05 * x[1] * y[1] + 7.99140496E-08 * x[1] * y[2] - 1.01818622E-11 * x[1] * y[3] + 3.136422E-07 * x[2] * y[1] - 1.15775567E-09 * x[2] * y[2] - 3.1361248E-13 * x[2] * y[3] - 1.82338248E-09 * x[3] * y[1] + 4.93261389E-12 * x[3] * y[2] + 5.77487636E-15 * x[3] * y[3]);
        }
        public static double CalculateDensityEthyleneGlycol(double pressure, double temperature, double massConcentrationPercent)
        {
            double MC = massConcentrationPercent;
            double[] x = propmat(MC, 4);
            double[] y = propmat(temperature, 4);
            // CalculateMassConcentrationEthyleneGlycol calls this with its trial mass fraction
            // times 100, so this method must keep taking a percent.
            return (62.1234616 + 0.113678686 * x[1] - 0.000160714241 * x[2] + 7.52268464E-06 * x[3] - 1.33420373E-07 * x[4] + 0.00962274661 * y[1] - 0.000123158631 * y[2] + 1.38283529E-07 * y[3] + 4.5849428E-13 * y[4] - 0.000641617582 * x[1] * y[1] + 3.63480362E-06 * x[1] * y[2] - 8.44615999E-09 * x[1] * y[3] + 4.04903682E-06 * x[2] * y[1] - 7.29373846E-08 * x[2] * y[2] + 2.41190685E-10 * x[2] * y[3] + 5.74218357E-09 * x[3] * y[1] + 5.3090036E-10 * x[3] * y[2] - 1.98073339E-12 * x[3] * y[3]);
        }
        public static double CalculateViscosityEthyleneGlycol(double pressure, double temperature, double massConcentrationPercent)
        {
            double MC = massConcentrationPercent;

            double[] x = propmat(MC, 4);
            double[] y = propmat(temperature, 4);

            // The polynomial gives the natural log of viscosity, and Math.Exp turns it back, so
            // the result is never negative.
            return Math.Exp(2.10045964 + 0.0315813981 * x[1] + 0.000147032093 * x[2] - 3.58092625E-06 * x[3] + 4.06243737E-08 * x[4] - 0.0232086588 * y[1] + 8.57117479E-05 * y[2] - 1.53422832E-07 * y[3] - 9.4551847E-14 * y[4] - 7.58351821E-05 * x[1] * y[1] - 7.30254888E-07 * x[1] * y[2] + 4.39551303E-09 * x[1] * y[3] - 1.14815092E-06 * x[2] * y[1] + 2.59266618E-08 * x[2] * y[2] - 1.23320772E-10 * x[2] * y[3] - 1.56146057E-08 * x[3] * y[1] + 7.68885195E-11 * x[3] * y[2] + 1.29784192E-13 * x[3] * y[3]);
        }

        /// <summary>
        /// Converts a volume percent to a mass percent by fixed-point iteration. It starts with
        /// mass fraction equal to volume fraction. Each pass evaluates the mixture density at the
        /// current guess and the water density, then sets MC_bar = 1 - (water density / mixture
        /// density) * (1 - volume fraction). For 30 percent by volume and a density ratio of 0.96,
        /// the next guess is 1 - 0.96 * 0.7 = 0.328. There is no iteration cap; the loop ends only
        /// when the relative change is at most 0.0001.
        /// </summary>
        public static double CalculateMassConcentrationEthyleneGlycol(double pressure, double temperature, double volumeConcentrationPercent)
        {

            double volConc_decimal = volumeConcentrationPercent / 100;
            double MC_bar_int = 0;
            double tolerance = 0.0001;


            // A zero or negative volume percent skips the loop and returns 0.
            if (volConc_decimal > 0)
            {

                MC_bar_int = volConc_decimal;
                double MC_bar = 0;
                double error_int = 1;
                do
                {
                    double density_mix = CalculateDensityEthyleneGlycol(pressure, temperature, MC_bar_int * 100);
                    double density_water = CalculateDensity(pressure, temperature);
                    MC_bar = 1 - ((density_water / density_mix) * (1 - volConc_decimal));
                    // The relative change is measured against the new guess before the guess is
                    // replaced, so each pass compares two consecutive iterates.
                    error_int = Math.Abs(MC_bar - MC_bar_int) / MC_bar;
                    MC_bar_int = MC_bar;
                } while (error_int > tolerance);

            }
            else
            {
                MC_bar_int = 0;
            }

            return MC_bar_int * 100;

        }

        /// <summary>
        /// Pure-water density as a cubic in pressure and temperature with no cross terms. It serves
        /// as the reference density in the mass-concentration iteration.
        /// </summary>
        public static double CalculateDensity(double pressure, double temperature)
        {
            double[] x = propmat(pressure, 3);
            double[] y = propmat(temperature, 3);

            return (62.2893306 + 0.000183621628 * x[1] + 1.9016912E-07 * x[2] - 9.44859779E-10 * x[3] + 0.00832861294 * y[1] - 0.00012964332 * y[2] + 1.68996863E-07 * y[3]);
        }

        /// <summary>
        /// Prandtl number as Cp * mu / k from the three ethylene correlations at the same state. No
        /// unit conversion is applied, so the result carries whatever units those correlations
        /// return.
        /// </summary>
        static double CalculatePrandtlNumber(double pressure, double temperature, double massConcentrationPercent)
        {
            var Cp = CalculateSpecificHeatEthyleneGlycol(pressure, temperature, massConcentrationPercent);
            var K = CalculateConductivityEthyleneGlycol(pressure, temperature, massConcentrationPercent);
            var Mu = CalculateViscosityEthyleneGlycol(pressure, temperature, massConcentrationPercent);
            var Pr = Cp * Mu / K;

            return Pr;
        }
    }
}
