/*
 * Builds a liquid-state R410A fluid engine: GetEngine binds the private static curve fits below as
 * delegates onto a LiquidEngine tagged with the Ees engine type. Each fit is a fixed-coefficient
 * polynomial in pressure and temperature written with repeated multiplication. Specific heat and
 * viscosity take the exponential of their polynomial, and the Prandtl number combines three fits
 * at one state. Entropy and enthalpy are shifted by -0.1849 and -61.14, which the two inverse fits
 * add back, so those polynomials work on unshifted values. Freezing temperature yields NaN.
 */
using QUANOTO.Platform.Domain.Enum;
using System;

namespace QUANOTO.Platform.Calculation.Fluid
{
    using Math = System.Math;
    /// <summary>
    /// Like the R134a vapor engine, it holds no fields and no instance members, and GetEngine is
    /// its only public member.
    /// </summary>
    class EesR410ALiquidEngine
    {
        /// <summary>
        /// Creates a new LiquidEngine on each call. CalculateViscosity runs
        /// CalculateDynamicViscosity, and CalculatePrandtl runs CalculatePrandtlNumber.
        /// </summary>
        public static ILiquidEngine GetEngine()
        {
            return new LiquidEngine()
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
                FluidType = FluidType.R410A,
                FluidState = FluidState.Liquid,
            };
        }

