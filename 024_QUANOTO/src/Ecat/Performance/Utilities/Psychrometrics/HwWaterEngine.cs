/*
 * Evaluates water-property correlations against absolute temperature in kelvin: saturation
 * pressure, density, enthalpy, entropy and specific heat for ice, liquid water and saturated
 * vapor. Each correlation reads one of the static coefficient arrays at the bottom, so editing an
 * entry changes every result that uses it. Specific heats are central differences of the enthalpy
 * functions. The vapor properties build on SaturatedVaporPressure_SI, which picks the ice or the
 * liquid pressure by temperature. The ice functions return 0 outside 173.15–273.16 K, while liquid
 * enthalpy and SaturatedVaporPressure_SI throw ArgumentOutOfRangeException outside their ranges.
 */
using System;

namespace QUANOTO.Ecat.Performance.Utilities.Psychrometrics
{
    public class HwWaterEngine
    {


        /// <summary>
        /// Saturated vapor pressure over ice [Kelvin][Pa]
        /// Isobar properties
        /// </summary>
        internal static double SaturatedVaporPressure_solid(double T)
        {
            var result = 0.0;
            // Out of range the method returns 0 rather than throwing; the other ice functions test
            // the same bounds.
            if (T >= 173.15 && T <= 273.16)
            {
                double log_sum = 0;
                // Builds ln p = m[0]/T + m[1] + m[2]T + m[3]T² + m[4]T³ + m[5]T⁴ + m[6]·ln T. The
                // exponent i − 1 makes the first term 1/T, and exponentiating the sum gives the
                // pressure.
                for (int i = 0; i < 6; i++)
                {
                    log_sum = log_sum + (m[i] * Math.Pow(T, (i - 1)));
                }
                log_sum = log_sum + (m[6] * Math.Log(T));
                result = Math.Exp(log_sum);
            }
            else
            {
                result = 0.0;
            }
            return result;
        }

        /// <summary>
        /// Density of ice [Kelvin][kg m_3]
        /// Isobar properties
        /// </summary>
        internal static double Density_solid(double T)
        {
            var result = 0.0;
            if (T >= 173.15 && T <= 273.16)
            {
                // Specific volume as a quadratic in T, with the coefficients scaled by the 1e-6
                // and 1e-9 factors; density is its reciprocal. Example: at T = 273.15 the
                // denominator is about 1090.9e-6, giving about 916.7.
                var denominator = 1070.003 * 0.000001 - 0.0249936 * 0.000001 * T + 0.371611 * 0.000000001 * T * T;
                result = 1 / denominator;
            }
            else
            {
                result = 0.0;
            }
            return result;
        }
        /// <summary>
        /// Enthalpy of ice [Kelvin] 173.150 - 273.16
        /// Isobar properties
        /// </summary>
        internal static double Enthalpy_solid(double T)
        {
            var result = 0.0;
            if (T >= 173.15 && T <= 273.16)
            {
                // Cubic in T from D[0]..D[3], then D[4] times the ice saturation pressure at the
                // same T. T is already in range here, so that call never takes its zero branch.
                for (int i = 0; i < 4; i++)
                {
                    result = result + (D[i] * Math.Pow(T, i));
                }
                result = result + (D[4] * SaturatedVaporPressure_solid(T));
            }
            else
            {
                result = 0.0;
            }
            return result;
        }

        /// <summary>
        /// Entropy of ice [Kelvin] 173.150 - 273.16
        /// Isobar properties
        /// </summary>
        internal static double Entropy_solid(double T)
        {
            var result = 0.0;
            if (T >= 173.15 && T <= 273.16)
            {

                // Sums E[0] + E[1]T + E[2]T² and E[3]·ln T, then adds (E[4] + E[5]T) times the gap
                // between 101325 Pa and the ice saturation pressure, scaled by 0.001.
                for (int i = 0; i < 3; i++)
                {
                    result = result + (E[i] * Math.Pow(T, (i)));
                }
                result = result + (E[3] * Math.Log(T));

                result = result + (E[4] + E[5] * T) * (101325.0 - SaturatedVaporPressure_solid(T)) * 0.001;
            }
            else
            {
                result = 0.0;
            }
            return result;
        }

