/*
 * Evaluates fitted correlations for propylene glycol–water mixture properties (specific heat,
 * enthalpy, conductivity, viscosity, density, freezing temperature and Prandtl number) from
 * pressure, temperature and glycol concentration. GetEngine exposes them as delegates on a
 * LiquidMixtureEngine. Every correlation expands its inputs into power series with propmat and
 * sums fixed coefficients times powers and cross products. Some correlations take the
 * concentration as a percent and others divide it by 100 first, so callers always pass a percent.
 * The mass-concentration conversion iterates over the mixture density correlation and a
 * concentration-free density correlation until its estimate settles.
 */
using QUANOTO.Platform.Domain.Enum;
using System;

namespace QUANOTO.Platform.Calculation.Fluid
{
    using Math = System.Math;
    internal class EesPropyleneEngine
    {
        /// <summary>
        /// Each call builds a new LiquidMixtureEngine whose delegates point at the static methods
        /// below, so engines share no state.
        /// </summary>
        public static ILiquidMixtureEngine GetEngine()
        {
            return new LiquidMixtureEngine
            {
                CalculateSpecificHeat = CalculateSpecificHeatPropyleneGlycol,
                CalculateEnthalpy = CalculateEnthalpyPropyleneGlycol,
                CalculateConductivity = CalculateConductivityPropyleneGlycol,
                CalculateViscosity = CalculateViscosictyPropyleneGlycol,
                CalculateDensity = CalculateDensityPropyleneGlycol,
                CalculateFreezingTemperature = CalculateFreezingTemperaturePropyleneGlycol,
                CalculateMassConcentration = CalculateMassConcentrationPropyleneGlycol,
                CalculatePrandtl = CalculatePrandtlNumber,

                EngineType = FluidEngineType.Ees,
                FluidType = FluidType.PropyleneGlycol_Water,
                FluidState = FluidState.Liquid,
            };
        }

        /// <summary>
        /// Converts a volume concentration percent to a mass concentration percent by fixed-point
        /// iteration. Each pass evaluates the mixture density at the current mass estimate, then
        /// recomputes the estimate from the ratio of the concentration-free density to that mixture
        /// density. The loop stops once the relative change between passes is at or below 0.0001.
        /// </summary>
        public static double CalculateMassConcentrationPropyleneGlycol(double pressure, double temperature, double volumeConcentrationPercent)
        {
            double massConcenration;
            double margin = .0001;
            // The working fraction goes in and out as a percent; for example, 30 becomes 0.3 here,
            // and the result is multiplied by 100 again before return.
            double tempConc = volumeConcentrationPercent / 100;
            // A zero or negative volume concentration skips the loop and returns 0, which also
            // avoids dividing by a zero estimate in the convergence test.
            if (tempConc > 0)
            {
                // The first guess for the mass fraction is the volume fraction itself; tempConc
                // keeps the volume fraction for every pass.
                tempConc = massConcenration = tempConc;
                double calcConc;
                double diff;
                do
                {
                    // The density correlation divides its concentration argument by 100, so the
                    // fraction is scaled back to a percent here.
                    double propyleneDensity = CalculateDensityPropyleneGlycol(pressure, temperature, massConcenration * 100);
                    double waterDensity = CalculateDensity(pressure, temperature);
                    // For example, with a volume fraction of 0.3 and a density ratio of 0.97, the
                    // new estimate is 1 - 0.97 * 0.7 = 0.321.
                    calcConc = 1 - waterDensity / propyleneDensity * (1 - tempConc);
                    // The change is relative to the new estimate. Continuing the example, |0.321 -
                    // 0.3| / 0.321 ≈ 0.065, which is above the margin, so another pass runs.
                    diff = Math.Abs(calcConc - massConcenration) / calcConc;
                    massConcenration = calcConc;
                } while (diff > margin);
            }
            else
                massConcenration = 0;
            return massConcenration * 100;
        }

