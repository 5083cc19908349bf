/*
 * Evaluates R410A vapor properties from curve-fit polynomials in pressure and temperature and
 * exposes them as delegates on a VaporEngine returned by GetEngine. Each fit is a closed-form
 * expression with no iteration, lookup or range check, so every input is evaluated the same way.
 * Enthalpy and entropy outputs are shifted by fixed offsets. The inverse fits that take enthalpy
 * or entropy as input add the same offsets back first, so both sides must be changed together. The
 * Prandtl number is not fitted; it is combined from the specific heat, viscosity and conductivity
 * fits.
 */
using QUANOTO.Domain.Interfaces;
using System;

namespace QUANOTO.Calculations.Domain.Objects.Fluids.Engines
{
    /// <summary>
    /// Stateless: every method is static, and all but GetEngine are private.
    /// </summary>
    public class EesR410AVaporEngine
    {
        /// <summary>
        /// Builds a new VaporEngine on each call. The methods it points to keep no state, so
        /// separate engines behave alike.
        /// </summary>
        public static IVaporEngine GetEngine()
        {
            // CalculateSpecificVolume is left null, so callers must check it before invoking it or
            // a NullReferenceException follows.
            var engine = new VaporEngine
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
                FluidState = FluidState.Vapor
            };

            return engine;
        }
        /// <summary>
        /// Returns Btu/hr-ft-°F
        /// </summary>
        /// <param name="pressure">psi</param>
        /// <param name="temperature">F</param>
        static private double CalculateConductivity(double pressure, double temperature)
        {
            // A polynomial of degree three in pressure and in temperature, with mixed terms up to
            // pressure squared times temperature squared. At pressure 0 and temperature 0 it
            // returns the constant 0.00585542242.
            double conductivity = 0.00585542242 + 0.00000328465795 * pressure + 0.0000000193084289 * pressure * pressure +
                0.00000000000756353939 * pressure * pressure * pressure + 0.0000236694142 * temperature + 0.00000000193148919 * temperature * temperature -
                0.0000000000161532751 * temperature * temperature * temperature - 0.00000000718922183 * pressure * temperature + 0.0000000000582058614 * pressure * temperature * temperature -
                0.000000000157971113 * pressure * pressure * temperature + 0.000000000000224844149 * pressure * pressure * temperature * temperature;

            //Returned in BTU/hr.ft.F
            return conductivity;
        }
        /// <summary>
        /// Returns psi from temperature given in F
        /// </summary>
        /// <param name="saturationTemperature">F</param>
        static private double CalculatePressure(double saturationTemperature)
        {
            // A sixth-degree polynomial in saturation temperature. At 0 F only the constant term
            // remains, giving 62.9231655 psi.
            double vaporPressure = 62.9231655 + 1.29015394 * saturationTemperature + 0.0100871063 * saturationTemperature * saturationTemperature + 0.0000353765651 * saturationTemperature * saturationTemperature * saturationTemperature +
                0.000000054440383 * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature - 0.00000000034424211 * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature +
                0.00000000000205808847 * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature * saturationTemperature;

            return vaporPressure;
        }

