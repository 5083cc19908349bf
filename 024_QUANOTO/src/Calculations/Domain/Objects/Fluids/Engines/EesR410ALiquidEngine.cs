/*
 * Supplies the liquid-phase property engine for R410A. As in the vapor engine, GetEngine fills a
 * LiquidEngine's delegates with private static formulas and returns it as an ILiquidEngine. Here
 * each formula writes out its powers as repeated multiplications of pressure and temperature
 * instead of using a power array, and surface tension uses Math.Pow. CalculateEntropy and
 * CalculateEnthalpy shift their results by fixed offsets after evaluation. The two inverse lookups
 * add the same offsets back first, so they accept values on the shifted scale. No method keeps
 * state, and only the Prandtl number calls other methods.
 */
using System;

using QUANOTO.Domain.Interfaces;

namespace QUANOTO.Calculations.Domain.Objects.Fluids.Engines
{
    /// <summary>
    /// Holds no instance state: GetEngine is the only public member, and every other member is a
    /// private static formula.
    /// </summary>
    public class EesR410ALiquidEngine
    {
        /// <summary>
        /// Each call returns a new LiquidEngine whose delegates reference the static methods below,
        /// tagged as the Ees R410A liquid engine. Unlike the vapor engine, it assigns no
        /// pressure-from-temperature-and-enthalpy delegate.
        /// </summary>
        public static ILiquidEngine GetEngine()
        {
            var ret = new LiquidEngine
            {
                CalculateConductivity = CalculateConductivity,
                CalculateDensity = CalculateDensity,
                CalculateEnthalpy = CalculateEnthalpy,
                CalculateEntropy = CalculateEntropy,
                CalculatePrandtl = CalculatePrandtlNumber,
                CalculatePressure = CalculatePressure,
                CalculateSaturationTemperature = CalculateSaturationTemperature,
                CalculateSpecificHeat = CalculateSpecificHeat,
                CalculateViscosity = CalculateDynamicViscosity,
                //T from P s
                CalculateTemperatureFromPressureAndEntropy = CalculateTemperatureFromPressureAndEntropy,
                //T from P h
                CalculateTemperatureFromPressureAndEnthalpy = CalculateTemperatureFromPressureAndEnthalpy,
                //Surface Tension
                CalculateSurfaceTension = CalculateSurfaceTension,
                //Engine Type
                EngineType = FluidEngineType.Ees,
                FluidType = FluidType.R410A,
                FluidState = FluidState.Liquid
            };

            return ret;
        }

        /// <summary>
        /// Cubic in pressure and in temperature with no cross terms, then shifted by -0.1849. At
        /// pressure 0 and temperature 0 the polynomial gives 0.215383266 and the method returns
        /// 0.030483266.
        /// </summary>
        private static double CalculateEntropy(double pressure, double temperature)
        {
            double sn = 0.215383266 - 6.0752126E-7 * pressure - 6.82491E-9 * pressure * pressure + 2.14712727E-12 * pressure * pressure * pressure +
            7.4125057736E-4 * temperature - 5.2931183500000005E-7 * temperature * temperature + 4.7250685100000007E-9 * temperature * temperature * temperature;
            // This shift has to stay equal and opposite to the +0.1849 in
            // CalculateTemperatureFromPressureAndEntropy. Changing one without the other skews
            // every temperature recovered from an entropy produced here.
            sn += -0.1849;
            return sn;
        }

        /// <summary>
        /// A sixth-degree polynomial in saturation temperature alone, with no cross terms. At 0 it
        /// returns 63.1359708.
        /// </summary>
        private static double CalculatePressure(double saturationTemperature)
        {
            double pressure = (63.1359708 + 1.2950064999999999 * saturationTemperature + 0.0101174881 * saturationTemperature * saturationTemperature +
                3.465063450000001E-5 * saturationTemperature * saturationTemperature * saturationTemperature +
                6.65126360000001E-8 * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature -
                3.7801036700000003E-10 * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature +
                1.8987294100000003E-12 * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature);
            return pressure;
        }

