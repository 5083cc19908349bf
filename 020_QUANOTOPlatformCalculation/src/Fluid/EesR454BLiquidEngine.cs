/*
 * Supplies the R454B liquid-phase property correlations. GetEngine returns a LiquidEngine whose
 * delegates point at the static fits below; those fits are also internal, so they can be called
 * directly. Most properties are polynomials in pressure and temperature. Specific heat and
 * viscosity are exponentials of polynomials, saturation temperature adds powers of the reciprocal
 * of pressure, and surface tension depends on temperature alone. The Prandtl number is assembled
 * from three of the other fits at the same point. Unlike the R410A vapor fits, enthalpy and
 * entropy carry no offset, so their outputs feed the inverse temperature fits unchanged.
 */
using QUANOTO.Platform.Domain.Enum;
using System;

namespace QUANOTO.Platform.Calculation.Fluid
{
    using Math = System.Math;
    internal class EesR454BLiquidEngine
    {
        public static ILiquidEngine GetEngine()
        {
            // Each call builds a new LiquidEngine, but every delegate is bound to a static method,
            // so all instances compute identical values and no state is shared or changed.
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
                FluidType = FluidType.R454B,
                FluidState = FluidState.Liquid,
            };
        }
        internal static double CalculateFreezingTemperature(double pressure, double temperature_F)
        {
            // Returns NaN whatever the inputs. NaN propagates through arithmetic and makes every
            // comparison false, so callers must use double.IsNaN to detect that no freezing
            // temperature is available.
            return double.NaN;
        }
        internal static double CalculateEntropy(double pressure, double temperature_F)
        {
            // Sixth-degree polynomials in pressure and in temperature are added with no cross
            // terms, so each input shifts the result independently of the other. At both inputs 0
            // it returns 0.21560636.
            return
                2.1560636E-01 +
                -6.0585458E-06 * pressure +
                5.5656385E-08 * pressure * pressure +
                -3.6736889E-10 * pressure * pressure * pressure +
                9.3945079E-13 * pressure * pressure * pressure * pressure +
                -1.0810003E-15 * pressure * pressure * pressure * pressure * pressure +
                4.4860379E-19 * pressure * pressure * pressure * pressure * pressure * pressure +
                7.2145683E-04 * temperature_F +
                -8.9130817E-08 * temperature_F * temperature_F +
                6.2688026E-09 * temperature_F * temperature_F * temperature_F +
                -7.2012109E-12 * temperature_F * temperature_F * temperature_F * temperature_F +
                -5.5579737E-13 * temperature_F * temperature_F * temperature_F * temperature_F * temperature_F +
                3.37877E-15 * temperature_F * temperature_F * temperature_F * temperature_F * temperature_F * temperature_F
            ;
        }
        internal static double CalculatePressure(double saturationTemperature_F)
        {
            // Sixth-degree fit of saturation pressure against saturation temperature; at 0 it
            // returns 60.001187.
            return
                6.0001187E+01 +
                1.2270073E+00 * saturationTemperature_F +
                9.5962021E-03 * saturationTemperature_F * saturationTemperature_F +
                3.2922662E-05 * saturationTemperature_F * saturationTemperature_F * saturationTemperature_F +
                3.0290403E-08 * saturationTemperature_F * saturationTemperature_F * saturationTemperature_F * saturationTemperature_F +
                1.1288363E-10 * saturationTemperature_F * saturationTemperature_F * saturationTemperature_F * saturationTemperature_F * saturationTemperature_F +
                -2.5349802E-13 * saturationTemperature_F * saturationTemperature_F * saturationTemperature_F * saturationTemperature_F * saturationTemperature_F * saturationTemperature_F
            ;
        }
        internal static double CalculateSaturationTemperature(double pressure)
        {
            // Pressure 0 makes this +Infinity under double division. The -4633 and +1.398E+05
            // terms then become -Infinity and +Infinity, and their sum is NaN, so the bad input
            // produces NaN rather than an exception.
            double pressureInverse = 1 / pressure;
            // Combines a quartic in pressure with a quartic in its reciprocal. This is a separate
            // fit from CalculatePressure, yet the two agree closely: 50 gives about -8.74 here,
            // and CalculatePressure(-8.74) gives about 49.99. The leading + and the +- are unary
            // signs, so the coefficients are +2.7581249E+01 and -4.6331610E+03.
            return
                +2.7581249E+01 +
                +3.7737066E-01 * pressure +
                -4.3693623E-04 * pressure * pressure +
                3.6933158E-07 * pressure * pressure * pressure +
                -1.3884692E-10 * pressure * pressure * pressure * pressure +
                +-4.6331610E+03 * pressureInverse +
                +1.3979107E+05 * pressureInverse * pressureInverse +
                -2.5690531E+06 * pressureInverse * pressureInverse * pressureInverse +
                1.9755304E+07 * pressureInverse * pressureInverse * pressureInverse * pressureInverse
            ;
        }
        internal static double CalculateConductivity(double pressure, double temperature_F)
        {
            // Every pressure coefficient is of order 1E-19 to 1E-25, so over ordinary pressures
            // the result is in effect a cubic in temperature. At pressure 300 the linear pressure
            // term adds about -1.5E-16 to the constant 0.072. At temperature 100 the result is
            // about 0.0509.
            return
                7.2084380E-02 +
                -4.8513812E-19 * pressure +
                1.1754237E-20 * pressure * pressure +
                -3.8764701E-23 * pressure * pressure * pressure +
                -1.8585196E-04 * temperature_F +
                -1.2031745E-07 * temperature_F * temperature_F +
                -1.4126862E-09 * temperature_F * temperature_F * temperature_F +
                -8.1570400E-20 * pressure * temperature_F +
                -1.7524758E-21 * pressure * temperature_F * temperature_F +
                4.2623066E-22 * pressure * pressure * temperature_F +
                1.2573181E-25 * pressure * pressure * temperature_F * temperature_F
            ;
        }
        internal static double CalculateSpecificHeat(double pressure, double temperature_F)
        {
            // The polynomial is the exponent, so the result stays positive for any finite exponent
            // and overflows to PositiveInfinity instead of throwing. At both inputs 0 it returns
            // exp(-1.0711547), about 0.343.
            return
                Math.Exp(
                -1.0711547E+00 +
                -9.0523619E-04 * pressure +
                1.7197862E-05 * pressure * pressure +
                -1.6564825E-07 * pressure * pressure * pressure +
                7.7837116E-10 * pressure * pressure * pressure * pressure +
                -1.4228017E-12 * pressure * pressure * pressure * pressure * pressure +
                -2.3179477E-17 * pressure * pressure * pressure * pressure * pressure * pressure +
                3.8333329E-03 * temperature_F +
                4.5080286E-05 * temperature_F * temperature_F +
                3.9089792E-07 * temperature_F * temperature_F * temperature_F +
                5.7372620E-10 * temperature_F * temperature_F * temperature_F * temperature_F +
                -1.3079555E-11 * temperature_F * temperature_F * temperature_F * temperature_F * temperature_F +
                -7.1138578E-14 * temperature_F * temperature_F * temperature_F * temperature_F * temperature_F * temperature_F +
                -6.2647805E-05 * pressure * temperature_F +
                -7.7738362E-07 * pressure * temperature_F * temperature_F +
                7.3954462E-10 * pressure * temperature_F * temperature_F * temperature_F +
                4.1685270E-11 * pressure * temperature_F * temperature_F * temperature_F * temperature_F +
                1.5952300E-13 * pressure * temperature_F * temperature_F * temperature_F * temperature_F * temperature_F +
                7.7797011E-07 * pressure * pressure * temperature_F +
                5.4736731E-10 * pressure * pressure * temperature_F * temperature_F +
                -6.8967159E-11 * pressure * pressure * temperature_F * temperature_F * temperature_F +
                -2.1689982E-14 * pressure * pressure * temperature_F * temperature_F * temperature_F * temperature_F +
                6.1914177E-16 * pressure * pressure * temperature_F * temperature_F * temperature_F * temperature_F * temperature_F +
                -3.4510009E-09 * pressure * pressure * pressure * temperature_F +
                5.0420859E-11 * pressure * pressure * pressure * temperature_F * temperature_F +
                7.3898103E-14 * pressure * pressure * pressure * temperature_F * temperature_F * temperature_F +
                -1.8617067E-15 * pressure * pressure * pressure * temperature_F * temperature_F * temperature_F * temperature_F +
                4.7468142E-18 * pressure * pressure * pressure * temperature_F * temperature_F * temperature_F * temperature_F * temperature_F +
                -1.1284638E-12 * pressure * pressure * pressure * pressure * temperature_F +
                -1.7667350E-13 * pressure * pressure * pressure * pressure * temperature_F * temperature_F +
                1.6491993E-15 * pressure * pressure * pressure * pressure * temperature_F * temperature_F * temperature_F +
                -5.4367936E-18 * pressure * pressure * pressure * pressure * temperature_F * temperature_F * temperature_F * temperature_F +
                5.3631869E-21 * pressure * pressure * pressure * pressure * temperature_F * temperature_F * temperature_F * temperature_F * temperature_F +
                3.0812902E-14 * pressure * pressure * pressure * pressure * pressure * temperature_F +
                -2.2719914E-16 * pressure * pressure * pressure * pressure * pressure * temperature_F * temperature_F +
                6.4857441E-19 * pressure * pressure * pressure * pressure * pressure * temperature_F * temperature_F * temperature_F +
                -1.6608108E-22 * pressure * pressure * pressure * pressure * pressure * temperature_F * temperature_F * temperature_F * temperature_F +
                -1.3226368E-24 * pressure * pressure * pressure * pressure * pressure * temperature_F * temperature_F * temperature_F * temperature_F * temperature_F
           );
        }

