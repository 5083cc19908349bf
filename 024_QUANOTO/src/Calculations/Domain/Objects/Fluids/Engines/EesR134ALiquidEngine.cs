/*
 * Builds an ILiquidEngine for liquid R134A whose property delegates point at the static curve fits
 * below. Each fit expands its inputs into power arrays with propmat and sums fixed-coefficient
 * polynomial terms, with pressure–temperature cross terms for the two-input properties. The
 * saturation fits each run one way: CalculatePressure takes a temperature, and
 * CalculateSaturationTemperature takes the log of a pressure. CalculatePrandtlNumber is the only
 * fit that calls other fits, combining specific heat, viscosity and conductivity. All methods are
 * static and keep no state, so one engine from GetEngine can serve any number of calls.
 */
using System;
using QUANOTO.Domain.Interfaces;

namespace QUANOTO.Calculations.Domain.Objects.Fluids.Engines
{
    public partial class EesR134ALiquidEngine
    {
        /// <summary>
        /// Returns a new LiquidEngine on each call, with every calculation delegate bound to a
        /// static method of this class and the type tags set to the Ees engine for liquid R134A.
        /// </summary>
        public static ILiquidEngine GetEngine()
        {
            var engine = new LiquidEngine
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
                CalculateTemperatureFromPressureAndEntropy = CalculateTemperatureFromPressureAndEntropy,
                CalculateTemperatureFromPressureAndEnthalpy = CalculateTemperatureFromPressureAndEnthalpy,
                CalculateSurfaceTension = CalculateSurfaceTension,
                CalculateFreezingTemperature = CalculateFreezingTemperature,
                EngineType = FluidEngineType.Ees,
                FluidType = FluidType.R134A,
                FluidState = FluidState.Liquid
            };

            return engine;
        }

        /// <summary>
        /// Returns the powers of property from 0 to nterms, so index i holds property to the power
        /// i and index 0 is always 1; for property 2 and nterms 3 the result is [1, 2, 4, 8]. Each
        /// entry is the previous one times property, and the fits index the arrays directly as
        /// parr[k] or tarr[k], so nterms must be at least the highest power a fit reads.
        /// </summary>
        private static double[] propmat(double property, int nterms)
        {
            var proparr = new double[nterms + 1];
            proparr[0] = 1;
            for (int i = 1; i < nterms + 1; i = i + 1)
            {
                proparr[i] = (proparr[i - 1]) * (property);
            }
            return proparr;
        }

        /// <summary>
        /// No freezing-point fit exists for this refrigerant: NaN.
        /// </summary>
        private static double CalculateFreezingTemperature(double Pressure, double Temperature)
        {
            return double.NaN;
        }

