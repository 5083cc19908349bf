/*
 * Evaluates fitted polynomial correlations for R134a liquid properties from pressure and
 * temperature. The same correlations are also used to get temperature back from pressure with
 * entropy or enthalpy, to convert between saturation pressure and saturation temperature, and to
 * compute surface tension from temperature. GetEngine exposes them as delegates on a LiquidEngine.
 * Each correlation expands its inputs with propmat and sums fixed coefficients times single powers
 * and mixed products. The Prandtl number is derived from three of the other correlations rather
 * than fitted directly. The freezing temperature has no correlation and is always NaN.
 */
using QUANOTO.Platform.Domain.Enum;
using System;

namespace QUANOTO.Platform.Calculation.Fluid
{
    using Math = System.Math;
    internal class EesR134ALiquidEngine
    {
        /// <summary>
        /// Builds a new LiquidEngine on each call. The delegates refer to stateless static methods,
        /// so separate engines behave the same.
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
                CalculatePressure = CalculatePressure,
                CalculateSpecificHeat = CalculateSpecificHeat,
                CalculateViscosity = CalculateDynamicViscosity,
                CalculateTemperatureFromPressureAndEntropy = CalculateTemperatureFromPressureAndEntropy,
                CalculateTemperatureFromPressureAndEnthalpy = CalculateTemperatureFromPressureAndEnthalpy,
                CalculateSurfaceTension = CalculateSurfaceTension,
                CalculateFreezingTemperature = CalculateFreezingTemperature,
                CalculateSaturationTemperature = CalculateSaturationTemperature,
                EngineType = FluidEngineType.Ees,
                FluidType = FluidType.R134a,
                FluidState = FluidState.Liquid
            };
        }

        /// <summary>
        /// Returns 1, x, x², … up to x^nterms in an array of nterms + 1 entries; propmat(3, 2)
        /// gives [1, 3, 9].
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

        /// <summary>
        /// Returns NaN whatever the inputs, so callers must check the result with double.IsNaN and
        /// not with equality.
        /// </summary>
        private static double CalculateFreezingTemperature(double Pressure, double Temperature)
        {
            return double.NaN;
        }

        /// <summary>
        /// Expands both inputs to the fourth power, but P[4] and T[4] appear only on their own;
        /// mixed terms go up to P[3]·T[3].
        /// </summary>
        private static double CalculateEntropy(double pressure, double temperature)
        {
            double[] T = propmat(temperature, 4);
            double[] P = propmat(pressure, 4);

            return 2.77553314e-2 - 2.79568263e-6 * P[1] - 9.03251614e-10 * P[2] - 1.82326383e-12 * P[3] + 6.3758361e-15 * P[4] +
                6.74284904e-4 * T[1] - 4.4834893e-7 * T[2] + 9.1749972e-10 * T[3] + 1.62146254e-11 * T[4] +
                2.10756508e-8 * P[1] * T[1] - 2.94615649e-11 * P[1] * T[2] - 1.19244981e-11 * P[1] * T[3] -
                1.22117964e-10 * P[2] * T[1] + 3.12000581e-12 * P[2] * T[2] + 7.18484903e-15 * P[2] * T[3] +
                1.49708597e-13 * P[3] * T[1] - 5.1297509e-15 * P[3] * T[2] + 9.384521e-18 * P[3] * T[3];
        }

        /// <summary>
        /// Computes pressure from saturation temperature alone as a sixth-degree polynomial, so it
        /// carries no pressure term.
        /// </summary>
        private static double CalculatePressure(double saturationTemperature)
        {
            double[] T = propmat(saturationTemperature, 6);
            return 21.1965484 + 0.499356965 * T[1] + 0.00454783905 * T[2] + 1.88260792e-5 * T[3] + 5.57467973e-8 * T[4] - 2.9199059500e-10 * T[5] + 8.5532795e-13 * T[6];
        }

        /// <summary>
        /// Fits the saturation temperature as a sixth-degree polynomial in the natural log of
        /// pressure. A zero pressure makes the log negative infinity and a negative pressure makes
        /// it NaN, and either carries through the sum.
        /// </summary>
        private static double CalculateSaturationTemperature(double pressure)
        {
            double[] x = propmat(Math.Log(pressure), 6);
            return -139.948852 + 96.2126639 * x[1] - 47.9065985 * x[2] + 18.0712374 * x[3] - 3.5280963 * x[4] + 0.367578033 * x[5] - 0.0154613824 * x[6];
        }

        /// <summary>
        /// Expands both inputs to the fifth power. The fifth powers appear only alone, while mixed
        /// terms run from P[1]·T[1] to P[4]·T[4].
        /// </summary>
        private static double CalculateConductivity(double pressure, double temperature)
        {
            double[] T = propmat(temperature, 5);
            double[] P = propmat(pressure, 5);

            return 5.8832651e-2 + 2.56559122e-6 * P[1] - 2.05956602e-10 * P[2] - 5.19096248e-13 * P[3] - 2.18612e-15 * P[4] + 5.76207206e-18 * P[5] -
                1.27227014e-4 * T[1] - 2.11190745e-7 * T[2] + 2.03501241e-10 * T[3] + 1.8000721e-14 * T[4] - 9.05105472e-14 * T[5] +
                1.27104275e-8 * P[1] * T[1] - 1.44425898e-10 * P[1] * T[2] - 1.41781721e-12 * P[1] * T[3] + 9.90596383e-14 * P[1] * T[4] +
                6.1495813e-11 * P[2] * T[1] + 3.67813752e-14 * P[2] * T[2] - 2.26265273e-14 * P[2] * T[3] - 1.12354655e-16 * P[2] * T[4] -
                1.30077344e-13 * P[3] * T[1] + 3.84575657e-15 * P[3] * T[2] + 2.10552054e-17 * P[3] * T[3] + 7.84904922e-20 * P[3] * T[4] +
                7.08016161e-17 * P[4] * T[1] - 6.24980952e-18 * P[4] * T[2] + 2.57820632e-20 * P[4] * T[3] - 1.05897164e-22 * P[4] * T[4];

        }

        /// <summary>
        /// Returns the exponential of the polynomial, so the result is positive for any finite sum.
        /// The sixth powers appear only alone, and mixed terms go up to t[5]·p[5].
        /// </summary>
        private static double CalculateSpecificHeat(double pressure, double temperature)
        {
            double[] t = propmat(temperature, 6);
            double[] p = propmat(pressure, 6);

            return Math.Exp(-1.17081199 + 9.51271197e-4 * t[1] + 2.68025889e-6 * t[2] + 2.33863567e-9 * t[3] - 1.32728294e-10 * t[4] + 2.09309505e-12 * t[5] + 7.53728558e-14 * t[6]
                - 2.25135309e-5 * p[1] + 4.36241754e-8 * p[2] - 8.22161426e-11 * p[3] + 2.66859369e-13 * p[4] - 1.34683874e-15 * p[5] + 1.94703456e-18 * p[6]
                - 3.50988143e-7 * t[1] * p[1] - 1.17770353e-9 * t[1] * p[2] + 1.26342515e-11 * t[1] * p[3] - 5.44955104e-15 * t[1] * p[4] - 3.51296479e-17 * t[1] * p[5]
                + 8.69331388e-9 * t[2] * p[1] - 1.62460172e-10 * t[2] * p[2] + 1.80038944e-13 * t[2] * p[3] + 8.46182906e-16 * t[2] * p[4] - 1.48185659e-18 * t[2] * p[5]
                + 4.08659829e-10 * t[3] * p[1] - 8.8097883e-13 * t[3] * p[2] - 4.91076358e-15 * t[3] * p[3] - 2.90221107e-19 * t[3] * p[4] + 2.65521657e-20 * t[3] * p[5]
                - 3.40502929e-12 * t[4] * p[1] + 8.78822508e-14 * t[4] * p[2] - 2.44699287e-16 * t[4] * p[3] + 3.76936317e-19 * t[4] * p[4] - 4.11495608e-22 * t[4] * p[5]
                - 1.28393415e-13 * t[5] * p[1] + 1.29665759e-16 * t[5] * p[2] + 2.12910708e-19 * t[5] * p[3] - 7.59251166e-22 * t[5] * p[4] + 1.03654809e-24 * t[5] * p[5]);
        }

        /// <summary>
        /// Divides specific heat times dynamic viscosity by conductivity, all at the same pressure
        /// and temperature, so it follows any change to those three fits.
        /// </summary>
        private static double CalculatePrandtlNumber(double pressure, double temperature)
        {
            double cp = CalculateSpecificHeat(pressure, temperature);
            double k = CalculateConductivity(pressure, temperature);
            double mu = CalculateDynamicViscosity(pressure, temperature);
            return (cp * mu) / k;
        }
        /// <summary>
        /// Expands both inputs to the fourth power; mixed pressure–temperature terms stop at third
        /// order in each.
        /// </summary>
        private static double CalculateDynamicViscosity(double pressure, double temperature)
        {
            double[] t = propmat(temperature, 4);
            double[] p = propmat(pressure, 4);

            return 8.10211761e-1 + 7.35577527e-5 * p[1] - 1.85783347e-8 * p[2] + 6.31817883e-11 * p[3] - 8.8497968e-14 * p[4]
                - 6.23961095e-3 * t[1] + 3.36157383e-5 * t[2] - 1.56283684e-7 * t[3] + 1.77784632e-10 * t[4]
                - 7.02695882e-7 * p[1] * t[1] - 6.09043376e-9 * p[1] * t[2] + 2.0874764e-10 * p[1] * t[3]
                + 1.41332377e-9 * p[2] * t[1] - 3.50002916e-12 * p[2] * t[2] - 3.70531097e-13 * p[2] * t[3]
                - 1.62075553e-12 * p[3] * t[1] + 2.65844548e-14 * p[3] * t[2] + 1.63416956e-16 * p[3] * t[3];
        }

        /// <summary>
        /// Expands both inputs to the sixth power. Sixth powers occur only alone, and mixed terms
        /// cover p[1..5] times t[1..5].
        /// </summary>
        private static double CalculateDensity(double pressure, double temperature)
        {
            double[] t = propmat(temperature, 6);
            double[] p = propmat(pressure, 6);

            return 8.43382023e1 + 1.391004630e-3 * p[1] - 9.69870351e-7 * p[2] + 1.29766809e-9 * p[3] - 1.21029238e-12 * p[4] + 1.09352283e-14 * p[5] - 1.73229283e-17 * p[6]
                - 1.08109418e-1 * t[1] - 1.16274789e-4 * t[2] - 1.93266286e-7 * t[3] + 3.89806861e-9 * t[4] - 9.14528572e-13 * t[5] - 1.6215109e-12 * t[6]
                + 2.29822114e-5 * p[1] * t[1] - 2.37724738e-8 * p[1] * t[2] - 1.48653476e-8 * p[1] * t[3] + 4.54977972e-11 * p[1] * t[4] + 2.33330984e-12 * p[1] * t[5]
                - 1.03492543e-7 * p[2] * t[1] + 2.50123305e-9 * p[2] * t[2] + 1.0686514e-10 * p[2] * t[3] - 1.94493139e-12 * p[2] * t[4] - 6.73758139e-16 * p[2] * t[5]
                + 3.13919846e-10 * p[3] * t[1] - 2.16750613e-12 * p[3] * t[2] - 3.23912066e-13 * p[3] * t[3] + 6.450321e-15 * p[3] * t[4] - 1.04606474e-17 * p[3] * t[5]
                - 8.8637304e-13 * p[4] * t[1] - 1.3151175e-14 * p[4] * t[2] + 7.86816738e-16 * p[4] * t[3] - 1.13064915e-17 * p[4] * t[4] + 2.61392414e-20 * p[4] * t[5]
                + 1.02532549e-15 * p[5] * t[1] + 1.96561018e-17 * p[5] * t[2] - 8.32431982e-19 * p[5] * t[3] + 9.15101594e-21 * p[5] * t[4] - 2.29589088e-23 * p[5] * t[5];
        }

        /// <summary>
        /// Uses the same structure as the viscosity fit: fourth powers alone and mixed terms up to
        /// p[3]·t[3].
        /// </summary>
        private static double CalculateEnthalpy(double pressure, double temperature)
        {
            double[] t = propmat(temperature, 4);
            double[] p = propmat(pressure, 4);

            return 1.2183269e1 + 9.2092175e-4 * p[1] - 7.11901384e-7 * p[2] - 1.16235716e-9 * p[3] + 4.31210571e-12 * p[4]
                + 3.09858844e-1 * t[1] + 1.24785023e-4 * t[2] + 7.56118225e-8 * t[3] + 1.1474322e-8 * t[4]
                + 1.70853826e-5 * p[1] * t[1] - 2.31129981e-8 * p[1] * t[2] - 7.91425646e-9 * p[1] * t[3]
                - 8.36924946e-8 * p[2] * t[1] + 2.1584212e-9 * p[2] * t[2] + 4.52895335e-12 * p[2] * t[3]
                + 1.02209639e-10 * p[3] * t[1] - 3.54289274e-12 * p[3] * t[2] + 6.78842845e-15 * p[3] * t[3];
        }

        /// <summary>
        /// Inverts the relation between entropy and temperature by a separate fit rather than by
        /// searching with CalculateEntropy, so the two agree only as closely as the fits do. Here x
        /// holds powers of entropy and y holds powers of pressure.
        /// </summary>
        private static double CalculateTemperatureFromPressureAndEntropy(double pressure, double entropy)
        {
            double[] x = propmat(entropy, 4);
            double[] y = propmat(pressure, 4);

            return -4.006119990E+1 + 3.762018910E-3 * y[1] - 8.248202780E-6 * y[2] + 1.741419980E-8 * y[3] - 7.925207640E-12 * y[4] + 1.407733590E+3 * x[1] + 1.036537310E+3 * x[2] + 1.257771810E+4 * x[3] - 1.352628460E+5 * x[4] + 8.944199320E-2 * y[1] * x[1] - 4.076970950E+0 * y[1] * x[2] + 5.069780610E+1 * y[1] * x[3]
                + 4.345604810E-4 * y[2] * x[1] - 3.068808190E-3 * y[2] * x[2] - 4.323066770E-2 * y[2] * x[3] - 8.488343040E-7 * y[3] * x[1] + 1.263552180E-5 * y[3] * x[2] - 1.809862070E-5 * y[3] * x[3];
        }

        /// <summary>
        /// Uses a separate direct fit of temperature on enthalpy and pressure; enthalpy powers go
        /// to fourth order and mixed terms to third order in each input.
        /// </summary>
        private static double CalculateTemperatureFromPressureAndEnthalpy(double pressure, double enthalpy)
        {
            double[] enth = propmat(enthalpy, 4);
            double[] pres = propmat(pressure, 4);

            return -3.999181490e1 + 3.34247270e0 * enth[1] - 5.16387152e-3 * enth[2] + 3.7305472e-5 * enth[3] - 1.04064992e-6 * enth[4]
                - 3.23646289e-3 * pres[1] - 5.73473971e-6 * pres[2] + 9.87970247e-9 * pres[3] - 3.47442727e-12 * pres[4]
                + 8.99890825e-5 * enth[1] * pres[1] + 6.77800383e-7 * enth[1] * pres[2] - 1.0623052800e-9 * enth[1] * pres[3]
                - 7.94145248e-6 * enth[2] * pres[1] - 1.31369927e-8 * enth[2] * pres[2] + 3.02717112e-11 * enth[2] * pres[3]
                + 2.2952858e-7 * enth[3] * pres[1] - 1.4330007e-10 * enth[3] * pres[2] - 8.54178387e-14 * enth[3] * pres[3];
        }

        /// <summary>
        /// Gives surface tension as a cubic in temperature alone, with no pressure argument.
        /// </summary>
        private static double CalculateSurfaceTension(double T) => 9.72740996E-4 - 5.70130728E-6 * T + 2.1116622E-9 * Math.Pow(T, 2) + 1.41400515E-11 * Math.Pow(T, 3);
    }
}