        /// <summary>
        /// A sixth-degree polynomial in raw pressure, with no log as in the vapor engine, so zero
        /// or negative pressure still gives a finite number. At pressure 0 it returns -69.7704003.
        /// </summary>
        private static double CalculateSaturationTemperature(double pressure)
        {
            double temperature = -69.7704003 + 1.49736586 * pressure - 7.95415164999999E-3 * pressure * pressure + 2.8730488000000004E-5 * pressure * pressure * pressure -
                5.97217443E-8 * pressure * pressure * pressure * pressure + 6.482616600000001E-11 * pressure * pressure * pressure * pressure * pressure -
                2.8411137100000002E-14 * pressure * pressure * pressure * pressure * pressure * pressure;
            return temperature;
        }

        /// <summary>
        /// Cubic in each input with cross terms up to the second power of each, the same shape as
        /// the vapor engine's conductivity. At pressure 0 and temperature 0 it returns
        /// 6.57170839E-2.
        /// </summary>
        private static double CalculateConductivity(double pressure, double temperature)
        {
            double k = 6.57170839E-2 + 2.58994904E-6 * pressure - 6.35737521E-10 * pressure * pressure + 9.32996523E-13 * pressure * pressure * pressure -
                1.90997105E-4 * temperature - 1.33792017E-7 * temperature * temperature - 2.82418637E-9 * temperature * temperature * temperature +
                1.22880071E-8 * pressure * temperature + 7.67227851E-10 * pressure * temperature * temperature + 9.65341006E-12 * pressure * pressure * temperature -
                5.93810006E-13 * pressure * pressure * temperature * temperature;
            return k;
        }

        /// <summary>
        /// Pressure and temperature each reach the sixth power, with cross terms up to the fifth
        /// power of each. The sum is treated as a logarithm and then exponentiated.
        /// </summary>
        private static double CalculateSpecificHeat(double pressure, double temperature)
        {
            double c = -1.06226319 - 4.71759958E-5 * pressure + 4.10482754E-8 * pressure * pressure - 5.74039996E-12 * pressure * pressure * pressure +
                4.29981174E-13 * pressure * pressure * pressure * pressure - 1.15356299E-15 * pressure * pressure * pressure * pressure * pressure +
                7.2438095E-19 * pressure * pressure * pressure * pressure * pressure * pressure + 1.40950015E-3 * temperature +
                4.9835696E-6 * temperature * temperature - 9.66021949E-8 * temperature * temperature * temperature + 2.80666595E-9 * temperature * temperature * temperature * temperature +
                9.51513151E-11 * temperature * temperature * temperature * temperature * temperature + 8.06860827E-13 * temperature * temperature * temperature * temperature * temperature * temperature -
                1.32150794E-6 * pressure * temperature + 8.39928858E-8 * pressure * temperature * temperature + 1.05612089E-9 * pressure * temperature * temperature * temperature -
                9.18506229E-11 * pressure * temperature * temperature * temperature * temperature - 9.39309278E-13 * pressure * temperature * temperature * temperature * temperature * temperature +
                8.82124526E-9 * pressure * pressure * temperature - 3.36926605E-10 * pressure * pressure * temperature * temperature + 7.90992953E-13 * pressure * pressure * temperature * temperature * temperature +
                5.88285465E-13 * pressure * pressure * temperature * temperature * temperature * temperature + 4.31540579E-16 * pressure * pressure * temperature * temperature * temperature * temperature * temperature -
                6.8924477E-11 * pressure * pressure * pressure * temperature - 2.21250773E-13 * pressure * pressure * pressure * temperature * temperature + 1.65697257E-14 * pressure * pressure * pressure * temperature * temperature * temperature -
                1.46359452E-15 * pressure * pressure * pressure * temperature * temperature * temperature * temperature + 2.51513716E-18 * pressure * pressure * pressure * temperature * temperature * temperature * temperature * temperature +
                1.96737043E-13 * pressure * pressure * pressure * pressure * temperature + 9.61950309E-16 * pressure * pressure * pressure * pressure * temperature * temperature -
                8.90923663E-17 * pressure * pressure * pressure * pressure * temperature * temperature * temperature + 2.3100972E-18 * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature -
                6.5925054E-21 * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature * temperature - 1.72929598E-16 * pressure * pressure * pressure * pressure * pressure * temperature -
                3.19530479E-19 * pressure * pressure * pressure * pressure * pressure * temperature * temperature + 9.56463092E-20 * pressure * pressure * pressure * pressure * pressure * temperature * temperature * temperature -
                1.71083428E-21 * pressure * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature + 5.69394985E-24 * pressure * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature * temperature;
            // Exponentiating keeps the result from ever being negative. At pressure 0 and
            // temperature 0 the sum is -1.06226319, which becomes about 0.3457.
            c = Math.Exp(c);
            return c;
        }

