/*
 * Builds an IGlycolEngine for propylene glycol and water from static correlations in pressure,
 * temperature and concentration. Here pressure enters most properties. Concentration comes in two
 * forms: conductivity, density and freezing temperature divide the mass percent by 100 first,
 * while specific heat, enthalpy and viscosity use the percent directly. Specific heat, enthalpy
 * and viscosity are exponentials of their polynomials. The volume-to-mass conversion iterates
 * between this engine's mixture density and a pure-water density, and the Prandtl number combines
 * three of the properties.
 */
using System;
using QUANOTO.Calculations.Domain.Interfaces;
using QUANOTO.Domain.Interfaces;

namespace QUANOTO.Calculations.Domain.Objects.Fluids.Engines
{
    public class EesPropyleneEngine
    {
        /// <summary>
        /// Every delegate forwards all three arguments unchanged; for CalculateMassConcentration
        /// the third argument is a volume percent. Each call returns a new engine and keeps no
        /// state.
        /// </summary>
        public static IGlycolEngine GetEngine()
        {
            IGlycolEngine glyc;
            GlycolEngine ge = new GlycolEngine();
            ge.CalculateSpecificHeat = (P, T, MC) => CalculateSpecificHeatPropyleneGlycol(P, T, MC);
            ge.CalculateEnthalpy = (P, T, MC) => CalculateEnthalpyPropyleneGlycol(P, T, MC);
            ge.CalculateConductivity = (P, T, MC) => CalculateConductivityPropyleneGlycol(P, T, MC);
            ge.CalculateViscosity = (P, T, MC) => CalculateViscosictyPropyleneGlycol(P, T, MC);
            ge.CalculateDensity = (P, T, MC) => CalculateDensityPropyleneGlycol(P, T, MC);
            ge.CalculateFreezingTemperature = (P, T, MC) => CalculateFreezingTemperaturePropyleneGlycol(P, T, MC);
            ge.CalculateMassConcentration = (P, T, MC) => CalculateMassConcentrationPropyleneGlycol(P, T, MC);
            ge.CalculatePrandtl = (P, T, MC) => CalculatePrandtlNumber(P, T, MC);
            ge.EngineType = FluidEngineType.Ees;
            ge.FluidType = FluidType.PropyleneGlycol;
            ge.FluidState = FluidState.Liquid;
            glyc = ge;

            return glyc;
        }