        /// <summary>
        /// Entropy from a polynomial in pressure alone and temperature alone up to the fourth
        /// power, plus cross terms with each input up to the third power; the fourth powers appear
        /// only in the single-variable terms.
        /// </summary>
        private static double CalculateEntropy(double pressure, double temperature)
        {
            var tarr = propmat(temperature, 4);
            var parr = propmat(pressure, 4);
            var entropy = +2.77553314E-02 - 2.79568263E-06 * parr[1] - 9.03251614E-10 * parr[2] - 1.82326383E-12 * parr[3]
                             + 6.37583610E-15 * parr[4] + 6.74284904E-04 * tarr[1] - 4.48348930E-07 * tarr[2] + 9.17499720E-10 * tarr[3]
                             + 1.62146254E-11 * tarr[4] + 2.10756508E-08 * parr[1] * tarr[1] - 2.94615649E-11 * parr[1] * tarr[2]
                             - 1.19244981E-11 * parr[1] * tarr[3] - 1.22117964E-10 * parr[2] * tarr[1] + 3.12000581E-12 * parr[2] * tarr[2]
                             + 7.18484903E-15 * parr[2] * tarr[3] + 1.49708597E-13 * parr[3] * tarr[1] - 5.12975090E-15 * parr[3] * tarr[2]
                             + 9.38452100E-18 * parr[3] * tarr[3];
            return entropy;
        }
        /// <summary>
        /// Saturation pressure as a sixth-degree polynomial in saturation temperature alone; at a
        /// temperature of 0 it returns the constant term.
        /// </summary>
        private static double CalculatePressure(double saturationTemperature)
        {
            var tarr = propmat(saturationTemperature, 6);
            var pressure = 2.11965484E+01 + 4.99356965E-01 * tarr[1] + 4.54783905E-03 * tarr[2] + 1.88260792E-05 * tarr[3]
                              + 5.57467973E-08 * tarr[4] - 2.91990595E-10 * tarr[5] + 8.55327950E-13 * tarr[6];
            return pressure;
        }
        /// <summary>
        /// Saturation temperature as a sixth-degree polynomial in the natural log of pressure, so
        /// pressure must be positive: Math.Log gives -Infinity at zero and NaN below it, and
        /// neither yields a finite temperature. This fit is separate from CalculatePressure, so
        /// passing one's result to the other gives back the start value only as closely as the two
        /// fits agree.
        /// </summary>
        private static double CalculateSaturationTemperature(double pressure)
        {
            var lp = Math.Log(pressure);
            var parr = propmat(lp, 6);
            var saturationTemperature = -1.39948852E+02 + 9.62126639E+01 * parr[1] - 4.79065985E+01 * parr[2] + 1.80712374E+01 * parr[3]
                                        - 3.52809630E+00 * parr[4] + 3.67578033E-01 * parr[5] - 1.54613824E-02 * parr[6];
            return saturationTemperature;
        }
        /// <summary>
        /// Conductivity from fifth-degree single-variable terms in pressure and temperature plus
        /// cross terms up to the fourth power in each; propmat is asked for five powers so parr[5]
        /// and tarr[5] exist.
        /// </summary>
        private static double CalculateConductivity(double pressure, double temperature)
        {
            var tarr = propmat(temperature, 5);
            var parr = propmat(pressure, 5);
            var conductivity = +5.88326510E-02 + 2.56559122E-06 * parr[1] - 2.05956602E-10 * parr[2] - 5.19096248E-13 * parr[3]
                      - 2.18612000E-15 * parr[4] + 5.76207206E-18 * parr[5] - 1.27227014E-04 * tarr[1] - 2.11190745E-07 * tarr[2]
                      + 2.03501241E-10 * tarr[3] + 1.80007210E-14 * tarr[4] - 9.05105472E-14 * tarr[5] + 1.27104275E-08 * parr[1] * tarr[1]
                      - 1.44425898E-10 * parr[1] * tarr[2] - 1.41781721E-12 * parr[1] * tarr[3] + 9.90596383E-14 * parr[1] * tarr[4]
                      + 6.14958130E-11 * parr[2] * tarr[1] + 3.67813752E-14 * parr[2] * tarr[2] - 2.26265273E-14 * parr[2] * tarr[3]
                      - 1.12354655E-16 * parr[2] * tarr[4] - 1.30077344E-13 * parr[3] * tarr[1] + 3.84575657E-15 * parr[3] * tarr[2]
                      + 2.10552054E-17 * parr[3] * tarr[3] + 7.84904922E-20 * parr[3] * tarr[4] + 7.08016161E-17 * parr[4] * tarr[1]
                      - 6.24980952E-18 * parr[4] * tarr[2] + 2.57820632E-20 * parr[4] * tarr[3] - 1.05897164E-22 * parr[4] * tarr[4];
            return conductivity;
        }
        /// <summary>
        /// Specific heat: the polynomial, with single-variable terms to the sixth power and cross
        /// terms to the fifth, is evaluated as an exponent and not as the value itself.
        /// </summary>
        private static double CalculateSpecificHeat(double pressure, double temperature)
        {
            var tarr = propmat(temperature, 6);
            var parr = propmat(pressure, 6);
            var return_value = -1.17081199E+00 + 9.51271197E-04 * tarr[1] + 2.68025889E-06 * tarr[2] + 2.33863567E-09 * tarr[3]
                      - 1.32728294E-10 * tarr[4] + 2.09309505E-12 * tarr[5] + 7.53728558E-14 * tarr[6] - 2.25135309E-05 * parr[1]
                      + 4.36241754E-08 * parr[2] - 8.22161426E-11 * parr[3] + 2.66859369E-13 * parr[4] - 1.34683874E-15 * parr[5]
                      + 1.94703456E-18 * parr[6] - 3.50988143E-07 * tarr[1] * parr[1] - 1.17770353E-09 * tarr[1] * parr[2]
                      + 1.26342515E-11 * tarr[1] * parr[3] - 5.44955104E-15 * tarr[1] * parr[4] - 3.51296479E-17 * tarr[1] * parr[5]
                      + 8.69331388E-09 * tarr[2] * parr[1] - 1.62460172E-10 * tarr[2] * parr[2] + 1.80038944E-13 * tarr[2] * parr[3]
                      + 8.46182906E-16 * tarr[2] * parr[4] - 1.48185659E-18 * tarr[2] * parr[5] + 4.08659829E-10 * tarr[3] * parr[1]
                      - 8.80978830E-13 * tarr[3] * parr[2] - 4.91076358E-15 * tarr[3] * parr[3] - 2.90221107E-19 * tarr[3] * parr[4]
                      + 2.65521657E-20 * tarr[3] * parr[5] - 3.40502929E-12 * tarr[4] * parr[1] + 8.78822508E-14 * tarr[4] * parr[2]
                      - 2.44699287E-16 * tarr[4] * parr[3] + 3.76936317E-19 * tarr[4] * parr[4] - 4.11495608E-22 * tarr[4] * parr[5]
                      - 1.28393415E-13 * tarr[5] * parr[1] + 1.29665759E-16 * tarr[5] * parr[2] + 2.12910708E-19 * tarr[5] * parr[3]
                      - 7.59251166E-22 * tarr[5] * parr[4] + 1.03654809E-24 * tarr[5] * parr[5];
            // Math.Exp turns the sum into the result, so the specific heat is never negative; a
            // sum of 0 gives 1, and a very large sum overflows to positive infinity.
            return_value = Math.Exp(return_value);

            return return_value;
        }