        /// <summary>
        /// Uses the concentration percent directly, not a fraction, and returns the exponential of
        /// a cubic polynomial with pressure–temperature, pressure–concentration and
        /// temperature–concentration cross terms.
        /// </summary>
        private static double CalculateSpecificHeatPropyleneGlycol(double Pressure, double temperature, double massConcentrationPercent)
        {
            double[] m = propmat(massConcentrationPercent, 3);
            double[] t = propmat(temperature, 3);
            double[] p = propmat(Pressure, 3);
            
                return System.Math.Exp(-9.952504550e-3 - 1.034152220e-6 * p[1] + 1.258616180e-8 * p[2] - 4.524752210e-11 * p[3] - 3.719218620e-5 * t[1] + 7.055038290e-7 * t[2] - 3.752090730e-10 * t[3] - 2.354569590e-3 * m[1] - 2.776378920e-5 * m[2] - 1.241358330e-7 * m[3] + 2.918748370e-8 * p[1] * t[1] - 1.583963590e-10 * p[1] * t[2] - 8.028386620e-8 * p[1] * m[1] + 1.994139470e-9 * p[1] * m[2] - 2.251566340e-10 * p[2] * t[1] + 1.219386900e-12 * p[2] * t[2] + 6.318989610e-10 * p[2] * m[1] - 1.553224290e-11 * p[2] * m[2] + 1.626615040e-5 * t[1] * m[1] - 5.985759120e-8 * t[1] * m[2] - 3.850803380e-8 * t[2] * m[1] + 4.432399590e-10 * t[2] * m[2]);
        }

        /// <summary>
        /// Takes the exponential of a polynomial that stops at second order, then subtracts 300
        /// from the result. The concentration is used as a percent.
        /// </summary>
        private static double CalculateEnthalpyPropyleneGlycol(double pressure, double temperature, double massConcentrationPercent)
        {
            double[] m = propmat(massConcentrationPercent, 3);
            double[] t = propmat(temperature, 3);
            double[] p = propmat(pressure, 3);

            return System.Math.Exp(5.596773870 + 3.735898100e-4 * p[1] - 4.112768530e-8 * p[2] + 3.326461330e-3 * t[1] - 2.643209620e-6 * t[2] - 7.917156080e-4 * m[1] + 6.481793120e-6 * m[2] - 6.843883140e-7 * p[1] * t[1] + 2.665698310e-7 * p[1] * m[1] - 5.585299850e-6 * t[1] * m[1]) - 300;
        }

        /// <summary>
        /// Divides the concentration by 100 before expanding it, so m[1] here is a fraction, such
        /// as 0.3 for 30 percent.
        /// </summary>
        private static double CalculateConductivityPropyleneGlycol(double pressure, double temperature, double massConcentrationPercent)
        {
            double[] m = propmat(massConcentrationPercent / 100, 3);
            double[] t = propmat(temperature, 3);
            double[] p = propmat(pressure, 3);

            return 3.035912930e-1 - 3.662029040e-7 * p[1] + 4.400910100e-9 * p[2] - 1.484266550e-11 * p[3] + 7.189451930e-4 * t[1] - 1.317963150e-6 * t[2] - 2.492980930e-10 * t[3] - 2.199234870e-1 * m[1] + 2.331960640e-2 * m[2] - 1.757078070e-2 * m[3] + 9.002677210e-9 * p[1] * t[1] - 5.044457950e-11 * p[1] * t[2] - 1.658912690e-6 * p[1] * m[1] + 4.498939990e-6 * p[1] * m[2] - 6.917421030e-11 * p[2] * t[1] + 3.876274570e-13 * p[2] * t[2] + 1.255427570e-8 * p[2] * m[1] - 3.416802540e-8 * p[2] * m[2] - 2.115526710e-3 * t[1] * m[1] + 1.927809530e-3 * t[1] * m[2] + 6.858291250e-6 * t[2] * m[1] - 7.813998100e-6 * t[2] * m[2];
        }

        private static double CalculateViscosictyPropyleneGlycol(double pressure, double temperature, double massConcentrationPercent)
        {
            double[] m = propmat(massConcentrationPercent, 3);
            double[] t = propmat(temperature, 3);
            double[] p = propmat(pressure, 3);

            return System.Math.Exp(2.191605760 + 1.003970640e-4 * p[1] - 1.025732880e-6 * p[2] + 2.440723250e-9 * p[3] - 2.569780940e-2 * t[1] + 1.204303890e-4 * t[2] - 2.666757170e-7 * t[3] + 5.027710170e-2 * m[1] + 3.158026390e-4 * m[2] - 2.852071570e-6 * m[3] - 1.539977960e-6 * p[1] * t[1] + 8.579928190e-9 * p[1] * t[2] - 6.902629360e-8 * p[1] * m[1] - 3.213733920e-8 * p[1] * m[2] + 1.184952610e-8 * p[2] * t[1] - 6.600756140e-11 * p[2] * t[2] + 3.068212050e-10 * p[2] * m[1] + 2.485277040e-10 * p[2] * m[2] - 3.985609840e-4 * t[1] * m[1] + 3.933892540e-8 * t[1] * m[2] + 1.094059490e-6 * t[2] * m[1] - 1.759444540e-9 * t[2] * m[2]);
        }

