/*
 * Supplies the R410A vapor-phase property correlations. GetEngine returns a VaporEngine whose
 * delegates are bound to the static fits below, and the saturated R410A engine mixes these results
 * with the liquid ones by quality. Each property is a closed-form polynomial in pressure and
 * temperature, except specific heat, which is the exponential of one. The Prandtl number is
 * derived from three of the other fits at the same point. Enthalpy and entropy carry a fixed
 * offset that the inverse fits undo before evaluating, so a value returned by one can be fed back
 * into the other. No state is kept between calls.
 */
using QUANOTO.Platform.Domain.Enum;
using System;

namespace QUANOTO.Platform.Calculation.Fluid
{
    internal class EesR410AVaporEngine
    {
        internal const double PressureCritical_psia = 710.838034;
        public static IVaporEngine GetEngine()
        {
            // Each call builds a new VaporEngine, but every delegate is bound to a static method.
            // All instances therefore compute identical values, and GetEngine may be called any
            // number of times.
            return new VaporEngine()
            {
                CalculateConductivity = CalculateConductivity,
                CalculateDensity = CalculateDensity,
                CalculateEnthalpy = CalculateEnthalpy,
                CalculateEntropy = CalculateEntropy,
                CalculatePrandtl = CalculatePrandtlNumber,
                CalculatePressure = CalculatePressure,
                CalculateSpecificHeat = CalculateSpecificHeat,
                CalculateSpecificVolume = null,
                CalculateViscosity = CalculateDynamicVisocity,
                CalculateSaturationTemperature = CalculateSaturationTemperatureFromPressure,
                CalculateTemperatureFromPressureAndEntropy = CalculateTemperatureFromPressureAndEntropy,
                CalculateTemperatureFromPressureAndEnthalpy = CalculateTemperatureFromPressureAndEnthalpy,
                CalculatePressureFromTemperatureAndEnthalpy = CalculatePressureFromTemperatureAndEnthalpy,
                CalculateSurfaceTension = CalculateSurfaceTension,
                EngineType = FluidEngineType.Ees,
                FluidType = FluidType.R410A,
                FluidState = FluidState.Vapor,
            };
        }
        private static double CalculateConductivity(double pressure, double temperature)
        {
            // The fit is cubic in each input, with cross terms up to pressure squared times
            // temperature squared. At pressure 0 and temperature 0 only the constant
            // 5.85542242E-03 remains. This value is the divisor in CalculatePrandtlNumber.
            return
                5.85542242E-03 +
                3.28465795E-06 * pressure +
                1.93084289E-08 * pressure * pressure +
                7.56353939E-12 * pressure * pressure * pressure +
                2.36694142E-05 * temperature +
                1.93148919E-09 * temperature * temperature +
                -1.61532751E-11 * temperature * temperature * temperature +
                -7.18922183E-09 * pressure * temperature +
                5.82058614E-11 * pressure * temperature * temperature +
                -1.57971113E-10 * pressure * pressure * temperature +
                2.24844149E-13 * pressure * pressure * temperature * temperature
            ;
        }
        private static double CalculatePressure(double saturationTemperature)
        {
            // Sixth-degree fit of saturation pressure against saturation temperature; at 0 it
            // returns 62.9231655. It is fitted separately from
            // CalculateSaturationTemperatureFromPressure, so chaining the two only approximates
            // the starting point: 0 maps to 62.92, which maps back to roughly -0.3.
            return
                6.29231655E+01 +
                1.29015394E+00 * saturationTemperature +
                1.00871063E-02 * saturationTemperature * saturationTemperature +
                3.53765651E-05 * saturationTemperature * saturationTemperature * saturationTemperature +
                5.44403830E-08 * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature +
                -3.44242110E-10 * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature +
                2.05808847E-12 * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature
            ;
        }
        private static double CalculateSaturationTemperatureFromPressure(double pressure)
        {
            // Sixth-degree polynomial in pressure, exposed as the engine's
            // CalculateSaturationTemperature. The saturated R410A engine blends it with the liquid
            // value for both its saturation-temperature result and its temperature-from-enthalpy
            // result, so changing these coefficients changes both.
            return
                -7.62024652E+01 +
                1.73162276E+00 * pressure +
                -1.07401807E-02 * pressure * pressure +
                4.37617206E-05 * pressure * pressure * pressure +
                -1.00040410E-07 * pressure * pressure * pressure * pressure +
                1.17223432E-10 * pressure * pressure * pressure * pressure * pressure +
                -5.46981503E-14 * pressure * pressure * pressure * pressure * pressure * pressure
            ;
        }
        private static double CalculateDynamicVisocity(double pressure, double temperature)
        {
            // Same term layout as CalculateConductivity, with its own coefficients. At both inputs
            // 0 it returns 2.54308731E-02. It is one of the three fits combined in
            // CalculatePrandtlNumber.
            return
                2.54308731E-02 +
                -1.24844450E-05 * pressure +
                1.17901358E-07 * pressure * pressure +
                4.00271665E-11 * pressure * pressure * pressure +
                5.91119060E-05 * temperature +
                -3.98954048E-09 * temperature * temperature +
                -6.61629317E-11 * temperature * temperature * temperature +
                3.56280254E-08 * pressure * temperature +
                2.09348461E-10 * pressure * temperature * temperature +
                -8.47072667E-10 * pressure * pressure * temperature +
                1.15126885E-12 * pressure * pressure * temperature * temperature
            ;
        }
        private static double CalculateSpecificHeat(double pressure, double temperature)
        {
            // The polynomial is the exponent, not the result, so the value is positive for any
            // finite exponent and overflows to PositiveInfinity instead of throwing. Terms reach
            // the sixth power of each input and fifth-by-fifth cross products. At both inputs 0 it
            // returns exp(-1.70077746), about 0.183.
            return System.Math.Exp(
                -1.70077746E+00 +
                1.18774944E-03 * pressure +
                5.84160883E-05 * pressure * pressure +
                -1.28239910E-07 * pressure * pressure * pressure +
                -1.10664651E-09 * pressure * pressure * pressure * pressure +
                5.96628266E-12 * pressure * pressure * pressure * pressure * pressure +
                1.43928638E-16 * pressure * pressure * pressure * pressure * pressure * pressure +
                1.04985180E-03 * temperature +
                -2.67635027E-05 * temperature * temperature +
                2.62735479E-07 * temperature * temperature * temperature +
                -4.22110446E-10 * temperature * temperature * temperature * temperature +
                -2.46709613E-12 * temperature * temperature * temperature * temperature * temperature +
                6.54436380E-15 * temperature * temperature * temperature * temperature * temperature * temperature +
                -9.49210046E-06 * pressure * temperature +
                1.55878740E-06 * pressure * temperature * temperature +
                -2.04707292E-08 * pressure * temperature * temperature * temperature +
                8.92562510E-11 * pressure * temperature * temperature * temperature * temperature +
                -1.28395795E-13 * pressure * temperature * temperature * temperature * temperature * temperature +
                -2.09676798E-06 * pressure * pressure * temperature +
                8.06611508E-09 * pressure * pressure * temperature * temperature +
                1.01245213E-10 * pressure * pressure * temperature * temperature * temperature +
                -7.23624198E-13 * pressure * pressure * temperature * temperature * temperature * temperature +
                1.24608529E-15 * pressure * pressure * temperature * temperature * temperature * temperature * temperature +
                1.45493052E-08 * pressure * pressure * pressure * temperature +
                -1.51260135E-10 * pressure * pressure * pressure * temperature * temperature +
                3.18181501E-13 * pressure * pressure * pressure * temperature * temperature * temperature +
                1.10126308E-15 * pressure * pressure * pressure * temperature * temperature * temperature * temperature +
                -3.47615836E-18 * pressure * pressure * pressure * temperature * temperature * temperature * temperature * temperature +
                -2.18312728E-11 * pressure * pressure * pressure * pressure * temperature +
                4.82295240E-13 * pressure * pressure * pressure * pressure * temperature * temperature +
                -2.61400803E-15 * pressure * pressure * pressure * pressure * temperature * temperature * temperature +
                4.94362933E-18 * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature +
                -1.89399480E-21 * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature * temperature +
                -9.12361740E-14 * pressure * pressure * pressure * pressure * pressure * temperature +
                4.80247075E-16 * pressure * pressure * pressure * pressure * pressure * temperature * temperature +
                -1.13564206E-18 * pressure * pressure * pressure * pressure * pressure * temperature * temperature * temperature +
                1.45542878E-21 * pressure * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature +
                -1.42027953E-24 * pressure * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature * temperature
            );
        }
        private static double CalculatePrandtlNumber(double Pressure, double Temperature)
        {
            // All three properties are evaluated at the same pressure and temperature and combined
            // as c_p * mu / k. At both inputs 0 this gives 0.183 * 0.0254 / 0.00586, about 0.793.
            double c_p = CalculateSpecificHeat(Pressure, Temperature);
            double k = CalculateConductivity(Pressure, Temperature);
            double mu = CalculateDynamicVisocity(Pressure, Temperature);
            // A conductivity of zero gives infinity or NaN under double division rather than an
            // exception.
            return c_p * mu / k;
        }
        private static double CalculateDensity(double pressure, double temperature)
        {
            // Same term layout as CalculateSpecificHeat but summed directly, so nothing in the
            // code keeps the result positive. The saturated engine takes the reciprocal of this
            // value, which would turn a zero here into an infinite specific volume. At both inputs
            // 0 it returns 0.106401312.
            return
                1.06401312E-01 +
                7.95475521E-03 * pressure +
                1.56304174E-04 * pressure * pressure +
                -6.82082599E-07 * pressure * pressure * pressure +
                -1.44769548E-09 * pressure * pressure * pressure * pressure +
                1.34933993E-11 * pressure * pressure * pressure * pressure * pressure +
                4.54346902E-16 * pressure * pressure * pressure * pressure * pressure * pressure +
                -8.76457040E-04 * temperature +
                -6.97953483E-05 * temperature * temperature +
                8.63318811E-07 * temperature * temperature * temperature +
                -3.23893475E-09 * temperature * temperature * temperature * temperature +
                3.61724486E-12 * temperature * temperature * temperature * temperature * temperature +
                5.80310568E-16 * temperature * temperature * temperature * temperature * temperature * temperature +
                9.25834354E-05 * pressure * temperature +
                2.67062678E-06 * pressure * temperature * temperature +
                -4.25797962E-08 * pressure * temperature * temperature * temperature +
                1.85374733E-10 * pressure * temperature * temperature * temperature * temperature +
                -2.55194945E-13 * pressure * temperature * temperature * temperature * temperature * temperature +
                -4.69287718E-06 * pressure * pressure * temperature +
                2.94910076E-09 * pressure * pressure * temperature * temperature +
                4.00198151E-10 * pressure * pressure * temperature * temperature * temperature +
                -2.28168319E-12 * pressure * pressure * temperature * temperature * temperature * temperature +
                3.61082786E-15 * pressure * pressure * temperature * temperature * temperature * temperature * temperature +
                4.43636503E-08 * pressure * pressure * pressure * temperature +
                -4.00216585E-10 * pressure * pressure * pressure * temperature * temperature +
                4.84004640E-13 * pressure * pressure * pressure * temperature * temperature * temperature +
                4.62111296E-15 * pressure * pressure * pressure * temperature * temperature * temperature * temperature +
                -1.14782821E-17 * pressure * pressure * pressure * temperature * temperature * temperature * temperature * temperature +
                -9.27422956E-11 * pressure * pressure * pressure * pressure * temperature +
                1.51998681E-12 * pressure * pressure * pressure * pressure * temperature * temperature +
                -7.32375067E-15 * pressure * pressure * pressure * pressure * temperature * temperature * temperature +
                1.18796695E-17 * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature +
                -1.76876876E-21 * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature * temperature +
                -1.78154648E-13 * pressure * pressure * pressure * pressure * pressure * temperature +
                6.58153119E-16 * pressure * pressure * pressure * pressure * pressure * temperature * temperature +
                -3.89487070E-19 * pressure * pressure * pressure * pressure * pressure * temperature * temperature * temperature +
                -1.12545824E-21 * pressure * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature +
                -4.74842644E-25 * pressure * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature * temperature
            ;
        }
        private static double CalculateEnthalpy(double pressure, double temperature)
        {
            // The trailing -61.14 shifts every result by a fixed amount.
            // CalculateTemperatureFromPressureAndEnthalpy and
            // CalculatePressureFromTemperatureAndEnthalpy add the same 61.14 back before
            // evaluating, so all three constants must change together. At both inputs 0 the result
            // is 183.874942 - 61.14 = 122.734942.
            return
                1.83874942E+02 +
                -7.35047261E-02 * pressure +
                -1.32248474E-04 * pressure * pressure +
                -3.19403233E-08 * pressure * pressure * pressure +
                1.86906110E-01 * temperature +
                -1.54846728E-05 * temperature * temperature +
                3.75392473E-07 * temperature * temperature * temperature +
                4.75145729E-04 * pressure * temperature +
                -1.26772481E-06 * pressure * temperature * temperature +
                9.59119473E-07 * pressure * pressure * temperature +
                -1.25014938E-09 * pressure * pressure * temperature * temperature +
                -6.1140000E+01
            ;
        }
        private static double CalculateEntropy(double pressure, double temperature)
        {
            // The trailing -0.1849 is the offset that CalculateTemperatureFromPressureAndEntropy
            // adds back, so the two constants must be kept equal. At both inputs 0 the result is
            // 0.497896363 - 0.1849 = 0.312996363.
            return
                4.97896363E-01 +
                -1.18692780E-03 * pressure +
                5.08881327E-06 * pressure * pressure +
                -1.01604363E-08 * pressure * pressure * pressure +
                2.96684910E-12 * pressure * pressure * pressure * pressure +
                2.59448386E-04 * temperature +
                1.36555489E-07 * temperature * temperature +
                1.37319643E-09 * temperature * temperature * temperature +
                -4.64198413E-12 * temperature * temperature * temperature * temperature +
                6.38104442E-06 * pressure * temperature +
                -3.11826416E-08 * pressure * temperature * temperature +
                5.22212435E-11 * pressure * temperature * temperature * temperature +
                -3.81564624E-08 * pressure * pressure * temperature +
                1.93563577E-10 * pressure * pressure * temperature * temperature +
                -3.26557972E-13 * pressure * pressure * temperature * temperature * temperature +
                8.20360927E-11 * pressure * pressure * pressure * temperature +
                -4.03960635E-13 * pressure * pressure * pressure * temperature * temperature +
                6.63355429E-16 * pressure * pressure * pressure * temperature * temperature * temperature +
                -0.18490000E+00
            ;
        }
        private static double CalculateTemperatureFromPressureAndEntropy(double pressure, double entropyx)
        {
            // Undoes the -0.1849 offset of CalculateEntropy, so the fit below sees entropy on its
            // unshifted scale; an input of 0.30 is evaluated as 0.4849.
            double entropy = entropyx + 0.18490000E+00;
            // The fit is fourth-degree in entropy and in pressure, with cross terms up to pressure
            // cubed times entropy cubed. The unshifted entropy, not the argument, is what every
            // entropy term uses.
            return
                -6.29379709E+03 +
                3.37896256E+01 * pressure +
                3.0093077E-01 * pressure * pressure +
                -6.91501664E-04 * pressure * pressure * pressure +
                -6.72073198E-09 * pressure * pressure * pressure * pressure +
                4.81101040E+04 * entropy +
                -1.48049339E+05 * entropy * entropy +
                2.08328005E+05 * entropy * entropy * entropy +
                -1.08244466E+05 * entropy * entropy * entropy * entropy +
                -1.52997781E+02 * pressure * entropy +
                2.00140729E+02 * pressure * entropy * entropy +
                -3.99539143E+01 * pressure * entropy * entropy * entropy +
                -2.33746485E+00 * pressure * pressure * entropy +
                5.85934567E+00 * pressure * pressure * entropy * entropy +
                -4.84604789E+00 * pressure * pressure * entropy * entropy * entropy +
                5.06409987E-03 * pressure * pressure * pressure * entropy +
                -1.21258808E-02 * pressure * pressure * pressure * entropy * entropy +
                9.64086934E-03 * pressure * pressure * pressure * entropy * entropy * entropy
            ;
        }
        private static double CalculateTemperatureFromPressureAndEnthalpy(double pressure, double enthalpyx)
        {
            // Adds back the 61.14 that CalculateEnthalpy subtracts, so an input of 120 is
            // evaluated as 181.14. The fit that follows is cubic in both pressure and shifted
            // enthalpy, with cross terms up to squared times squared.
            double enthalpy = enthalpyx + 61.1400000;
            return
                -1.48044731E+02 +
                5.45129376E+00 * pressure +
                -3.72001932E-03 * pressure * pressure +
                6.28630640E-08 * pressure * pressure * pressure +
                -8.19635237E+00 * enthalpy +
                7.38218086E-02 * enthalpy * enthalpy +
                -1.35096228E-04 * enthalpy * enthalpy * enthalpy +
                -4.52697137E-02 * pressure * enthalpy +
                9.60378740E-05 * pressure * enthalpy * enthalpy +
                3.11270487E-05 * pressure * pressure * enthalpy +
                -6.61145337E-08 * pressure * pressure * enthalpy * enthalpy
            ;
        }
        private static double CalculatePressureFromTemperatureAndEnthalpy(double temperature, double enthalpyx)
        {
            // Applies the same 61.14 shift to its enthalpy input, then evaluates a separate fit
            // that gives pressure from temperature and enthalpy. Because it is fitted
            // independently, it is not an exact algebraic inverse of CalculateEnthalpy.
            double enthalpy = enthalpyx + 61.1400000;
            return
                -7.70510046E+03 +
                -8.26209785E+00 * temperature +
                1.43846799E-02 * temperature * temperature +
                1.71169815E-05 * temperature * temperature * temperature +
                9.19415951E+01 * enthalpy +
                -2.45178440E-01 * enthalpy * enthalpy +
                -1.46155264E-04 * enthalpy * enthalpy * enthalpy +
                8.95665380E-02 * temperature * enthalpy +
                -1.72607676E-04 * temperature * enthalpy * enthalpy +
                -8.13221165E-05 * temperature * temperature * enthalpy +
                2.14279840E-07 * temperature * temperature * enthalpy * enthalpy
            ;
        }
        private static double CalculateSurfaceTension()
        {
            // Returns 0 for every state. The saturated R410A engine uses its own surface-tension
            // fit, not this one.
            return 0;
        }
    }
}