        internal static double CalculatePrandtlNumber(double pressure, double temperature_F)
        {
            // The three fits are evaluated at one point and combined as c_p * mu / k; at both
            // inputs 0 this gives 0.343 * 0.492 / 0.0721, about 2.34. Pressure barely affects k,
            // so pressure reaches this result almost only through c_p and mu. A zero conductivity
            // would yield infinity or NaN rather than an exception.
            double c_p = CalculateSpecificHeat(pressure, temperature_F);
            double k = CalculateConductivity(pressure, temperature_F);
            double mu = CalculateDynamicViscosity(pressure, temperature_F);
            return c_p * mu / k;
        }
        /// <summary>
        /// For R454B
        /// </summary>
        /// <param name="pressure">psia</param>
        /// <param name="temperature_F">degF should only go until 32 degf for liquid</param>
        internal static double CalculateDynamicViscosity(double pressure, double temperature_F)
        {
            // The exponent is a fifth-degree polynomial in each input with no cross terms.
            // Pressure and temperature therefore scale the result by independent factors, since
            // exp(a + f(p) + g(t)) = e^a * e^f(p) * e^g(t). At both inputs 0 it returns
            // exp(-0.70876111), about 0.492.
            return Math.Exp(
                -7.0876111E-01 +
                -3.3849542E-05 * pressure +
                3.1771342E-07 * pressure * pressure +
                -1.1384660E-09 * pressure * pressure * pressure +
                1.7245060E-12 * pressure * pressure * pressure * pressure +
                -9.3306033E-16 * pressure * pressure * pressure * pressure * pressure +
                -6.7738537E-03 * temperature_F +
                -8.3861078E-07 * temperature_F * temperature_F +
                6.0400335E-09 * temperature_F * temperature_F * temperature_F +
                6.1075348E-12 * temperature_F * temperature_F * temperature_F * temperature_F +
                -1.7817948E-12 * temperature_F * temperature_F * temperature_F * temperature_F * temperature_F
           );
        }
        /// <summary>
        /// For R454B
        /// </summary>
        /// <param name="pressure">psia</param>
        /// <param name="temperature_F">degF</param>
        internal static double CalculateDensity(double pressure, double temperature_F)
        {
            // The fit is cubic in each input, with cross terms up to pressure squared times
            // temperature squared. It is summed directly, not exponentiated, so nothing keeps it
            // positive. At both inputs 0 it returns 70.142335.
            return
                7.0142335E+01 +
                1.9719876E-02 * pressure +
                -6.9810790E-05 * pressure * pressure +
                -6.9338109E-08 * pressure * pressure * pressure +
                -1.2166160E-01 * temperature_F +
                5.5601183E-06 * temperature_F * temperature_F +
                1.1267540E-06 * temperature_F * temperature_F * temperature_F +
                -8.3933556E-05 * pressure * temperature_F +
                -3.1749324E-06 * pressure * temperature_F * temperature_F +
                1.7555689E-06 * pressure * pressure * temperature_F +
                -3.0168696E-09 * pressure * pressure * temperature_F * temperature_F
            ;
        }
        /// <summary>
        /// For R454B
        /// </summary>
        /// <param name="pressure">psia</param>
        /// <param name="temperature_F">degF</param>
        internal static double CalculateEnthalpy(double pressure, double temperature_F)
        {
            // Same term layout as CalculateDensity; at both inputs 0 it returns 75.996094.
            // CalculateTemperatureFromPressureAndEnthalpy is a separately fitted relation, so
            // feeding this result back recovers the temperature only approximately.
            return
                7.5996094E+01 +
                -2.2518681E-02 * pressure +
                8.2663644E-05 * pressure * pressure +
                9.5359279E-08 * pressure * pressure * pressure +
                3.4827740E-01 * temperature_F +
                4.4540933E-05 * temperature_F * temperature_F +
                -2.7602830E-06 * temperature_F * temperature_F * temperature_F +
                1.6691632E-04 * pressure * temperature_F +
                4.6189546E-06 * pressure * temperature_F * temperature_F +
                -2.3515870E-06 * pressure * pressure * temperature_F +
                3.9156841E-09 * pressure * pressure * temperature_F * temperature_F
            ;
        }