        /// <summary>
        /// Specific heat of ice [Kelvin]
        /// Isobar properties
        /// </summary>
        internal static double Cp_solid(double T)
        {
            // Central difference of Enthalpy_solid over T ± 0.005. Both evaluations must lie
            // within 173.15–273.16 K for the slope to come from the correlation alone; an
            // evaluation outside that range yields 0.
            var h = 0.01d;
            var Cp = (Enthalpy_solid(T + h / 2) - Enthalpy_solid(T - h / 2)) / h;
            return Cp;
        }




        /// <summary>
        /// Saturated vapor pressure over liquid water [Kelvin][Pa]
        /// </summary>
        internal static double SaturatedVaporPressure_liquid(double T)
        {
            var logp_sum = 0.0;
            // Same form as the ice pressure: g[0]/T through g[4]T³, then g[5]·ln T. No range check
            // is made here; SaturatedVaporPressure_SI is the method that checks bounds before
            // calling this.
            for (int i = 0; i < 5; i++)
            {
                logp_sum = logp_sum + (g[i] * Math.Pow(T, (i - 1)));
            }
            logp_sum = logp_sum + (g[5] * Math.Log(T));
            return Math.Exp(logp_sum);
        }

        /// <summary>
        /// Density of liquid water [Kelvin][kgm_3]
        /// Isobar characteristic
        /// </summary>
        internal static double Density_liquid(double T)
        {
            double numerator = 0.0;
            // Rational fit: a fifth-degree polynomial in T from F[0]..F[5], divided by the linear
            // F[6] + F[7]T. No range check is made.
            for (int i = 0; i < 6; i++)
            {
                numerator = numerator + (F[i] * Math.Pow(T, i));
            }
            double demanitor = 0.0;
            for (int i = 6; i < 8; i++)
            {
                demanitor = demanitor + (F[i] * Math.Pow(T, (i - 6)));
            }

            return numerator / demanitor;
        }

        /// <summary>
        /// Enthalpy of liquid water [Kelvin]
        /// Isobar characteristic
        /// </summary>
        internal static double Enthalpy_liquid(double T)
        {
            var numerator = 0.0;
            // There are three temperature bands. A T on a shared boundary such as 373.125 takes
            // the earlier band because the conditions are tested in order.
            if (T >= 273.15 && T <= 373.125)
            {
                for (int i = 0; i < 5; i++)
                {
                    numerator = numerator + (L[i] * Math.Pow(T, (i)));
                }
                // Adds L[5] times 10 raised to L[6]·(T − 273.15); at 273.15 K this term equals
                // L[5].
                numerator = numerator + (L[5] * Math.Pow(10, (L[6] * (T - 273.15))));
            }
            else if (T >= 373.125 && T <= 403.128)
            {
                for (int i = 0; i < 5; i++)
                {
                    numerator = numerator + (M[i] * Math.Pow(T, (i)));
                }
            }
            else if (T >= 403.128 && T <= 473.15)
            {
                for (int i = 0; i < 5; i++)
                {
                    numerator = numerator + (M[i] * Math.Pow(T, (i)));
                }
                // T − 403.128 is non-negative in this band, so the fractional power 3.1 stays
                // defined, and the term is 0 at the band's lower edge.
                numerator = numerator - (M[5] * Math.Pow(T - 403.128, 3.1));
            }
            else
            {
                // Outside 273.15–473.15 K the method throws, so Cp_liquid and any other caller
                // must stay inside that range.
                throw new ArgumentOutOfRangeException();
            }

            var h = 0.01d;
            // Numerical slope of the liquid saturation pressure over T ± 0.005. The return line
            // multiplies it by T divided by the liquid density and by 0.001, and adds a fixed
            // −0.01214.
            var delta_T_P = (SaturatedVaporPressure_liquid(T + h / 2) - SaturatedVaporPressure_liquid(T - h / 2)) / h;

            return numerator + (-0.01214) + ((T / Density_liquid(T)) * delta_T_P * 0.001);
        }

        /// <summary>
        /// Specific heat of liquid water [Kelvin]
        /// Isobar properties
        /// </summary>
        internal static double Cp_liquid(double T)
        {
            var h = 0.01d;
            // Central difference of Enthalpy_liquid. That method throws outside 273.15–473.15 K,
            // so T must lie at least 0.005 K inside that range.
            var Cp = (Enthalpy_liquid(T + h / 2) - Enthalpy_liquid(T - h / 2)) / h;
            return Cp;
        }


