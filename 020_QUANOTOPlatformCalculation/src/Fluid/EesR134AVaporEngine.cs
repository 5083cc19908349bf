/*
 * Builds a vapor-state R134a fluid engine whose property calculations are fixed-coefficient curve
 * fits. GetEngine binds the private static methods below as delegates onto a VaporEngine tagged
 * with the Ees engine type, and callers reach the fits through that object. Each fit turns its
 * inputs into tables of powers with propmat, then sums coefficients times those powers and their
 * cross products. Specific heat is the exponential of such a sum, and the saturation-temperature
 * and pressure–entropy fits use powers of the natural log of pressure. The Prandtl number
 * evaluates three other fits at the same state, and no state is kept between calls.
 */
using QUANOTO.Platform.Domain.Enum;
using System;

namespace QUANOTO.Platform.Calculation.Fluid
{
    using Math = System.Math;
    /// <summary>
    /// Has no fields and no instance members; only GetEngine and CriticalPressure are public, so
    /// the other fits are reached through the delegates GetEngine assigns.
    /// </summary>
    class EesR134AVaporEngine
    {
        /// <summary>
        /// Creates a new VaporEngine on every call, so callers never share one engine object,
        /// although its delegates all point at the same static methods.
        /// </summary>
        public static IVaporEngine GetEngine()
        {
            // Method groups become delegates here, so property names need not match method names:
            // CalculatePrandtl runs CalculatePrandtlNumber, CalculateViscosity runs
            // CalculateDynamicVisocity, CalculateSaturationTemperature runs
            // CalculateSaturationTemperatureFromPressure, and CalculateCriticalPressure runs
            // CriticalPressure. CalculateSpecificVolume is assigned null, so the engine carries no
            // delegate for it.
            return new VaporEngine()
            {
                CalculateConductivity = CalculateConductivity,
                CalculateDensity = CalculateDensity,
                CalculateEnthalpy = CalculateEnthalpy,
                CalculateEntropy = CalculateEntropy,
                CalculatePrandtl = CalculatePrandtlNumber,
                CalculateCriticalPressure = CriticalPressure,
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
                FluidType = FluidType.R134a,
                FluidState = FluidState.Vapor,
            };
        }
        /// <summary>
        /// Returns the powers of property from 0 to nterms, so a fit can write T[i] or p[i] for the
        /// i-th power. For example, propmat(2, 3) gives [1, 2, 4, 8], and nterms 0 gives just [1].
        /// nterms must be at least 0, because index 0 is always written.
        /// </summary>
        private static double[] propmat(double property, int nterms)
        {
            double[] x = new double[nterms + 1];
            x[0] = 1.0;

            // Each entry is the previous one times property, so a table of n powers costs n
            // multiplications.
            for (int i = 1; i < nterms + 1; i++)
            {
                x[i] = x[i - 1] * property;
            }
            return x;
        }
        /// <summary>
        /// Cubic in pressure and in temperature alone, plus cross terms in which neither variable
        /// goes above the square. At pressure 0 and temperature 0 only the constant survives,
        /// giving 0.00588673415.
        /// </summary>
        private static double CalculateConductivity(double pressure, double temperature)
        {
            // This fit needs no power above 3, so the tables stop at nterms 3 instead of the 6
            // used by the larger fits.
            double[] Temperature = propmat(temperature, 3);
            double[] Pressure = propmat(pressure, 3);
            double _conductivity_vapor = 0.00588673415 + 0.000000327520158 * Pressure[1] + 0.000000000950799934 * Pressure[2] + 1.00767129e-12 * Pressure[3] + 0.0000297084290 * Temperature[1] - 0.0000000292009319 * Temperature[2] - 9.42708378e-13 * Temperature[3] - 0.00000000231041878 * Pressure[1] * Temperature[1] + 8.71574582e-12 * Pressure[1] * Temperature[2] - 4.44259876e-12 * Pressure[2] * Temperature[1] - 7.07457875e-15 * Pressure[2] * Temperature[2];
            return _conductivity_vapor;
        }
        /// <summary>
        /// Sixth-degree polynomial in saturation temperature alone; at temperature 0 it returns the
        /// constant 21.1965484.
        /// </summary>
        private static double CalculatePressure(double saturationTemperature)
        {
            double[] T = propmat(saturationTemperature, 6);
            double _pressure_vapor = 21.1965484 + 0.499356965 * T[1] + 0.00454783905 * T[2] + 0.0000188260792 * T[3] + 0.0000000557467973 * T[4] - 0.000000000291990595 * T[5] + 8.5532795e-13 * T[6];
            return _pressure_vapor;                
        }
        /// <summary>
        /// Sixth-degree polynomial in the natural log of pressure, so pressure must be positive.
        /// Math.Log gives NaN below zero and negative infinity at zero, and either leaves the sum
        /// non-finite. At pressure 1 the log is 0 and the result is -139.948852.
        /// </summary>
        private static double CalculateSaturationTemperatureFromPressure(double pressure)
        {
            double[] lnP = propmat(Math.Log(pressure), 6);

            double _Tsat = -139.948852 + 96.2126639 * lnP[1] - 47.9065985 * lnP[2] + 18.0712374 * lnP[3] - 3.5280963 * lnP[4] + 0.367578033 * lnP[5] - 0.0154613824 * lnP[6];
            return _Tsat;   
        }
        /// <summary>
        /// Has each variable alone up to the sixth power, plus every cross term T^i·p^j with i and
        /// j from 1 to 5. The sixth powers appear only in the single-variable terms.
        /// </summary>
        private static double CalculateDynamicVisocity(double pressure, double temperature)
        {
            double[] T = propmat(temperature, 6);
            double[] p = propmat(pressure, 6);

            double _viscosity_vap = 0.0245095994 + 0.0000299650977 * p[1] - 0.00000160755175 * p[2] + 0.0000000273646771 * p[3] - 0.0000000000405588275 * p[4] - 3.85230774e-13 * p[5] + 7.25697758e-18 * p[6]
                + 0.0000494552004 * T[1] + 0.000000174707122 * T[2] - 0.00000000181927810 * T[3] + 0.00000000000560111345 * T[4] + 7.90283419e-16 * T[5] - 1.77047700e-17 * T[6]
                + 0.0000000371401013 * T[1] * p[1] - 0.0000000203982669 * T[2] * p[1] + 0.000000000257501268 * T[3] * p[1] - 0.00000000000112517934 * T[4] * p[1] + 1.62954531e-15 * T[5] * p[1]
                + 0.0000000321837473 * p[2] * T[1] + 0.000000000102012109 * T[2] * p[2] - 0.00000000000423787935 * T[3] * p[2] + 0.0000000000000231042071 * T[4] * p[2] - 3.74037257e-17 * T[5] * p[2]
                - 9.14030759e-10 * p[3] * T[1] + 8.50249318e-12 * T[2] * p[3] - 2.49062235e-14 * T[3] * p[3] - 1.31146939e-17 * T[4] * p[3] + 1.10496641e-19 * T[5] * p[3]
                + 3.27229783e-12 * p[4] * T[1] - 4.56238463e-14 * T[2] * p[4] + 2.43993812e-16 * T[3] * p[4] - 5.35731002e-19 * T[4] * p[4] + 3.70470097e-22 * T[5] * p[4]
                + 5.24548101e-15 * T[1] * p[5] - 1.90725560e-17 * T[2] * p[5] - 2.03766109e-20 * T[3] * p[5] + 2.10884114e-22 * T[4] * p[5] - 2.57467603e-25 * T[5] * p[5];

            return _viscosity_vap;
        }
        /// <summary>
        /// Exponential of a polynomial laid out like the viscosity fit, so the result is positive
        /// for any finite exponent. At pressure 0 and temperature 0 it is exp(-1.74438302), about
        /// 0.175.
        /// </summary>
        private static double CalculateSpecificHeat(double pressure, double temperature)
        {
            double[] T = propmat(temperature, 6);
            double[] p = propmat(pressure, 6);

            double _cp_vap = Math.Exp(-1.74438302 + 0.00842925344 * p[1] - 0.000233519698 * p[2] + 0.00000424840321 * p[3] + 0.00000000379843057 * p[4] - 8.95092671e-11 * p[5] + 1.15797136e-15 * p[6]
             + 0.00118983159 * T[1] + 0.0000276891205 * T[2] - 3.40951648e-07 * T[3] + 1.28650449e-09 * T[4] - 9.10627114e-13 * T[5] - 2.00983791e-15 * T[6]
             - 0.0000756559364 * T[1] * p[1] - 2.53432474e-06 * T[2] * p[1] + 3.95791093e-08 * T[3] * p[1] - 1.8631423e-10 * T[4] * p[1] + 2.82403501e-13 * T[5] * p[1]
             + 0.00000570094104 * p[2] * T[1] + 0.00000000492812625 * T[2] * p[2] - 6.37461786e-10 * T[3] * p[2] + 3.76520785e-12 * T[4] * p[2] - 6.34580424e-15 * T[5] * p[2]
             - 0.000000163382778 * p[3] * T[1] + 1.71137370e-09 * T[2] * p[3] - 6.34686139e-12 * T[3] * p[3] + 4.38213603e-15 * T[4] * p[3] + 1.16061870e-17 * T[5] * p[3]
             + 3.6030834e-10 * p[4] * T[1] - 6.64362755e-12 * T[2] * p[4] + 4.01362244e-14 * T[3] * p[4] - 9.71000353e-17 * T[4] * p[4] + 7.65106122e-20 * T[5] * p[4]
             + 1.45232685e-12 * p[5] * T[1] - 8.09028302e-15 * T[2] * p[5] + 1.61432433e-17 * T[3] * p[5] - 1.09659693e-21 * T[4] * p[5] - 1.82211392e-23 * T[5] * p[5]);
            return _cp_vap;
        }
        /// <summary>
        /// Evaluates the specific heat, viscosity and conductivity fits at one state and combines
        /// them. A conductivity of 0 makes the quotient infinite or NaN.
        /// </summary>
        private static double CalculatePrandtlNumber(double pressure, double temperature)
        {
            var specificHeat = CalculateSpecificHeat(pressure, temperature);
            var conductivity = CalculateConductivity(pressure, temperature);
            var dynamicViscosity = CalculateDynamicVisocity(pressure, temperature);
            return specificHeat * dynamicViscosity / conductivity;
        }
        /// <summary>
        /// Same term layout as the viscosity fit, written on one line; at pressure 0 and
        /// temperature 0 it returns 0.00155580683.
        /// </summary>
        private static double CalculateDensity(double pressure, double temperature)
        {
            double[] T = propmat(temperature, 6);
            double[] p = propmat(pressure, 6);

            double _density_vap = 0.00155580683 + 0.0203472305 * p[1] + 0.0000738957802 * p[2] - 0.000000319959311 * p[3] + 4.47992006e-09 * p[4] + 1.66813176e-11 * p[5] + 1.26726448e-15 * p[6] + 0.0000446222291 * T[1] - 0.00000173360304 * T[2] + 0.0000000108816628 * T[3] - 9.48154912e-12 * T[4] - 3.78452423e-14 * T[5] + 1.70571739e-18 * T[6] - 0.0000485950900 * p[1] * T[1] + 3.67709616e-07 * p[1] * T[2] - 2.59644429e-09 * p[1] * T[3] + 7.16961953e-12 * p[1] * T[4] - 5.45551393e-15 * p[1] * T[5] - 7.71089600e-07 * p[2] * T[1] - 3.78298307e-09 * p[2] * T[2] + 7.98169057e-11 * p[2] * T[3] - 3.27076378e-13 * p[2] * T[4] + 4.06031006e-16 * p[2] * T[5] + 1.08930345e-08 * p[3] * T[1] - 2.80814657e-11 * p[3] * T[2] - 5.69120706e-13 * p[3] * T[3] + 3.3949347e-15 * p[3] * T[4] - 5.19255655e-18 * p[3] * T[5] - 1.71768806e-10 * p[4] * T[1] + 1.74162248e-12 * p[4] * T[2] - 6.77234854e-15 * p[4] * T[3] + 9.46897246e-18 * p[4] * T[4] - 1.1979347e-21 * p[4] * T[5] - 1.30996241e-13 * p[5] * T[1] - 3.55900548e-16 * p[5] * T[2] + 5.11631458e-18 * p[5] * T[3] - 1.32222663e-20 * p[5] * T[4] + 9.09416484e-24 * p[5] * T[5];
            
            return _density_vap;
        }
        /// <summary>
        /// Cubic in each variable alone, with cross terms only up to p²T²; at pressure 0 and
        /// temperature 0 it returns 105.051177.
        /// </summary>
        private static double CalculateEnthalpy(double pressure, double temperature)
        {
            double[] T = propmat(temperature, 3);
            double[] p = propmat(pressure, 3);

            double _enthalpy_vap = 105.051177 - 0.0883622376 * p[1] - 0.000189029375 * p[2] - 1.02975042e-07 * p[3] + 0.181489328 * T[1] + 0.0000831538796 * T[2] + 1.46113401e-07 * T[3] + 0.000626227295 * p[1] * T[1] - 1.72508469e-06 * p[1] * T[2] + 9.9649144e-07 * p[2] * T[1] + 7.46422688e-11 * p[2] * T[2];
            return _enthalpy_vap;
        }
        /// <summary>
        /// Same term layout as the density fit; at pressure 0 and temperature 0 it returns
        /// 0.268081629.
        /// </summary>
        private static double CalculateEntropy(double pressure, double temperature)
        {
            double[] T = propmat(temperature, 6);
            double[] p = propmat(pressure, 6);

            double _entropy_vap = 0.268081629 - 0.00342701644 * p[1] + 0.0000961064044 * p[2] - 0.00000168602550 * p[3] + 0.0000000133748955 * p[4] - 3.34466945e-11 * p[5] + 1.42411623e-16 * p[6] + 0.000343235867 * T[1] + 0.000000153219014 * T[2] - 7.83092190e-09 * T[3] + 3.08875502e-11 * T[4] + 3.38909342e-14 * T[5] - 2.09145112e-16 * T[6] + 1.01690775e-05 * p[1] * T[1] - 2.14085863e-08 * p[1] * T[2] + 8.35941599e-10 * p[1] * T[3] - 5.72159645e-12 * p[1] * T[4] + 1.03930139e-14 * p[1] * T[5] - 5.68884538e-07 * p[2] * T[1] - 1.34285901e-09 * p[2] * T[2] + 0.0000000000125031739 * p[2] * T[3] + 5.63310037e-15 * p[2] * T[4] - 7.62576209e-17 * p[2] * T[5] + 1.99692523e-08 * p[3] * T[1] - 6.82284929e-11 * p[3] * T[2] - 3.6070065e-14 * p[3] * T[3] + 5.09195589e-16 * p[3] * T[4] - 5.4818857e-19 * p[3] * T[5] - 2.27370919e-10 * p[4] * T[1] + 1.5170749e-12 * p[4] * T[2] - 4.86232532e-15 * p[4] * T[3] + 7.43788858e-18 * p[4] * T[4] - 4.34245019e-21 * p[4] * T[5] + 6.63752912e-13 * p[5] * T[1] - 5.30626098e-15 * p[5] * T[2] + 2.12238703e-17 * p[5] * T[3] - 4.25577171e-20 * p[5] * T[4] + 3.43097742e-23 * p[5] * T[5];
            return _entropy_vap;
        }
        /// <summary>
        /// Gives temperature from a polynomial in ln(pressure) and entropy, so like the saturation
        /// fit it needs a positive pressure. Cross terms run to the fifth power in each variable.
        /// At pressure 1 and entropy 0 only the constant remains, 31040.3789.
        /// </summary>
        private static double CalculateTemperatureFromPressureAndEntropy(double pressure, double entropy)
        {
            double[] lnP = propmat(Math.Log(pressure), 6);
            double[] s = propmat(entropy, 6);

            double _Tsat_s = 31040.3789 - 18616.2294 * lnP[1] + 5265.84496 * lnP[2] - 1401.32497 * lnP[3] + 375.569204 * lnP[4] - 37.3421479 * lnP[5] - 0.0084198886 * lnP[6] - 372455.07 * s[1] + 1381803.46 * s[2] - 1029465.19 * s[3] - 2019538.11 * s[4] - 3705917.80 * s[5] + 13025213.8 * s[6] + 51274.1428 * lnP[1] * s[1] + 1625058.31 * lnP[1] * s[2] - 12564825.8 * lnP[1] * s[3] + 33416143.5 * lnP[1] * s[4] - 30592716.9 * lnP[1] * s[5] + 42217.7453 * lnP[2] * s[1] - 1235477.74 * lnP[2] * s[2] + 7442594.92 * lnP[2] * s[3] - 17874022.8 * lnP[2] * s[4] + 15249860.8 * lnP[2] * s[5] - 3467.2351 * lnP[3] * s[1] + 208694.796 * lnP[3] * s[2] - 1282903.77 * lnP[3] * s[3] + 2955448.61 * lnP[3] * s[4] - 2316545.21 * lnP[3] * s[5] - 4454.47852 * lnP[4] * s[1] + 19710.1831 * lnP[4] * s[2] - 48684.1885 * lnP[4] * s[3] + 98324.4148 * lnP[4] * s[4] - 122426.002 * lnP[4] * s[5] + 648.309763 * lnP[5] * s[1] - 4776.57822 * lnP[5] * s[2] + 19027.7345 * lnP[5] * s[3] - 40731.8288 * lnP[5] * s[4] + 36687.7966 * lnP[5] * s[5];
            return _Tsat_s;
        }
        /// <summary>
        /// Gives temperature from pressure and enthalpy, using pressure itself rather than its log.
        /// Pressure 0 is therefore accepted, and with enthalpy 0 it returns 1675.23599.
        /// </summary>
        private static double CalculateTemperatureFromPressureAndEnthalpy(double pressure, double enthalpy)
        {
            double[] h = propmat(enthalpy, 6);
            double[] p = propmat(pressure, 6);

            double _Tsat_h = 1675.23599 - 113.646548 * h[1] + 2.50647684 * h[2] - 0.0272102601 * h[3] + 0.000162563644 * h[4] - 5.1135261e-7 * h[5] + 6.63865246e-10 * h[6] + 82.6170574 * p[1] + 0.235959941 * p[2] - 0.00457405575 * p[3] + 0.0000156365288 * p[4] - 0.0000000154257635 * p[5] - 2.88153227e-17 * p[6] - 2.87408149 * h[1] * p[1] - 0.00899656916 * h[1] * p[2] + 0.000173344812 * h[1] * p[3] - 5.92619704e-07 * h[1] * p[4] + 5.83272636e-10 * h[1] * p[5] + 0.0404201217 * h[2] * p[1] + 0.000137931047 * h[2] * p[2] - 0.00000262722565 * h[2] * p[3] + 8.97533192e-09 * h[2] * p[4] - 8.8117894e-12 * h[2] * p[5] - 0.000285599 * h[3] * p[1] - 1.06259733e-06 * h[3] * p[2] + 1.99040668e-08 * h[3] * p[3] - 6.78961326e-11 * h[3] * p[4] + 6.64799594e-14 * h[3] * p[5] + 1.01084164e-06 * h[4] * p[1] + 4.11045133e-09 * h[4] * p[2] - 7.53689072e-11 * h[4] * p[3] + 2.56519849e-13 * h[4] * p[4] - 2.50440452e-16 * h[4] * p[5] - 1.43114181e-09 * h[5] * p[1] - 6.38128012e-12 * h[5] * p[2] + 1.14096119e-13 * h[5] * p[3] - 3.87189031e-16 * h[5] * p[4] + 3.76830821e-19 * h[5] * p[5];
            return _Tsat_h;
        }
        /// <summary>
        /// Gives pressure from temperature and enthalpy, laid out like the enthalpy inverse with
        /// temperature in place of pressure; with both inputs 0 it returns 279056.591.
        /// </summary>
        private static double CalculatePressureFromTemperatureAndEnthalpy(double temperature, double enthalpy)
        {
            double[] h = propmat(enthalpy, 6);
            double[] T = propmat(temperature, 6);

            double _sat_p_h = 279056.591 - 12566.0881 * h[1] + 217.433452 * h[2] - 1.75413379 * h[3] + 0.00590198874 * h[4] - 5.91503935e-7 * h[5] - 2.68887162e-08 * h[6] + 639.399602 * T[1] - 19.9654209 * T[2] - 0.0147925159 * T[3] + 0.000234785594 * T[4] + 6.84357715e-08 * T[5] + 2.92926265e-11 * T[6] + 3.7584068 * h[1] * T[1] + 0.790881262 * h[1] * T[2] - 0.000215969877 * h[1] * T[3] - 8.32024414e-06 * h[1] * T[4] + 1.66776339e-09 * h[1] * T[5] - 0.615662114 * h[2] * T[1] - 0.0115194358 * h[2] * T[2] + 1.36058939e-05 * h[2] * T[3] + 1.07834672e-07 * h[2] * T[4] - 6.55837449e-11 * h[2] * T[5] + 0.00986025194 * h[3] * T[1] + 7.50052807e-05 * h[3] * T[2] - 1.55884148e-07 * h[3] * T[3] - 6.57118484e-10 * h[3] * T[4] + 6.42252641e-13 * h[3] * T[5] - 5.96007176e-05 * h[4] * T[1] - 2.06928315e-07 * h[4] * T[2] + 6.6344886e-10 * h[4] * T[3] + 2.00014444e-12 * h[4] * T[4] - 2.72631873e-15 * h[4] * T[5] + 1.24260843e-07 * h[5] * T[1] + 1.75866985e-10 * h[5] * T[2] - 9.96287175e-13 * h[5] * T[3] - 2.43977575e-15 * h[5] * T[4] + 4.34688197e-18 * h[5] * T[5];
            return _sat_p_h;
        }
        /// <summary>
        /// Returns 588.7 for every call, whatever the state; it takes no arguments and GetEngine
        /// binds it as CalculateCriticalPressure.
        /// </summary>
        public static double CriticalPressure()
        {
            return 588.7;
        }
        /// <summary>
        /// Takes no arguments and returns 0.0 on every call, so surface tension read from this
        /// engine is always zero.
        /// </summary>
        private static double CalculateSurfaceTension()
        {
            return 0.0;
        }
    }
}