        /// <summary>
        /// Evaluates specific heat, viscosity and conductivity at the same state and returns
        /// specific heat times viscosity over conductivity. A zero conductivity gives infinity or
        /// NaN under double arithmetic rather than an exception.
        /// </summary>
        private static double CalculatePrandtlNumber(double pressure, double temperature)
        {
            double c = EesR410ALiquidEngine.CalculateSpecificHeat(pressure, temperature);
            double k = EesR410ALiquidEngine.CalculateConductivity(pressure, temperature);
            double m = EesR410ALiquidEngine.CalculateDynamicViscosity(pressure, temperature);
            return c * m / k;
        }

        /// <summary>
        /// Pressure and temperature each reach the fifth power, with cross terms up to the fourth
        /// power of each. The sum is exponentiated afterwards, whereas the vapor engine returns its
        /// viscosity polynomial directly.
        /// </summary>
        private static double CalculateDynamicViscosity(double pressure, double temperature)
        {
            double ve = -0.698588342 + 8.782807969999999E-5 * pressure + 5.7501838200000005E-8 * pressure * pressure -
                1.42564557E-10 * pressure * pressure * pressure + 4.3968993299999995E-14 * pressure * pressure * pressure * pressure +
                9.43744037E-17 * pressure * pressure * pressure * pressure * pressure - 7.063213610000001E-3 * temperature +
                8.898017420000001E-7 * temperature * temperature - 1.69170698E-8 * temperature * temperature * temperature -
                1.10834237E-9 * temperature * temperature * temperature * temperature - 1.4065626E-11 * temperature * temperature * temperature * temperature * temperature +
                8.29998871E-8 * pressure * temperature + 3.47774056E-9 * pressure * temperature * temperature +
                5.2604366799999995E-10 * pressure * temperature * temperature * temperature + 1.13859831E-11 * pressure * temperature * temperature * temperature * temperature +
                1.6100037E-9 * pressure * pressure * temperature - 1.23863525E-10 * pressure * pressure * temperature * temperature - 2.25810624E-12 * pressure * pressure * temperature * temperature * temperature -
                1.1493504699999999E-14 * pressure * pressure * temperature * temperature * temperature * temperature + 1.93349151E-12 * pressure * pressure * pressure * temperature +
                3.8244974400000005E-13 * pressure * pressure * pressure * temperature * temperature + 6.45600937E-16 * pressure * pressure * pressure * temperature * temperature * temperature +
                1.0040969499999999E-17 * pressure * pressure * pressure * temperature * temperature * temperature * temperature - 5.206454659999999E-15 * pressure * pressure * pressure * pressure * temperature -
                3.36614287E-16 * pressure * pressure * pressure * pressure * temperature * temperature + 2.47220175E-18 * pressure * pressure * pressure * pressure * temperature * temperature * temperature -
                1.2559060100000004E-20 * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature;
            // At pressure 0 and temperature 0 the sum -0.698588342 becomes about 0.4973. The
            // exponential keeps every result from being negative.
            ve = Math.Exp(ve);
            return ve;
        }

        /// <summary>
        /// Cubic in each input with second-power cross terms and no exponential. At pressure 0 and
        /// temperature 0 it returns 77.1711763.
        /// </summary>
        private static double CalculateDensity(double pressure, double temperature)
        {
            double d = 77.1711763 + 1.23588138E-3 * pressure - 6.87678203E-7 * pressure * pressure +
                1.42653653E-9 * pressure * pressure * pressure - 1.23293972E-1 * temperature -
                2.80731059E-4 * temperature * temperature - 3.58770507E-6 * temperature * temperature * temperature +
                2.57533583E-6 * pressure * temperature + 1.07464171E-6 * pressure * temperature * temperature +
                1.95405989E-8 * pressure * pressure * temperature - 9.64135702E-10 * pressure * pressure * temperature * temperature;
            return d;
        }