        /// <summary>
        /// Returns NaN for any input without reading its parameters, so any arithmetic a caller
        /// does with the result is also NaN.
        /// </summary>
        private static double CalculateFreezingTemperature(double Pressure, double Temperature)
        {
            return double.NaN;
        }
        /// <summary>
        /// Cubic in pressure and in temperature with no cross terms, then shifted by -0.1849. At
        /// pressure 0 and temperature 0 this gives 0.215383266 - 0.1849 = 0.030483266.
        /// CalculateTemperatureFromPressureAndEntropy adds 0.1849 back, so the two constants must
        /// change together.
        /// </summary>
        private static double CalculateEntropy(double pressure, double temperature)
        {
            double _entropy_liq = 0.215383266 - (6.0752126e-7 * pressure) - (6.82491e-9 * pressure * pressure) + (2.14712727e-12 * pressure * pressure * pressure) + (0.000741250577 * temperature)
                - (5.29311835e-7 * temperature * temperature) + (4.72506851e-9 * temperature * temperature * temperature) + -0.1849;

            return _entropy_liq;
        }
        /// <summary>
        /// Sixth-degree polynomial in saturation temperature; at 0 it returns 63.1359708.
        /// </summary>
        private static double CalculatePressure(double saturationTemperature)
        {
            double _pressure_liquid = 63.1359708 + (1.2950065 * saturationTemperature) + (0.0101174881 * saturationTemperature * saturationTemperature) + (3.46506345e-5 * saturationTemperature * saturationTemperature * saturationTemperature) + 
                (6.6512636e-8 * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature) - 3.78010367e-10 * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature
                + (1.89872941e-12 * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature);
            return _pressure_liquid;
        }
        /// <summary>
        /// Sixth-degree polynomial in pressure itself, not its log as in the R134a vapor engine, so
        /// zero or negative pressure still yields a finite number. At pressure 0 it returns
        /// -69.7704003.
        /// </summary>
        private static double CalculateSaturationTemperature(double pressure)
        {
            double _Tsat = -69.7704003 + (1.49736586 * pressure) - (7.95415165e-3 * pressure * pressure) + (2.8730488e-5 * pressure * pressure * pressure)
                - (5.97217443e-8 * pressure * pressure * pressure * pressure) + (6.4826166e-11 * pressure * pressure * pressure * pressure * pressure) - (2.84111371e-14 * pressure * pressure * pressure * pressure * pressure * pressure);
            return _Tsat;
        }
        /// <summary>
        /// Cubic in each variable alone, with cross terms up to p²T²; with both inputs 0 it returns
        /// 0.0657170839.
        /// </summary>
        private static double CalculateConductivity(double pressure, double temperature)
        {
            double _conductivity_liq = 0.0657170839 + 2.58994904e-6 * pressure - 6.35737521e-10 * pressure * pressure + 9.32996523e-13 * pressure * pressure * pressure - 1.90997105e-4 * temperature
                - 1.33792017e-7 * temperature * temperature - 2.82418637e-9 * temperature * temperature * temperature + 1.22880071e-8 * pressure * temperature + 7.67227851e-10 * pressure * temperature * temperature
                + 9.65341006e-12 * pressure * pressure * temperature - 5.93810006e-13 * pressure * pressure * temperature * temperature;
            return _conductivity_liq;
        }
        /// <summary>
        /// Exponential of a polynomial with each variable alone up to the sixth power and cross
        /// terms p^j·T^i for j and i from 1 to 5. The result is positive for any finite exponent;
        /// at both inputs 0 it is exp(-1.06226319), about 0.346.
        /// </summary>
        private static double CalculateSpecificHeat(double pressure, double temperature)
        {
            double _cp_liq = Math.Exp(-1.06226319 - 4.71759958e-5 * pressure + 4.10482754e-8 * pressure * pressure - 5.74039996e-12 * pressure * pressure * pressure + 4.29981174e-13 * pressure * pressure * pressure * pressure
                - 1.15356299e-15 * pressure * pressure * pressure * pressure * pressure + 7.2438095e-19 * pressure * pressure * pressure * pressure * pressure * pressure + 1.40950015e-3 * temperature + 4.9835696e-6 * temperature * temperature
                - 9.66021949e-8 * temperature * temperature * temperature + 2.80666595e-9 * temperature * temperature * temperature * temperature + 9.51513151e-11 * temperature * temperature * temperature * temperature * temperature + 8.06860827e-13 * temperature * temperature * temperature * temperature * temperature * temperature
                - 1.32150794e-6 * pressure * temperature + 8.39928858e-8 * pressure * temperature * temperature + 1.05612089e-9 * pressure * temperature * temperature * temperature - 9.18506229e-11 * pressure * temperature * temperature * temperature * temperature - 9.39309278e-13 * pressure * temperature * temperature * temperature * temperature * temperature
                + 8.82124526e-9 * pressure * pressure * temperature - 3.36926605e-10 * pressure * pressure * temperature * temperature + 7.90992953e-13 * pressure * pressure * temperature * temperature * temperature + 5.88285465e-13 * pressure * pressure * temperature * temperature * temperature * temperature + 4.31540579e-16 * pressure * pressure * temperature * temperature * temperature * temperature * temperature
                - 6.8924477e-11 * pressure * pressure * pressure * temperature - 2.21250773e-13 * pressure * pressure * pressure * temperature * temperature + 1.65697257e-14 * pressure * pressure * pressure * temperature * temperature * temperature - 1.46359452e-15 * pressure * pressure * pressure * temperature * temperature * temperature * temperature + 2.51513716e-18 * pressure * pressure * pressure * temperature * temperature * temperature * temperature * temperature
                + 1.96737043e-13 * pressure * pressure * pressure * pressure * temperature + 9.61950309e-16 * pressure * pressure * pressure * pressure * temperature * temperature - 8.90923663e-17 * pressure * pressure * pressure * pressure * temperature * temperature * temperature + 2.3100972e-18 * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature - 6.5925054e-21 * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature * temperature
                - 1.72929598e-16 * pressure * pressure * pressure * pressure * pressure * temperature - 3.19530479e-19 * pressure * pressure * pressure * pressure * pressure * temperature * temperature + 9.56463092e-20 * pressure * pressure * pressure * pressure * pressure * temperature * temperature * temperature - 1.71083428e-21 * pressure * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature + 5.69394985e-24 * pressure * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature * temperature);

            return _cp_liq;
        }
        /// <summary>
        /// Combines the specific heat, viscosity and conductivity fits exactly as the vapor engine
        /// does; zero conductivity gives an infinite or NaN result.
        /// </summary>
        private static double CalculatePrandtlNumber(double pressure, double temperature)
        {
            var specificHeat = CalculateSpecificHeat(pressure, temperature);
            var conductivity = CalculateConductivity(pressure, temperature);
            var dynamicViscosity = CalculateDynamicViscosity(pressure, temperature);
            return specificHeat * dynamicViscosity / conductivity;
        }
        /// <summary>
        /// Exponential of a polynomial with each variable alone up to the fifth power and cross
        /// terms p^j·T^i for j and i from 1 to 4, so the result stays positive. At both inputs 0 it
        /// is exp(-0.698588342), about 0.497.
        /// </summary>
        private static double CalculateDynamicViscosity(double pressure, double temperature)
        {
            double _viscosity_liq = Math.Exp(-0.698588342 + 8.78280797e-5 * pressure + 5.75018382e-8 * pressure * pressure - 1.42564557e-10 * pressure * pressure * pressure + 4.39689933e-14 * pressure * pressure * pressure * pressure + 9.43744037e-17 * pressure * pressure * pressure * pressure * pressure
                - 7.06321361e-3 * temperature + 8.89801742e-7 * temperature * temperature - 1.69170698e-8 * temperature * temperature * temperature - 1.10834237e-9 * temperature * temperature * temperature * temperature - 1.4065626e-11 * temperature * temperature * temperature * temperature * temperature
                 + 8.29998871e-8 * pressure * temperature + 3.47774056e-9 * pressure * temperature * temperature + 5.26043668e-10 * pressure * temperature * temperature * temperature + 1.13859831e-11 * pressure * temperature * temperature * temperature * temperature
                 + 1.6100037e-9 * pressure * pressure * temperature - 1.23863525e-10 * pressure * pressure * temperature * temperature - 2.25810624e-12 * pressure * pressure * temperature * temperature * temperature - 1.14935047e-14 * pressure * pressure * temperature * temperature * temperature * temperature
                 + 1.93349151e-12 * pressure * pressure * pressure * temperature + 3.82449744e-13 * pressure * pressure * pressure * temperature * temperature + 6.45600937e-16 * pressure * pressure * pressure * temperature * temperature * temperature + 1.00409695e-17 * pressure * pressure * pressure * temperature * temperature * temperature * temperature
                 - 5.20645466e-15 * pressure * pressure * pressure * pressure * temperature - 3.36614287e-16 * pressure * pressure * pressure * pressure * temperature * temperature + 2.47220175e-18 * pressure * pressure * pressure * pressure * temperature * temperature * temperature - 1.25590601e-20 * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature);

            return _viscosity_liq;
        }
        /// <summary>
        /// Same term layout as the conductivity fit; with both inputs 0 it returns 77.1711763.
        /// </summary>
        private static double CalculateDensity(double pressure, double temperature)
        {
            double _density_liq = 77.1711763 + 1.23588138e-3 * pressure - 6.87678203e-7 * pressure * pressure + 1.42653653e-9 * pressure * pressure * pressure - 0.123293972 * temperature
                - 2.80731059e-4 * temperature * temperature - 3.58770507e-6 * temperature * temperature * temperature + 2.57533583e-6 * pressure * temperature + 1.07464171e-6 * pressure * temperature * temperature + 1.95405989e-8 * pressure * pressure * temperature - 9.64135702e-10 * pressure * pressure * temperature * temperature;

            return _density_liq;
        }
        /// <summary>
        /// Same layout as the density fit, followed by a -61.14 shift. At both inputs 0 it gives
        /// 74.5945542 - 61.14 = 13.4545542, and the temperature-from-enthalpy fit adds 61.14 back.
        /// </summary>
        private static double CalculateEnthalpy(double pressure, double temperature)
        {
            double _enthalpy_liq = 74.5945542 + 9.57143126e-4 * pressure + 5.49788346e-7 * pressure * pressure - 1.20322004e-9 * pressure * pressure * pressure + 3.41893783e-1 * temperature
                + 2.86032452e-4 * temperature * temperature + 3.15828211e-6 * temperature * temperature * temperature - 6.87680352e-7 * pressure * temperature - 9.02911284e-7 * pressure * temperature * temperature - 1.67698967e-8 * pressure * pressure * temperature + 8.18747797e-10 * pressure * pressure * temperature * temperature - 61.14;

            return _enthalpy_liq;
        }
        /// <summary>
        /// entropyx is expected on the shifted scale that CalculateEntropy returns.
        /// </summary>
        private static double CalculateTemperatureFromPressureAndEntropy(double pressure, double entropyx)
        {
            // Undoes the -0.1849 shift, because the polynomial below works on the unshifted value.
            // For example, the 0.030483266 returned at pressure 0 and temperature 0 becomes
            // 0.215383266 here.
            var entropy = entropyx+ 0.1849;
            // Cubic in pressure and in entropy alone, with cross terms up to p²s². With pressure 0
            // and entropyx -0.1849, the shifted entropy is 0 and the result is 83.4224653.
            double _Tsat_s = 83.4224653 + 0.126070221 * pressure - 0.000120220499 * pressure * pressure + 2.18516102e-9 * pressure * pressure * pressure - 1399.47484 * entropy + 12161.1796 * entropy * entropy
                - 17965.6124 * entropy * entropy * entropy - 1.16078229 * pressure * entropy + 2.77293151 * pressure * entropy * entropy + 0.00107110667 * pressure * pressure * entropy - 0.00240610748 * pressure * pressure * entropy * entropy;

            return _Tsat_s;
        }
        /// <summary>
        /// enthalpyx is expected on the shifted scale that CalculateEnthalpy returns.
        /// </summary>
        private static double CalculateTemperatureFromPressureAndEnthalpy(double pressure, double enthalpyx)
        {
            // Adds back the 61.14 subtracted in CalculateEnthalpy, so the 13.4545542 returned at
            // pressure 0 and temperature 0 becomes 74.5945542 before the polynomial runs.
            var enthalpy = enthalpyx + 61.14;
            // Each variable alone goes up to the fourth power, and cross terms go up to p³h³.
            double _Tsat_h = -253.467446 - 0.0879473685 * pressure - 2.42699152e-5 * pressure * pressure + 1.05208188e-07 * pressure * pressure * pressure - 9.10453868e-13 * pressure * pressure * pressure * pressure + 4.48444728 * enthalpy - 0.0293822158 * enthalpy * enthalpy + 0.000290559027 * enthalpy * enthalpy * enthalpy
                - 1.23580476e-06 * enthalpy * enthalpy * enthalpy * enthalpy + 0.00368466831 * pressure * enthalpy - 5.31879857e-5 * pressure * enthalpy * enthalpy + 2.58066433e-7 * pressure * enthalpy * enthalpy * enthalpy - 3.36856872e-7 * pressure * pressure * enthalpy + 2.13404274e-08 * pressure * pressure * enthalpy * enthalpy
                - 1.65604763e-10 * pressure * pressure * enthalpy * enthalpy * enthalpy - 2.86761846e-9 * pressure * pressure * pressure * enthalpy + 2.10963985e-11 * pressure * pressure * pressure * enthalpy * enthalpy - 2.17927158e-14 * pressure * pressure * pressure * enthalpy * enthalpy * enthalpy;
            return _Tsat_h;
        }
        /// <summary>
        /// Unlike the R134a vapor version, this takes one argument and evaluates a sixth-degree
        /// polynomial in it with Math.Pow; at T = 0 it returns 0.00083946947.
        /// </summary>
        private static double CalculateSurfaceTension(double T)
        {
            double _sigma = 0.00083946947 - (6.52693396e-6 * T) + (4.54433187e-9 * Math.Pow(T, 2)) + (7.3225232e-12 * Math.Pow(T, 3)) + (3.09924088e-13 * Math.Pow(T, 4)) - (3.65145488e-15 * Math.Pow(T, 5)) + (1.41437875e-17 * Math.Pow(T, 6));

            return _sigma;
        }
    }
}