        ///Density of vapor [Kelvin]
        ///Isobar property
        internal static double Density_vapor(double T)
        {

            // B′ and C′ scale P and P² in the specific-volume correction below. Both rise in
            // magnitude as T falls, because of the exp(k/T) factor.
            var B_prime_T = B_prime(T);
            var C_prime_T = C_prime(T);

            var P_SI = SaturatedVaporPressure_SI(T); // else unmet precondition error

            // R_water·1000 is 461.52. The ideal-gas volume R·T/P is multiplied by 1 + B′P + C′P²,
            // and the density is its reciprocal. P comes from SaturatedVaporPressure_SI, so any T
            // outside 173.16–473.15 K throws.
            var specficVolume =
            R_water * 1000.0 * T / P_SI * (1 + B_prime_T * P_SI + C_prime_T * Math.Pow(P_SI, 2));

            var density_vapor = 1 / specficVolume;
            return density_vapor;
        }

        internal static double B_prime(double T)
        {
            return 0.7 * Math.Pow(10, -8) - 0.147184 * Math.Pow(10, -8) * Math.Exp(1734.29 / T);
        }
        internal static double B_prime_dT(double T)
        {
            // Derivative of B_prime with respect to T: the constant term drops out, and d/dT of
            // −c·e^(k/T) is c·e^(k/T)·k/T².
            return 0.147184 * Math.Pow(10, -8) * Math.Exp(1734.29 / T) * 1734.29 / Math.Pow(T, 2);
        }

        internal static double C_prime(double T)
        {
            return 0.104 * Math.Pow(10, -14) - 0.335297 * Math.Pow(10, -17) * Math.Exp(3645.090 / T);
        }
        internal static double C_prime_dT(double T)
        {
            // Derivative of C_prime with respect to T, formed the same way as B_prime_dT.
            return 0.335297 * Math.Pow(10, -17) * Math.Exp(3645.090 / T) * 3645.090 / Math.Pow(T, 2);
        }

        /// <summary>
        /// Enthalpy of vapor [Kelvin]
        /// Isobar property
        /// </summary>
        internal static double Enthalpy_vapor(double T)
        {

            // Enthalpy of water vapor
            double hv = 0.0;
            // Fifth-degree polynomial in T, from the constant a[0] through a[5]T⁵.
            for (int i = 0; i < 6; i++)
            {
                hv = hv + (a[i] * Math.Pow(T, i));
            }

            // Subtracts R·T²·(dB′/dT)·P and then half of R·T²·(dC′/dT)·P², where P is the
            // saturation pressure at T. Each line calls SaturatedVaporPressure_SI, so an
            // out-of-range T throws.
            hv = hv - (R_water * Math.Pow(T, 2) * B_prime_dT(T) * SaturatedVaporPressure_SI(T));
            hv = hv - ((0.5 * R_water * Math.Pow(T, 2) * C_prime_dT(T) * Math.Pow(SaturatedVaporPressure_SI(T), 2)));

            return hv;
        }

        /// <summary>
        /// N/m^2
        /// </summary>
        internal static double SaturatedVaporPressure_SI(double T)
        {
            // A T between 273.15 and 273.16 passes both tests and takes the ice branch because
            // that branch is checked first. The lower bound, 173.16, is 0.01 K above the bound the
            // ice functions use.
            if (T >= 173.16 && T <= 273.16)
            {
                return SaturatedVaporPressure_solid(T);
            }
            else if (T >= 273.15 && T <= 473.15)
            {
                return SaturatedVaporPressure_liquid(T);
            }
            else
            {
                throw new ArgumentOutOfRangeException("Temperature out of range");
            }
        }

        public static void Testing()
        {
            var T = 273.15;
            var density_solid = Density_solid(T);
            var specificVolume_solid = 1 / density_solid;
            var enthalpy_solid = Enthalpy_solid(T);
            var density_liquid = Density_liquid(T);
            var specificVolume_liquid = 1 / density_liquid;
            var enthalpy_liquid = Enthalpy_liquid(T);
            var density_vapor = Density_vapor(T);
            var specificVolume_vapor = 1 / density_vapor;
            var enthalpy_vapor = Enthalpy_vapor(T);
        }



        /// <summary>
        /// Gas constant, used scaled by 1000 in Density_vapor and unscaled in the two correction
        /// terms of Enthalpy_vapor.
        /// </summary>
        internal static double R_water = 0.46152;