        /// <summary>
        /// Has the same cubic shape as CalculateDensity. At pressure 0 and temperature 0 the
        /// polynomial gives 74.5945542, which the shift below turns into 13.4545542.
        /// </summary>
        private static double CalculateEnthalpy(double pressure, double temperature)
        {
            double h = 74.5945542 + 9.57143126E-4 * pressure + 5.49788346E-7 * pressure * pressure -
                1.20322004E-9 * pressure * pressure * pressure + 3.41893783E-1 * temperature +
                2.86032452E-4 * temperature * temperature + 3.15828211E-6 * temperature * temperature * temperature -
                6.87680352E-7 * pressure * temperature - 9.02911284E-7 * pressure * temperature * temperature -
                1.67698967E-8 * pressure * pressure * temperature + 8.18747797E-10 * pressure * pressure * temperature * temperature;
            // Must remain the exact opposite of the +61.14 that
            // CalculateTemperatureFromPressureAndEnthalpy adds before evaluating its own
            // polynomial.
            h += -61.14;
            return h;
        }

        /// <summary>
        /// First undoes CalculateEntropy's shift, then evaluates a polynomial cubic in pressure and
        /// in shifted entropy with cross terms up to second power. An input entropy of -0.1849
        /// becomes 0, and with pressure 0 the result is 83.4224653.
        /// </summary>
        private static double CalculateTemperatureFromPressureAndEntropy(double pressure, double entropyx)
        {
            double entropy = entropyx + 0.1849;
            double Temp = 8.34224653E+1 + 1.26070221E-1 * pressure - 1.20220499E-4 * pressure * pressure + 2.18516102E-9 * pressure * pressure * pressure - 1.39947484E+3 * entropy +
               1.2161179600000001E+4 * entropy * entropy - 1.7965612400000003E+4 * entropy * entropy * entropy - 1.16078229 * pressure * entropy +
               2.7729315100000002 * pressure * entropy * entropy + 1.07110667E-3 * pressure * pressure * entropy -
               2.4061074800000004E-3 * pressure * pressure * entropy * entropy;
            return Temp;
        }

        private static double CalculateTemperatureFromPressureAndEnthalpy(double pressure, double enthalpyx)
        {
            // Adding 61.14 maps an enthalpy on CalculateEnthalpy's shifted scale back to the scale
            // this polynomial was written for. An input of -61.14 therefore becomes 0.
            double enthalpy = enthalpyx + 61.14;
            // Fourth-degree in pressure and in enthalpy, with cross terms up to the third power of
            // each. With enthalpy shifted to 0 and pressure 0, only the constant -253.467446
            // remains.
            double val = -253.467446 - 8.794736850000001E-2 * pressure - 2.42699152E-5 * pressure * pressure +
                1.05208188E-7 * pressure * pressure * pressure - 9.10453868E-13 * pressure * pressure * pressure * pressure +
                4.48444728 * enthalpy - 2.9382215800000004E-2 * enthalpy * enthalpy + 2.9055902700000002E-4 * enthalpy * enthalpy * enthalpy -
                1.2358047600000001E-6 * enthalpy * enthalpy * enthalpy * enthalpy + 3.68466831E-3 * pressure * enthalpy -
                5.31879857E-5 * pressure * enthalpy * enthalpy + 2.58066433E-7 * pressure * enthalpy * enthalpy *
                enthalpy - 3.3685687200000004E-7 * pressure * pressure * enthalpy + 2.13404274E-8 * pressure * pressure *
                enthalpy * enthalpy - 1.65604763E-10 * pressure * pressure * enthalpy * enthalpy * enthalpy -
                2.86761846E-9 * pressure * pressure * pressure * enthalpy + 2.10963985E-11 * pressure * pressure *
                pressure * enthalpy * enthalpy - 2.17927158E-14 * pressure * pressure * pressure * enthalpy *
                enthalpy * enthalpy;
            return val;
        }

        /// <summary>
        /// Takes one argument T, unlike the vapor engine's parameterless version, and evaluates a
        /// sixth-degree polynomial with Math.Pow. At T 0 it returns 8.39469470E-4.
        /// </summary>
        private static double CalculateSurfaceTension(double T)
        {
            double S = 8.39469470E-4 - 6.526933960000001E-6 * T + 4.54433187E-9 * Math.Pow(T, 2.0) +
                7.32252320E-12 * Math.Pow(T, 3.0) + 3.09924088E-13 * Math.Pow(T, 4.0) - 3.65145488E-15 * Math.Pow(T, 5.0) +
                1.4143787500000003E-17 * Math.Pow(T, 6.0);
            return S;
        }

    }
}