        /// <summary>
        /// Prandtl number as specific heat times dynamic viscosity over conductivity, each from its
        /// own fit at the same pressure and temperature. The result is dimensionless only if the
        /// three fits use matching units, and a conductivity of zero gives infinity or NaN.
        /// </summary>
        private static double CalculatePrandtlNumber(double pressure, double temperature)
        {
            var specificHeat = CalculateSpecificHeat(pressure, temperature);
            var conductivity = CalculateConductivity(pressure, temperature);
            var dynamicViscosity = CalculateDynamicViscosity(pressure, temperature);

            var prandtlNumber = specificHeat * dynamicViscosity / conductivity;
            return prandtlNumber;
        }
        /// <summary>
        /// Viscosity has the same shape as the entropy and enthalpy fits: fourth-degree
        /// single-variable terms and cross terms up to the third power in each input.
        /// </summary>
        private static double CalculateDynamicViscosity(double pressure, double temperature)
        {
            var tarr = propmat(temperature, 4);
            var parr = propmat(pressure, 4);
            var dynamicViscosity = +8.10211761E-01 + 7.35577527E-05 * parr[1] - 1.85783347E-08 * parr[2] + 6.31817883E-11 * parr[3]
                                  - 8.84979680E-14 * parr[4] - 6.23961095E-03 * tarr[1] + 3.36157383E-05 * tarr[2] - 1.56283684E-07 * tarr[3]
                                  + 1.77784632E-10 * tarr[4] - 7.02695882E-07 * parr[1] * tarr[1] - 6.09043376E-09 * parr[1] * tarr[2]
                                  + 2.08747640E-10 * parr[1] * tarr[3] + 1.41332377E-09 * parr[2] * tarr[1] - 3.50002916E-12 * parr[2] * tarr[2]
                                  - 3.70531097E-13 * parr[2] * tarr[3] - 1.62075553E-12 * parr[3] * tarr[1] + 2.65844548E-14 * parr[3] * tarr[2]
                                  + 1.63416956E-16 * parr[3] * tarr[3];

            return dynamicViscosity;
        }
        /// <summary>
        /// Density uses sixth-degree terms in each input alone and cross terms up to the fifth
        /// power; propmat computes tarr[6] and parr[6] only for the single-variable terms.
        /// </summary>
        private static double CalculateDensity(double pressure, double temperature)
        {
            var tarr = propmat(temperature, 6);
            var parr = propmat(pressure, 6);
            var density = +8.43382023E+01 + 1.39100463E-03 * parr[1] - 9.69870351E-07 * parr[2] + 1.29766809E-09 * parr[3]
                     - 1.21029238E-12 * parr[4] + 1.09352283E-14 * parr[5] - 1.73229283E-17 * parr[6] - 1.08109418E-01 * tarr[1]
                     - 1.16274789E-04 * tarr[2] - 1.93266286E-07 * tarr[3] + 3.89806861E-09 * tarr[4] - 9.14528572E-13 * tarr[5]
                     - 1.62151090E-12 * tarr[6] + 2.29822114E-05 * parr[1] * tarr[1] - 2.37724738E-08 * parr[1] * tarr[2]
                     - 1.48653476E-08 * parr[1] * tarr[3] + 4.54977972E-11 * parr[1] * tarr[4] + 2.33330984E-12 * parr[1] * tarr[5]
                     - 1.03492543E-07 * parr[2] * tarr[1] + 2.50123305E-09 * parr[2] * tarr[2] + 1.06865140E-10 * parr[2] * tarr[3]
                     - 1.94493139E-12 * parr[2] * tarr[4] - 6.73758139E-16 * parr[2] * tarr[5] + 3.13919846E-10 * parr[3] * tarr[1]
                     - 2.16750613E-12 * parr[3] * tarr[2] - 3.23912066E-13 * parr[3] * tarr[3] + 6.45032100E-15 * parr[3] * tarr[4]
                     - 1.04606474E-17 * parr[3] * tarr[5] - 8.86373040E-13 * parr[4] * tarr[1] - 1.31511750E-14 * parr[4] * tarr[2]
                     + 7.86816738E-16 * parr[4] * tarr[3] - 1.13064915E-17 * parr[4] * tarr[4] + 2.61392414E-20 * parr[4] * tarr[5]
                     + 1.02532549E-15 * parr[5] * tarr[1] + 1.96561018E-17 * parr[5] * tarr[2] - 8.32431982E-19 * parr[5] * tarr[3]
                     + 9.15101594E-21 * parr[5] * tarr[4] - 2.29589088E-23 * parr[5] * tarr[5];
            return density;
        }
        /// <summary>
        /// Enthalpy uses fourth-degree single-variable terms and cross terms up to the third power
        /// in each input.
        /// </summary>
        private static double CalculateEnthalpy(double pressure, double temperature)
        {
            var tarr = propmat(temperature, 4);
            var parr = propmat(pressure, 4);
            var enthalpy = +1.21832690E+01 + 9.20921750E-04 * parr[1] - 7.11901384E-07 * parr[2] - 1.16235716E-09 * parr[3]
                          + 4.31210571E-12 * parr[4] + 3.09858844E-01 * tarr[1] + 1.24785023E-04 * tarr[2] + 7.56118225E-08 * tarr[3]
                          + 1.14743220E-08 * tarr[4] + 1.70853826E-05 * parr[1] * tarr[1] - 2.31129981E-08 * parr[1] * tarr[2]
                          - 7.91425646E-09 * parr[1] * tarr[3] - 8.36924946E-08 * parr[2] * tarr[1] + 2.15842120E-09 * parr[2] * tarr[2]
                          + 4.52895335E-12 * parr[2] * tarr[3] + 1.02209639E-10 * parr[3] * tarr[1] - 3.54289274E-12 * parr[3] * tarr[2]
                          + 6.78842845E-15 * parr[3] * tarr[3];
            return enthalpy;
        }
        /// <summary>
        /// Inverse fit in which entropy takes the place temperature has in the forward fits, so
        /// tarr here holds powers of entropy. It is a direct polynomial and not a solve of
        /// CalculateEntropy, so temperature to entropy and back matches only within the accuracy of
        /// both fits.
        /// </summary>
        private static double CalculateTemperatureFromPressureAndEntropy(double pressure, double entropy)
        {
            var tarr = propmat(entropy, 4);
            var parr = propmat(pressure, 4);
            var temperature = -4.00611999E+01 + 3.76201891E-03 * parr[1] - 8.24820278E-06 * parr[2] + 1.74141998E-08 * parr[3]
                            - 7.92520764E-12 * parr[4] + 1.40773359E+03 * tarr[1] + 1.03653731E+03 * tarr[2] + 1.25777181E+04 * tarr[3]
                            - 1.35262846E+05 * tarr[4] + 8.94419932E-02 * parr[1] * tarr[1] - 4.07697095E+00 * parr[1] * tarr[2]
                            + 5.06978061E+01 * parr[1] * tarr[3] + 4.34560481E-04 * parr[2] * tarr[1] - 3.06880819E-03 * parr[2] * tarr[2]
                            - 4.32306677E-02 * parr[2] * tarr[3] - 8.48834304E-07 * parr[3] * tarr[1] + 1.26355218E-05 * parr[3] * tarr[2]
                            - 1.80986207E-05 * parr[3] * tarr[3];
            return temperature;
        }
        /// <summary>
        /// Inverse fit with tarr holding powers of enthalpy. Being independent of
        /// CalculateEnthalpy, a round trip through the two agrees only as closely as the fits do.
        /// </summary>
        private static double CalculateTemperatureFromPressureAndEnthalpy(double pressure, double enthalpy)
        {
            var tarr = propmat(enthalpy, 4);
            var parr = propmat(pressure, 4);
            var temperature = -3.99918149E+01 + 3.34247270E+00 * tarr[1] - 5.16387152E-03 * tarr[2] + 3.73054720E-05 * tarr[3]
                       - 1.04064992E-06 * tarr[4] - 3.23646289E-03 * parr[1] - 5.73473971E-06 * parr[2] + 9.87970247E-09 * parr[3]
                       - 3.47442727E-12 * parr[4] + 8.99890825E-05 * tarr[1] * parr[1] + 6.77800383E-07 * tarr[1] * parr[2]
                       - 1.06230528E-09 * tarr[1] * parr[3] - 7.94145248E-06 * tarr[2] * parr[1] - 1.31369927E-08 * tarr[2] * parr[2]
                       + 3.02717112E-11 * tarr[2] * parr[3] + 2.29528580E-07 * tarr[3] * parr[1] - 1.43300070E-10 * tarr[3] * parr[2]
                       - 8.54178387E-14 * tarr[3] * parr[3];
            return temperature;
        }
        /// <summary>
        /// Surface tension as a cubic in T alone, with no pressure input. At T = 0 it returns the
        /// constant 0.000972740996, and the saturated engine uses the same polynomial.
        /// </summary>
        private static double CalculateSurfaceTension(double T)
        {
            var sigma = 0.000972740996 - 0.00000570130728 * T + 0.00000000211166220 * Math.Pow(T, 2) + 0.0000000000141400515 * Math.Pow(T, 3);

            return sigma;
        }
    }
}