        /// <summary>
        /// Ice saturation pressure: entries 0–5 multiply T⁻¹ through T⁴, and entry 6 multiplies ln
        /// T. These arrays are mutable static fields shared by every call.
        /// </summary>
        internal static double[] m = new double[]{
                                                  -0.56745359 * Math.Pow(10,4),
                                                   0.63925247 * Math.Pow(10,1),
                                                  -0.9677843 * Math.Pow(10,-2),
                                                   0.62215701 * Math.Pow(10,-6),
                                                   0.20747825 * Math.Pow(10, -8),
                                                  -0.9484024 * Math.Pow(10, -12),
                                                   0.41635019 * Math.Pow(10, 1)
        };

        /// <summary>
        /// Ice enthalpy: entries 0–3 are polynomial coefficients, and entry 4 multiplies the ice
        /// saturation pressure.
        /// </summary>
        internal static double[] D = new double[]{
                                              -647.595,
                                              0.274292,
                                              0.00291058300000000,
                                              1.083437E-06,
                                              0.00000107
        };


        /// <summary>
        /// Ice entropy: entries 0–2 are polynomial coefficients, 3 multiplies ln T, and 4 and 5
        /// form the linear factor of the pressure term.
        /// </summary>
        internal static double[] E = new double[]{
                                                -4.470727,
                                                 0.00582109,
                                                 1.625155E-06,
                                                 0.274292,
                                                -2.4993600000000E-08,
                                                 7.432880E-10
        };


        /// <summary>
        /// Liquid saturation pressure: entries 0–4 multiply T⁻¹ through T³, and entry 5 multiplies
        /// ln T.
        /// </summary>
        internal static double[] g = new double[]{
                                                 -0.58002206 * Math.Pow(10, 4),
                                                  0.13914993 * Math.Pow(10, 1),
                                                 -0.48640239 * Math.Pow(10, -1),
                                                  0.41764768 * Math.Pow(10, -4),
                                                 -0.14452093 * Math.Pow(10, -7),
                                                  0.65459673 * Math.Pow(10, 1)
        };

        /// <summary>
        /// Liquid density: entries 0–5 form the numerator and 6–7 the denominator.
        /// </summary>
        internal static double[] F = new double[]{
                                                 -0.2403360201 * Math.Pow(10, 4),
                                                 -0.140758895 * Math.Pow(10, 1),
                                                  0.1068287657 * Math.Pow(10, 0),
                                                 -0.2914492351 * Math.Pow(10, -3),
                                                  0.373497936 * Math.Pow(10, -6),
                                                 -0.21203787 * Math.Pow(10, -9),
                                                 -0.3424442728 * Math.Pow(10, 1),
                                                  0.1619785 * Math.Pow(10, -1)
        };

        /// <summary>
        /// Lowest liquid-enthalpy band: entries 0–4 are the polynomial, and 5 and 6 are the
        /// coefficient and rate of the exponential term.
        /// </summary>
        internal static double[] L = new double[]{
                                                  -0.1141138 * Math.Pow(10, 4),
                                                   0.41930463 * Math.Pow(10, 1),
                                                  -0.8134865 * Math.Pow(10, -4),
                                                   0.1451133 * Math.Pow(10, -6),
                                                  -0.100523 * Math.Pow(10, -9),
                                                  -0.563473 * Math.Pow(10, 0),
                                                  -0.036 * Math.Pow(10, 0)
        };


        /// <summary>
        /// Upper two liquid-enthalpy bands: entries 0–4 are the shared polynomial, and 5 is used
        /// only by the power term of the top band.
        /// </summary>
        internal static double[] M = new double[]{
                                                  -0.1141837121 * Math.Pow(10, 4),
                                                   0.4194325677 * Math.Pow(10, 1),
                                                  -0.6908894163 * Math.Pow(10, -4),
                                                   0.1055553020 * Math.Pow(10, -6),
                                                  -0.7111382234 * Math.Pow(10, -10),
                                                   0.6059000000 * Math.Pow(10, -6)
        };




        /// <summary>
        /// Vapor enthalpy polynomial coefficients, from the constant up to T⁵.
        /// </summary>
        internal static double[] a = new double[]{
                                                  0.19979800 * Math.Pow(10, 4),
                                                  0.18035706 * Math.Pow(10, 1),
                                                  0.36400463 * Math.Pow(10, -3),
                                                 -0.14677622 * Math.Pow(10, -5),
                                                  0.28726608 * Math.Pow(10, -8),
                                                 -0.17508262 * Math.Pow(10, -11)
        };
    }
}