        /// <summary>
        /// Also works on the concentration fraction. The mass-concentration loop calls this method
        /// once per pass.
        /// </summary>
        private static double CalculateDensityPropyleneGlycol(double pressure, double temperature, double massConcentrationPercent)
        {
            double[] m = propmat(massConcentrationPercent / 100, 3);
            double[] t = propmat(temperature, 3);
            double[] p = propmat(pressure, 3);

            return 6.213459840e1 + 7.831258620e-5 * p[1] - 6.965625410e-7 * p[2] + 9.231454110e-10 * p[3] + 1.026355470e-2 * t[1] - 1.242498090e-4 * t[2] + 1.404596780e-7 * t[3] + 8.015585620 * m[1] + 3.817165250 * m[2] - 7.587923870 * m[3] - 5.796179800e-7 * p[1] * t[1] + 3.287094480e-9 * p[1] * t[2] - 3.404720490e-4 * p[1] * m[1] + 4.245092470e-4 * p[1] * m[2] + 4.455120090e-9 * p[2] * t[1] - 2.529782820e-11 * p[2] * t[2] + 2.604666380e-6 * p[2] * m[1] - 3.253608660e-6 * p[2] * m[2] - 5.990660480e-2 * t[1] * m[1] + 2.115136990e-2 * t[1] * m[2] + 1.393649970e-4 * t[2] * m[1] - 7.593970710e-5 * t[2] * m[2];
        }

        /// <summary>
        /// Depends on the concentration fraction through a cubic term. Pressure and temperature
        /// enter only as separate cubic terms with no cross products.
        /// </summary>
        private static double CalculateFreezingTemperaturePropyleneGlycol(double pressure, double temperature, double massConcentrationPercent)
        {
            double[] m = propmat(massConcentrationPercent / 100, 3);
            double[] t = propmat(temperature, 3);
            double[] p = propmat(pressure, 3);

            return 3.499692050e1 + 5.431312110e-6 * p[1] - 1.149332470e-7 * p[2] + 6.699603570e-10 * p[3] + 2.879112280e-5 * t[1] - 3.516951910e-7 * t[2] + 1.117238320e-9 * t[3] - 9.035800250e1 * m[1] + 1.283209800e2 * m[2] - 3.826256720e2 * m[3];
        }

        /// <summary>
        /// Has no concentration argument. The mass-concentration loop uses it as the reference
        /// density for the liquid without glycol.
        /// </summary>
        private static double CalculateDensity(double pressure, double temperature)
        {
            double[] p = propmat(pressure, 3);
            double[] t = propmat(temperature, 3);

            return 6.228933060e1 + 1.836216280e-4 * p[1] + 1.901691200e-7 * p[2] - 9.448597790e-10 * p[3] + 8.328612940e-3 * t[1] - 1.296433200e-4 * t[2] + 1.689968630e-7 * t[3];
        }

        /// <summary>
        /// Combines three correlations from this class at the same inputs as specific heat times
        /// viscosity over conductivity.
        /// </summary>
        private static double CalculatePrandtlNumber(double pressure, double temperature, double massConcentrationPercent)
        {
            double cp = CalculateSpecificHeatPropyleneGlycol(pressure, temperature, massConcentrationPercent);
            double k = CalculateConductivityPropyleneGlycol(pressure, temperature, massConcentrationPercent);
            double mu = CalculateViscosictyPropyleneGlycol(pressure, temperature, massConcentrationPercent);
            return (cp * mu) / k;
        }

        /// <summary>
        /// Returns the powers 0 through nterms of the value, so the array has nterms + 1 entries;
        /// propmat(2, 3) gives [1, 2, 4, 8]. Index i in a correlation therefore means the value to
        /// the power i.
        /// </summary>
        private static double[] propmat(double property, int nterms)
        {
            double[] mat = new double[nterms + 1];
            mat[0] = 1.0;
            for (int i = 1; i < nterms + 1; i++)
            {
                mat[i] = mat[i - 1] * property;
            }
            return mat;
        }

    }

}