        static private double CalculateSaturationTemperatureFromPressure(double pressure)
        {
            // A sixth-degree polynomial in pressure, fitted separately rather than solved from
            // CalculatePressure. Feeding one method's output into the other therefore does not in
            // general return the starting value. At pressure 0 the constant gives -76.2024652.
            double saturationTemperature = -76.2024652 + 1.73162276 * pressure - 0.0107401807 * pressure * pressure + 0.0000437617206 * pressure * pressure * pressure -
                0.00000010004041 * pressure * pressure * pressure * pressure + 0.000000000117223432 * pressure * pressure * pressure * pressure * pressure -
                0.0000000000000546981503 * pressure * pressure * pressure * pressure * pressure * pressure;
            return saturationTemperature;
        }
        /// <summary>
        /// Returns lb/ft.hr (centipoise)
        /// </summary>
        /// <param name="pressure">PSI</param>
        /// <param name="temperature">F</param>
        static private double CalculateDynamicVisocity(double pressure, double temperature)
        {
            // Cubic in each of pressure and temperature, with mixed terms up to pressure squared
            // times temperature squared; the same layout as the conductivity fit.
            double viscosity = 0.0254308731 - 0.000012484445 * pressure + 0.000000117901358 * pressure * pressure + 0.0000000000400271665 * pressure * pressure * pressure +
                0.000059111906 * temperature - 0.00000000398954048 * temperature * temperature - 0.0000000000661629317 * temperature * temperature * temperature +
                0.0000000356280254 * pressure * temperature + 0.000000000209348461 * pressure * temperature * temperature - 0.000000000847072667 * pressure * pressure * temperature +
                0.00000000000115126885 * pressure * pressure * temperature * temperature;
            return viscosity;
        }
        /// <summary>
        /// Returns Btu/lb-F
        /// </summary>
        /// <param name="pressure">psia</param>
        /// <param name="temperature">F</param>
        static private double CalculateSpecificHeat(double pressure, double temperature)
        {
            // This sum is the logarithm of specific heat. Pure terms run to the sixth power in
            // pressure and in temperature, and mixed terms to the fifth power in each.
            double cp = -1.70077746 + 0.00118774944 * pressure + 0.0000584160883 * pressure * pressure - 0.000000128239910 * pressure * pressure * pressure - 0.00000000110664651 * pressure * pressure * pressure * pressure +
                0.00000000000596628266 * pressure * pressure * pressure * pressure * pressure + 0.000000000000000143928638 * pressure * pressure * pressure * pressure * pressure * pressure + 0.0010498518 * temperature -
                0.0000267635027 * temperature * temperature + 0.000000262735479 * temperature * temperature * temperature - 0.000000000422110446 * temperature * temperature * temperature * temperature -
                0.00000000000246709613 * temperature * temperature * temperature * temperature * temperature + 0.0000000000000065443638 * temperature * temperature * temperature * temperature * temperature * temperature -
                0.00000949210046 * pressure * temperature + 0.0000015587874 * pressure * temperature * temperature - 0.0000000204707292 * pressure * temperature * temperature * temperature +
                0.0000000000892562510 * pressure * temperature * temperature * temperature * temperature - 0.000000000000128395795 * pressure * temperature * temperature * temperature * temperature * temperature -
                0.00000209676798 * pressure * pressure * temperature + 0.00000000806611508 * pressure * pressure * temperature * temperature + 0.000000000101245213 * pressure * pressure * temperature * temperature * temperature -
                0.000000000000723624198 * pressure * pressure * temperature * temperature * temperature * temperature + 0.00000000000000124608529 * pressure * pressure * temperature * temperature * temperature * temperature * temperature +
                0.0000000145493052 * pressure * pressure * pressure * temperature - 0.000000000151260135 * pressure * pressure * pressure * temperature * temperature + 0.000000000000318181501 * pressure * pressure * pressure * temperature * temperature * temperature +
                0.00000000000000110126308 * pressure * pressure * pressure * temperature * temperature * temperature * temperature - 0.00000000000000000347615836 * pressure * pressure * pressure * temperature * temperature * temperature * temperature * temperature -
                0.0000000000218312728 * pressure * pressure * pressure * pressure * temperature + 0.000000000000482295240 * pressure * pressure * pressure * pressure * temperature * temperature - 0.00000000000000261400803 * pressure * pressure * pressure * pressure * temperature * temperature * temperature +
                0.00000000000000000494362933 * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature - 0.0000000000000000000018939948 * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature * temperature -
                0.000000000000091236174 * pressure * pressure * pressure * pressure * pressure * temperature + 0.000000000000000480247075 * pressure * pressure * pressure * pressure * pressure * temperature * temperature -
                0.00000000000000000113564206 * pressure * pressure * pressure * pressure * pressure * temperature * temperature * temperature + 0.00000000000000000000145542878 * pressure * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature -
                0.00000000000000000000000142027953 * pressure * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature * temperature;

            // Exponentiating turns the fitted logarithm into specific heat and keeps it positive
            // for any input. A sum of 0 gives 1, and a sum of -1 gives about 0.368.
            cp = Math.Exp(cp);

            return cp;
        }
        /// <summary>
        /// Computes cp times viscosity over conductivity from three fits at the same inputs. With
        /// the documented units Btu/lb-F, lb/ft-hr and Btu/hr-ft-F, the units cancel to a pure
        /// number. A conductivity of zero yields infinity or NaN under double arithmetic, not an
        /// exception.
        /// </summary>
        static private double CalculatePrandtlNumber(double Pressure, double Temperature)
        {
            double SpecificHeat = CalculateSpecificHeat(Pressure, Temperature);
            double Conductivity = CalculateConductivity(Pressure, Temperature);
            double Viscosity = CalculateDynamicVisocity(Pressure, Temperature);

            double PrandtlNumber = SpecificHeat * Viscosity / Conductivity;

            return PrandtlNumber;
        }
        /// <summary>
        /// Returns lb/ft3 (?)
        /// </summary>
        /// <param name="pressure">psi</param>
        /// <param name="temperature">F</param>
        static private double CalculateDensity(double pressure, double temperature)
        {
            // Pure terms run up to the sixth power in pressure and temperature, and mixed terms up
            // to the fifth power in each. At pressure 0 and temperature 0 the result is
            // 0.106401312.
            double density = 0.106401312 + 0.00795475521 * pressure + 0.000156304174 * pressure * pressure - 0.000000682082599 * pressure * pressure * pressure -
                0.00000000144769548 * pressure * pressure * pressure * pressure + 0.0000000000134933993 * pressure * pressure * pressure * pressure * pressure +
                0.000000000000000454346902 * pressure * pressure * pressure * pressure * pressure * pressure - 0.00087645704 * temperature - 0.0000697953483 * temperature * temperature + 0.000000863318811 * temperature * temperature * temperature -
                0.00000000323893475 * temperature * temperature * temperature * temperature + 0.00000000000361724486 * temperature * temperature * temperature * temperature * temperature +
                0.000000000000000580310568 * temperature * temperature * temperature * temperature * temperature * temperature + 0.0000925834354 * pressure * temperature +
                0.00000267062678 * pressure * temperature * temperature - 0.0000000425797962 * pressure * temperature * temperature * temperature + 0.000000000185374733 * pressure * temperature * temperature * temperature * temperature -
                0.000000000000255194945 * pressure * temperature * temperature * temperature * temperature * temperature - 0.00000469287718 * pressure * pressure * temperature + 0.00000000294910076 * pressure * pressure * temperature * temperature +
                0.000000000400198151 * pressure * pressure * temperature * temperature * temperature - 0.00000000000228168319 * pressure * pressure * temperature * temperature * temperature * temperature +
                0.00000000000000361082786 * pressure * pressure * temperature * temperature * temperature * temperature * temperature + 0.0000000443636503 * pressure * pressure * pressure * temperature -
                0.000000000400216585 * pressure * pressure * pressure * temperature * temperature + 0.000000000000484004640 * pressure * pressure * pressure * temperature * temperature * temperature +
                0.00000000000000462111296 * pressure * pressure * pressure * temperature * temperature * temperature * temperature -
                0.0000000000000000114782821 * pressure * pressure * pressure * temperature * temperature * temperature * temperature * temperature -
                0.0000000000927422956 * pressure * pressure * pressure * pressure * temperature + 0.00000000000151998681 * pressure * pressure * pressure * pressure * temperature * temperature -
                0.00000000000000732375067 * pressure * pressure * pressure * pressure * temperature * temperature * temperature +
                0.0000000000000000118796695 * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature -
                0.00000000000000000000176876876 * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature * temperature - 0.000000000000178154648 * pressure * pressure * pressure * pressure * pressure * temperature +
                0.000000000000000658153119 * pressure * pressure * pressure * pressure * pressure * temperature * temperature - 0.000000000000000000389487070 * pressure * pressure * pressure * pressure * pressure * temperature * temperature * temperature -
                0.00000000000000000000112545824 * pressure * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature -
                0.000000000000000000000000474842644 * pressure * pressure * pressure * pressure * pressure * temperature * temperature * temperature * temperature * temperature;

            return density;
        }
        static private double CalculateEnthalpy(double pressure, double temperature)
        {
            // Cubic in pressure and in temperature alone, with mixed terms up to pressure squared
            // times temperature squared. This is the value before the datum shift.
            double h = 183.874942 - 0.0735047261 * pressure - 0.000132248474 * pressure * pressure - 0.0000000319403233 * pressure * pressure * pressure +
                0.18690611 * temperature - 0.0000154846728 * temperature * temperature + 0.000000375392473 * temperature * temperature * temperature +
                0.000475145729 * pressure * temperature - 0.00000126772481 * pressure * temperature * temperature + 0.000000959119473 * pressure * pressure * temperature - 0.00000000125014938 * pressure * pressure * temperature * temperature;//btu/lb

            // CalculateTemperatureFromPressureAndEnthalpy and
            // CalculatePressureFromTemperatureAndEnthalpy add 61.14 back, so changing this offset
            // means changing theirs to match.
            h += -61.14; //Modified to have an enthalpy of 0 Btu = lb at the vapor saturation line for R-410A @ 20 F

            return h;
        }
        static private double CalculateEntropy(double pressure, double temperature)
        {
            // Pure terms run up to the fourth power in each input, and mixed terms up to pressure
            // cubed times temperature cubed. The datum shift follows.
            double entropyy = 0.497896363 - 0.0011869278 * pressure + 0.00000508881327 * pressure * pressure -
                0.0000000101604363 * pressure * pressure * pressure + 0.0000000000029668491 * pressure * pressure * pressure * pressure +
                0.000259448386 * temperature + 0.000000136555489 * temperature * temperature + 0.00000000137319643 * temperature * temperature * temperature -
                0.00000000000464198413 * temperature * temperature * temperature * temperature + 0.00000638104442 * pressure * temperature -
                0.0000000311826416 * pressure * temperature * temperature + 0.0000000000522212435 * pressure * temperature * temperature * temperature -
                0.0000000381564624 * pressure * pressure * temperature + 0.000000000193563577 * pressure * pressure * temperature * temperature -
                0.000000000000326557972 * pressure * pressure * temperature * temperature * temperature +
                0.0000000000820360927 * pressure * pressure * pressure * temperature - 0.000000000000403960635 * pressure * pressure * pressure * temperature * temperature +
                0.000000000000000663355429 * pressure * pressure * pressure * temperature * temperature * temperature;

            // CalculateTemperatureFromPressureAndEntropy adds 0.1849 back before its fit, so the
            // two offsets must stay equal.
            entropyy += -0.1849; //Shifted to zero, BTU/lb-F @ 20F

            return entropyy;
        }
        static private double CalculateTemperatureFromPressureAndEntropy(double pressure, double entropyx)
        {
            // Undoes the -0.1849 shift from CalculateEntropy, because this fit takes entropy on
            // its unshifted scale. An input of 0 is evaluated as 0.1849.
            double entropy = entropyx + 0.1849;
            // Pure terms run up to the fourth power in pressure and in entropy, with mixed terms
            // up to pressure cubed times entropy cubed.
            double temperature = -6293.79709 + 33.7896256 * pressure + 0.30093077 * pressure * pressure - 0.000691501664 * pressure * pressure * pressure -
                0.00000000672073198 * pressure * pressure * pressure * pressure + 48110.104 * entropy - 148049.339 * entropy * entropy + 208328.005 * entropy * entropy * entropy -
                108244.466 * entropy * entropy * entropy * entropy - 152.997781 * pressure * entropy + 200.140729 * pressure * entropy * entropy -
                39.9539143 * pressure * entropy * entropy * entropy - 2.33746485 * pressure * pressure * entropy + 5.85934567 * pressure * pressure * entropy * entropy -
                4.84604789 * pressure * pressure * entropy * entropy * entropy + 0.00506409987 * pressure * pressure * pressure * entropy - 0.0121258808 * pressure * pressure * pressure * entropy * entropy +
                0.00964086934 * pressure * pressure * pressure * entropy * entropy * entropy;
            return temperature;
        }
        static private double CalculateTemperatureFromPressureAndEnthalpy(double pressure, double enthalpyx)
        {
            // Undoes the -61.14 shift from CalculateEnthalpy so the fit sees its own enthalpy
            // scale. An input of 0 is evaluated as 61.14.
            double enthalpy = enthalpyx + 61.14;
            // Cubic in pressure and in enthalpy, with mixed terms up to pressure squared times
            // enthalpy squared.
            double temperature = -148.044731 + 5.45129376 * pressure - 0.00372001932 * pressure * pressure +
                0.0000000628630640 * pressure * pressure * pressure - 8.19635237 * enthalpy + 0.0738218086 * enthalpy * enthalpy -
                0.000135096228 * enthalpy * enthalpy * enthalpy - 0.0452697137 * pressure * enthalpy + 0.000096037874 * pressure * enthalpy * enthalpy +
                0.0000311270487 * pressure * pressure * enthalpy - 0.0000000661145337 * pressure * pressure * enthalpy * enthalpy;
            return temperature;
        }

        static private double CalculatePressureFromTemperatureAndEnthalpy(double temperature, double enthalpyx)
        {
            // Applies the same +61.14 shift as the temperature-from-enthalpy inverse, for the same
            // reason.
            double enthalpy = enthalpyx + 61.14;
            // Cubic in temperature and in enthalpy, with mixed terms up to temperature squared
            // times enthalpy squared. Solves for pressure given temperature and shifted enthalpy.
            double pressure = -7705.10046 - 8.26209785 * temperature + 0.0143846799 * temperature * temperature + 0.0000171169815 * temperature * temperature * temperature +
                91.9415951 * enthalpy - 0.24517844 * enthalpy * enthalpy - 0.000146155264 * enthalpy * enthalpy * enthalpy +
                0.089566538 * temperature * enthalpy - 0.000172607676 * temperature * enthalpy * enthalpy - 0.0000813221165 * temperature * temperature * enthalpy +
                0.000000214279840 * temperature * temperature * enthalpy * enthalpy;
            return pressure;
        }

        /// <summary>
        /// Takes no inputs and returns zero on every call.
        /// </summary>
        static double CalculateSurfaceTension()
        {
            double sigma = 0;
            return sigma;
        }
    }
}