        internal static double CalculateTemperatureFromPressureAndEntropy(double pressure, double entropy)
        {
            // The fit is cubic in entropy and in pressure, with cross terms up to pressure squared
            // times entropy squared. It takes entropy on the same scale CalculateEntropy returns.
            return
                -2.3770126E+02 +
                -2.4388626E-01 * pressure +
                -7.8433620E-04 * pressure * pressure +
                -5.2096865E-08 * pressure * pressure * pressure +
                6.2632417E+02 * entropy +
                3.2336056E+03 * entropy * entropy +
                -4.8534330E+03 * entropy * entropy * entropy +
                2.3992097E+00 * pressure * entropy +
                -5.3640179E+00 * pressure * entropy * entropy +
                4.3802375E-03 * pressure * pressure * entropy +
                -5.1784394E-03 * pressure * pressure * entropy * entropy
            ;
        }
        internal static double CalculateTemperatureFromPressureAndEnthalpy(double pressure, double enthalpy)
        {
            // The fit is cubic in enthalpy and in pressure, with the same cross-term layout. At
            // pressure 0 the temperature follows a cubic in enthalpy with constant term
            // -235.78767.
            return
                -2.3578767E+02 +
                9.0582891E-02 * pressure +
                -5.0401928E-05 * pressure * pressure +
                6.7026102E-08 * pressure * pressure * pressure +
                2.6368911E+00 * enthalpy +
                1.6629326E-02 * enthalpy * enthalpy +
                -1.3014493E-04 * enthalpy * enthalpy * enthalpy +
                -2.9407356E-03 * pressure * enthalpy +
                2.4617806E-05 * pressure * enthalpy * enthalpy +
                4.5347528E-07 * pressure * pressure * enthalpy +
                -9.4909460E-09 * pressure * pressure * enthalpy * enthalpy
            ;
        }
        internal static double CalculateSurfaceTension(double temperature_F)
        {
            // Sixth-degree polynomial in temperature only, with no pressure input; at 0 it returns
            // 8.95886820E-04.
            return
                8.95886820E-04 +
                -6.75304860E-06 * temperature_F +
                5.84941560E-09 * temperature_F * temperature_F +
                1.09567880E-11 * temperature_F * temperature_F * temperature_F +
                7.87880310E-15 * temperature_F * temperature_F * temperature_F * temperature_F +
                -3.00735440E-16 * temperature_F * temperature_F * temperature_F * temperature_F * temperature_F +
                2.73714750E-18 * temperature_F * temperature_F * temperature_F * temperature_F * temperature_F * temperature_F
                ;
        }
    }
}