        /// <summary>
        /// Converts a volume percent to a mass percent by fixed-point iteration. The density call
        /// receives the guess times 100, and CalculateDensityPropyleneGlycol divides it by 100
        /// again, so its polynomial sees a fraction. For example, 40 percent by volume starts at
        /// 0.4, and a density ratio (water / mixture) of 0.97 gives 1 - 0.97 * 0.6 = 0.418 for the
        /// next pass. The loop stops once the relative change is at most 0.0001.
        /// </summary>
        public static double CalculateMassConcentrationPropyleneGlycol(double pressure, double temperature, double volumeConcentrationPercent)
        {
            double MC_bar_int = 0;
            double tolerance = 0.0001;
            double volConc_decimal = volumeConcentrationPercent / 100;

            // A zero or negative input returns 0 without calling any density method.
            if (volConc_decimal > 0)
            {

                MC_bar_int = volConc_decimal;
                double MC_bar = 0;
                double error_int = 1;
                do
                {
                    double density_mix = CalculateDensityPropyleneGlycol(pressure, temperature, MC_bar_int * 100);
                    double density_water = CalculateDensity(pressure, temperature);
                    MC_bar = 1 - ((density_water / density_mix) * (1 - volConc_decimal));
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
        /// The polynomial holds the natural log of specific heat, so Math.Exp is applied at the end
        /// and the result is never negative. Concentration enters as a percent here, unlike in
        /// conductivity and density.
        /// </summary>
        static double CalculateSpecificHeatPropyleneGlycol(double Pressure, double temperature, double massConcentrationPercent)//kJ/kgK
        {
            double MC = massConcentrationPercent;
            double[] x = propmat(MC, 3);
            double[] y = propmat(temperature, 3);
            double[] P = propmat(Pressure, 3);

            double Cp = -0.00995250455 - 1.03415222E-06 * P[1] + 1.25861618E-08 * P[2] - 4.52475221E-11 * P[3] - 3.71921862E-05 * y[1] + 7.05503829E-07 * y[2] - 3.75209073E-10 * y[3] - 0.00235456959 * x[1] - 2.77637892E-05 * x[2] - 1.24135833E-07 * x[3] + 2.91874837E-08 * P[1] * y[1] - 1.58396359E-10 * P[1] * y[2] - 8.02838662E-08 * P[1] * x[1] + 1.99413947E-09 * P[1] * x[2] - 2.25156634E-10 * P[2] * y[1] + 1.2193869E-12 * P[2] * y[2] + 6.31898961E-10 * P[2] * x[1] - 1.55322429E-11 * P[2] * x[2] + 1.62661504E-05 * y[1] * x[1] - 5.98575912E-08 * y[1] * x[2] - 3.85080338E-08 * y[2] * x[1] + 4.43239959E-10 * y[2] * x[2];

            Cp = Math.Exp(Cp);

            return Cp;

        }

        /// <summary>
        /// Enthalpy is the exponential of a quadratic in pressure, temperature and percent
        /// concentration, minus 300. Because the exponential is positive, the result always stays
        /// above -300.
        /// </summary>
        static double CalculateEnthalpyPropyleneGlycol(double pressure, double temperature, double massConcentrationPercent)
        {
            double MC = massConcentrationPercent;
            double[] x = propmat(MC, 3);
            double[] y = propmat(temperature, 3);
            double[] P = propmat(pressure, 3);

            double H = 5.59677387 + 0.00037358981 * P[1] - 4.11276853E-08 * P[2] + 0.00332646133 * y[1] - 2.64320962E-06 * y[2] - 0.000791715608 * x[1] + 6.48179312E-06 * x[2] - 6.84388314E-07 * P[1] * y[1] + 2.66569831E-07 * P[1] * x[1] - 5.58529985E-06 * y[1] * x[1];

            H = Math.Exp(H) - 300;

            return H;
        }

        /// <summary>
        /// Conductivity takes concentration as a fraction: 30 percent becomes 0.3 before the power
        /// table is built, so these coefficients apply to inputs from 0 to 1, not 0 to 100.
        /// </summary>
        static double CalculateConductivityPropyleneGlycol(double pressure, double temperature, double massConcentrationPercent)
        {
            double MC = massConcentrationPercent;
            double MC_decimal = massConcentrationPercent / 100;
            double[] x = propmat(MC_decimal, 3);
            double[] y = propmat(temperature, 3);
            double[] P = propmat(pressure, 3);

            double K = 0.303591293 - 3.66202904E-07 * P[1] + 4.4009101E-09 * P[2] - 1.48426655E-11 * P[3] + 0.000718945193 * y[1] - 1.31796315E-06 * y[2] - 2.49298093E-10 * y[3] - 0.219923487 * x[1] + 0.0233196064 * x[2] - 0.0175707807 * x[3] + 9.00267721E-09 * P[1] * y[1] - 5.04445795E-11 * P[1] * y[2] - 1.65891269E-06 * P[1] * x[1] + 4.49893999E-06 * P[1] * x[2] - 6.91742103E-11 * P[2] * y[1] + 3.87627457E-13 * P[2] * y[2] + 1.25542757E-08 * P[2] * x[1] - 3.41680254E-08 * P[2] * x[2] - 0.00211552671 * y[1] * x[1] + 0.00192780953 * y[1] * x[2] + 6.85829125E-06 * y[2] * x[1] - 7.8139981E-06 * y[2] * x[2];

            return K;
        }

        /// <summary>
        /// Viscosity uses the percent concentration and returns the exponential of the polynomial,
        /// so the polynomial holds the natural log of viscosity.
        /// </summary>
        static double CalculateViscosictyPropyleneGlycol(double pressure, double temperature, double massConcentrationPercent)
        {
            double MC = massConcentrationPercent;
            double[] x = propmat(MC, 3);
            double[] y = propmat(temperature, 3);
            double[] P = propmat(pressure, 3);

            double mu = 2.19160576 + 0.000100397064 * P[1] - 1.02573288E-06 * P[2] + 2.44072325E-09 * P[3] - 0.0256978094 * y[1] + 0.000120430389 * y[2] - 2.66675717E-07 * y[3] + 0.0502771017 * x[1] + 0.000315802639 * x[2] - 2.85207157E-06 * x[3] - 1.53997796E-06 * P[1] * y[1] + 8.57992819E-09 * P[1] * y[2] - 6.90262936E-08 * P[1] * x[1] - 3.21373392E-08 * P[1] * x[2] + 1.18495261E-08 * P[2] * y[1] - 6.60075614E-11 * P[2] * y[2] + 3.06821205E-10 * P[2] * x[1] + 2.48527704E-10 * P[2] * x[2] - 0.000398560984 * y[1] * x[1] + 3.93389254E-08 * y[1] * x[2] + 1.09405949E-06 * y[2] * x[1] - 1.75944454E-09 * y[2] * x[2];


            double Viscocity = Math.Exp(mu);
            return Viscocity;
        }

        /// <summary>
        /// Density takes concentration as a fraction, like conductivity. The mass-concentration
        /// iteration depends on this method dividing its percent argument by 100.
        /// </summary>
        static double CalculateDensityPropyleneGlycol(double pressure, double temperature, double massConcentrationPercent)
        {
            double MC = massConcentrationPercent;
            double MC_decimal = massConcentrationPercent / 100;
            double[] x = propmat(MC_decimal, 3);
            double[] y = propmat(temperature, 3);
            double[] P = propmat(pressure, 3);

            double Density = 62.1345984 + 7.83125862E-05 * P[1] - 6.96562541E-07 * P[2] + 9.23145411E-10 * P[3] + 0.0102635547 * y[1] - 0.000124249809 * y[2] + 1.40459678E-07 * y[3] + 8.01558562 * x[1] + 3.81716525 * x[2] - 7.58792387 * x[3] - 5.7961798E-07 * P[1] * y[1] + 3.28709448E-09 * P[1] * y[2] - 0.000340472049 * P[1] * x[1] + 0.000424509247 * P[1] * x[2] + 4.45512009E-09 * P[2] * y[1] - 2.52978282E-11 * P[2] * y[2] + 2.60466638E-06 * P[2] * x[1] - 3.25360866E-06 * P[2] * x[2] - 0.0599066048 * y[1] * x[1] + 0.0211513699 * y[1] * x[2] + 0.000139364997 * y[2] * x[1] - 7.59397071E-05 * y[2] * x[2];

            return Density;
        }

        /// <summary>
        /// Freezing point also uses the fraction. At 30 percent, the concentration terms are
        /// -90.3580025 * 0.3 + 128.32098 * 0.09 - 382.625672 * 0.027, about -25.89. That gives
        /// roughly 9.11 before the small pressure and temperature terms are added.
        /// </summary>
        static double CalculateFreezingTemperaturePropyleneGlycol(double pressure, double temperature, double massConcentrationPercent)
        {
            double MC = massConcentrationPercent;
            double MC_decimal = massConcentrationPercent / 100;
            double[] x = propmat(MC_decimal, 3);
            double[] y = propmat(temperature, 3);
            double[] P = propmat(pressure, 3);

            double FT = 34.9969205 + 5.43131211E-06 * P[1] - 1.14933247E-07 * P[2] + 6.69960357E-10 * P[3] + 2.87911228E-05 * y[1] - 3.51695191E-07 * y[2] + 1.11723832E-09 * y[3] - 90.3580025 * x[1] + 128.32098 * x[2] - 382.625672 * x[3];

            return FT;
        }

        /// <summary>
        /// Pure-water reference density as a cubic in pressure and temperature, with no cross
        /// terms.
        /// </summary>
        static double CalculateDensity(double pressure, double temperature)
        {
            //Calculate Density of Water under the specified conditions
            double[] x = propmat(pressure, 3);
            double[] y = propmat(temperature, 3);
            return 62.2893306 + 0.000183621628 * x[1] + 1.9016912E-07 * x[2] - 9.44859779E-10 * x[3] + 0.00832861294 * y[1] - 0.00012964332 * y[2] + 1.68996863E-07 * y[3];
        }

        /// <summary>
        /// Cp * mu / k from this engine's correlations at one state. Each call receives the
        /// percent, and the callee converts it to a fraction where its correlation needs one.
        /// </summary>
        static double CalculatePrandtlNumber(double pressure, double temperature, double massConcentrationPercent)
        {
            var Cp = CalculateSpecificHeatPropyleneGlycol(pressure, temperature, massConcentrationPercent);
            var K = CalculateConductivityPropyleneGlycol(pressure, temperature, massConcentrationPercent);
            var Mu = CalculateViscosictyPropyleneGlycol(pressure, temperature, massConcentrationPercent);
            var Pr = Cp * Mu / K;

            return Pr;
        }

        /// <summary>
        /// propmat(v, 3) gives [1, v, v^2, v^3]; the correlations do not read index 0.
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
    }
}
