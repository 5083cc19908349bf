/*
 * Supplies the vapor-phase property engine for R134A, where most properties are closed-form
 * polynomials in pressure and temperature. Inverse lookups instead take pressure with entropy, or
 * pressure or temperature with enthalpy. GetEngine builds a VaporEngine and points each of its
 * delegates at one of the private static methods here, so callers reach the formulas only through
 * the returned IVaporEngine. Each formula first calls propmat to build arrays of successive powers
 * of its inputs, then sums fixed coefficients times those powers and their cross products. The
 * methods share no state and can be called in any order; only the Prandtl number is built from
 * other methods' results.
 */
using QUANOTO.Domain;
using QUANOTO.Domain.Interfaces;
using System;
using System.Linq;

namespace QUANOTO.Calculations.Domain.Objects.Fluids.Engines
{
    /// <summary>
    /// Holds no instance state: GetEngine is the only public member, and every other member is a
    /// private static formula.
    /// </summary>
    public class EesR134AVaporEngine
    {
        /// <summary>
        /// Each call returns a new VaporEngine whose delegate fields reference the static methods
        /// below, with the EngineType, FluidType and FluidState tags marking it as the Ees R134A
        /// vapor engine.
        /// </summary>
        public static IVaporEngine GetEngine()
        {
            var ret = new VaporEngine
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
                //Sat Temps
                CalculateSaturationTemperature = CalculateSaturationTemperatureFromPressure,
                //T from P s
                CalculateTemperatureFromPressureAndEntropy = CalculateTemperatureFromPressureAndEntropy,
                //T from P h
                CalculateTemperatureFromPressureAndEnthalpy = CalculateTemperatureFromPressureAndEnthalpy,
                //P from T and enth
                CalculatePressureFromTemperatureAndEnthalpy = CalculatePressureFromTemperatureAndEnthalpy,
                //Surface Tension
                CalculateSurfaceTension = CalculateSurfaceTension,
                //Engine Type
                EngineType = FluidEngineType.Ees,
                FluidType = FluidType.R134A,
                FluidState = FluidState.Vapor,
            };

            return ret;

        }

        /// <summary>
        /// Builds each power by multiplying the previous one rather than calling Math.Pow. For
        /// property 2 and nterms 3 the result is [1, 2, 4, 8]. Callers here pass only 3 or 6, so
        /// the formulas can index up to mat[3] or mat[6].
        /// </summary>
        private static double[] propmat(double property, int nterms)
        {
            // provides array of property raised to various powers from zero to number of terms
            double[] mat = new double[nterms + 1];

            // Seeding index 0 with 1.0 lets the loop treat every later entry the same way. Even a
            // zero property still yields 1 for the constant term, while every higher power becomes
            // 0.
            mat[0] = 1.0;
            for (int i = 1; i < nterms + 1; i++)
            {
                mat[i] = mat[i - 1] * property;
            }

            return mat;
        }

        /// <summary>
        /// Cubic in each input, with cross terms only up to the second power of each, so three-term
        /// power arrays are enough. At pressure 0 and temperature 0 every term but the first
        /// vanishes, giving 5.88673415E-3.
        /// </summary>
        private static double CalculateConductivity(double pressure, double temperature)
        {
            var mT = propmat(temperature, 3);
            var mP = propmat(pressure, 3);

            double val = 5.88673415E-3 + 3.27520158E-7 * mP[1] + 9.50799934E-10 * mP[2] + 1.00767129E-12 * mP[3] + 2.9708429E-5 * mT[1] - 2.92009319E-8 * mT[2] - 9.42708378E-13 * mT[3] - 2.31041878E-9 * mP[1] * mT[1] + 8.71574582E-12 * mP[1] * mT[2] - 4.44259876E-12 * mP[2] * mT[1] - 7.07457875E-15 * mP[2] * mT[2];

            return val;
        }

        /// <summary>
        /// A sixth-degree polynomial in saturation temperature alone, with no cross terms. At 0 it
        /// returns the constant 21.1965484.
        /// </summary>
        private static double CalculatePressure(double saturationTemperature)
        {
            double[] mat = propmat(saturationTemperature, 6);

            double val = 21.1965484 + 0.499356965 * mat[1] + 4.54783905E-3 * mat[2] + 1.88260792E-5 * mat[3] + 5.57467973E-8 * mat[4] - 2.9199059499999997E-10 * mat[5] + 8.5532795E-13 * mat[6];

            return val;
        }

        /// <summary>
        /// Evaluates its polynomial on the natural log of pressure, so pressure must be positive.
        /// Math.Log gives negative infinity at zero and NaN below it, and that value then flows
        /// through every term. At pressure 1 the log is 0 and the result is the constant
        /// -139.948852.
        /// </summary>
        private static double CalculateSaturationTemperatureFromPressure(double pressure)
        {
            double Pressure = Math.Log(pressure);

            var mP = propmat(Pressure, 6);

            double val = -139.948852 + 96.2126639 * mP[1] - 47.9065985 * mP[2] + 18.0712374 * mP[3] - 3.5280963 * mP[4] + 0.367578033 * mP[5] - 1.54613824E-2 * mP[6];

            return val;
        }

        /// <summary>
        /// Sixth-degree in each input, with cross terms up to the fifth power of each. The sum is
        /// returned directly, with no exponential, unlike CalculateSpecificHeat below.
        /// </summary>
        private static double CalculateDynamicVisocity(double pressure, double temperature)
        {
            double[] mT = propmat(temperature, 6);
            double[] mP = propmat(pressure, 6);

            double val = 24509599.4E-9 + 2.99650977E-5 * mP[1] - 1.60755175E-6 * mP[2] + 2.73646771E-8 * mP[3] - 4.05588275E-11 * mP[4] - 3.8523077399999997E-13 * mP[5] + 7.25697758E-18 * mP[6] + 4.9455200399999996E-5 * mT[1] + 1.74707122E-7 * mT[2] - 1.8192781E-9 * mT[3] + 5.60111345E-12 * mT[4] + 7.90283419E-16 * mT[5] - 1.770477E-17 * mT[6] + 3.71401013E-8 * mP[1] * mT[1] - 2.03982669E-8 * mP[1] * mT[2] + 2.57501268E-10 * mP[1] * mT[3] - 1.12517934E-12 * mP[1] * mT[4] + 1.62954531E-15 * mP[1] * mT[5] + 3.21837473E-8 * mP[2] * mT[1] + 1.02012109E-10 * mP[2] * mT[2] - 4.23787935E-12 * mP[2] * mT[3] + 2.31042071E-14 * mP[2] * mT[4] - 3.74037257E-17 * mP[2] * mT[5] - 9.14030759E-10 * mP[3] * mT[1] + 8.50249318E-12 * mP[3] * mT[2] - 2.49062235E-14 * mP[3] * mT[3] - 1.31146939E-17 * mP[3] * mT[4] + 1.10496641E-19 * mP[3] * mT[5] + 3.27229783E-12 * mP[4] * mT[1] - 4.56238463E-14 * mP[4] * mT[2] + 2.43993812E-16 * mP[4] * mT[3] - 5.35731002E-19 * mP[4] * mT[4] + 3.70470097E-22 * mP[4] * mT[5] + 5.24548101E-15 * mP[5] * mT[1] - 1.9072556E-17 * mP[5] * mT[2] - 2.03766109E-20 * mP[5] * mT[3] + 2.10884114E-22 * mP[5] * mT[4] - 2.57467603E-25 * mP[5] * mT[5];

            return val;
        }

        /// <summary>
        /// Uses the same term layout as the viscosity formula, but treats the sum as a logarithm
        /// and passes it through Math.Exp, so the result is never negative. At pressure 0 and
        /// temperature 0 the sum is -1.74438302 and the returned value is about 0.1748.
        /// </summary>
        private static double CalculateSpecificHeat(double pressure, double temperature)
        {
            double[] mT = propmat(temperature, 6);
            double[] mP = propmat(pressure, 6);

            double val = -1.74438302 + 8.42925344E-3 * mP[1] - 2.33519698E-4 * mP[2] + 4.24840321E-6 * mP[3] + 3.79843057E-9 * mP[4] - 8.95092671E-11 * mP[5] + 1.15797136E-15 * mP[6] + 1.18983159E-3 * mT[1] + 2.76891205E-5 * mT[2] - 3.40951648E-7 * mT[3] + 1.28650449E-9 * mT[4] - 9.10627114E-13 * mT[5] - 2.00983791E-15 * mT[6] - 7.56559364E-5 * mP[1] * mT[1] - 2.53432474E-6 * mP[1] * mT[2] + 3.95791093E-8 * mP[1] * mT[3] - 1.8631423E-10 * mP[1] * mT[4] + 2.82403501E-13 * mP[1] * mT[5] + 5.70094104E-6 * mP[2] * mT[1] + 4.92812625E-9 * mP[2] * mT[2] - 6.37461786E-10 * mP[2] * mT[3] + 3.76520785E-12 * mP[2] * mT[4] - 6.34580424E-15 * mP[2] * mT[5] - 1.63382778E-7 * mP[3] * mT[1] + 1.7113737E-9 * mP[3] * mT[2] - 6.34686139E-12 * mP[3] * mT[3] + 4.38213603E-15 * mP[3] * mT[4] + 1.1606187E-17 * mP[3] * mT[5] + 3.6030834E-10 * mP[4] * mT[1] - 6.64362755E-12 * mP[4] * mT[2] + 4.01362244E-14 * mP[4] * mT[3] - 9.71000353E-17 * mP[4] * mT[4] + 7.651061220000001E-20 * mP[4] * mT[5] + 1.45232685E-12 * mP[5] * mT[1] - 8.09028302E-15 * mP[5] * mT[2] + 1.61432433E-17 * mP[5] * mT[3] - 1.09659693E-21 * mP[5] * mT[4] - 1.82211392E-23 * mP[5] * mT[5];
            val = Math.Exp(val);

            return val;
        }

        /// <summary>
        /// Evaluates specific heat, conductivity and viscosity at the same pressure and temperature
        /// and returns specific heat times viscosity over conductivity. Under double arithmetic a
        /// zero conductivity gives infinity or NaN rather than an exception.
        /// </summary>
        private static double CalculatePrandtlNumber(double pressure, double temperature)
        {
            double c = CalculateSpecificHeat(pressure, temperature);
            double k = CalculateConductivity(pressure, temperature);
            double m = EesR134AVaporEngine.CalculateDynamicVisocity(pressure, temperature);
            return c * m / k;
        }

        /// <summary>
        /// Sixth-degree layout with fifth-power cross terms, returned directly. At pressure 0 and
        /// temperature 0 only the constant 1.5558068300000002e-3 remains.
        /// </summary>
        private static double CalculateDensity(double pressure, double temperature)
        {
            double[] mT = propmat(temperature, 6);
            double[] mP = propmat(pressure, 6);

            double val = 1.5558068300000002e-3 + 2.03472305E-2 * mP[1] + 7.38957802E-5 * mP[2] - 3.19959311E-7 * mP[3] + 4.47992006E-9 * mP[4] + 1.66813176E-11 * mP[5] + 1.26726448E-15 * mP[6] + 4.46222291E-5 * mT[1] - 1.73360304E-6 * mT[2] + 1.08816628E-8 * mT[3] - 9.48154912E-12 * mT[4] - 3.78452423E-14 * mT[5] + 1.70571739E-18 * mT[6] - 4.859509E-5 * mP[1] * mT[1] + 3.67709616E-7 * mP[1] * mT[2] - 2.59644429E-9 * mP[1] * mT[3] + 7.16961953E-12 * mP[1] * mT[4] - 5.455513929999999E-15 * mP[1] * mT[5] - 7.710896E-7 * mP[2] * mT[1] - 3.78298307E-9 * mP[2] * mT[2] + 7.98169057E-11 * mP[2] * mT[3] - 3.27076378E-13 * mP[2] * mT[4] + 4.0603100600000006E-16 * mP[2] * mT[5] + 1.08930345E-8 * mP[3] * mT[1] - 2.80814657E-11 * mP[3] * mT[2] - 5.691207060000001E-13 * mP[3] * mT[3] + 3.3949347E-15 * mP[3] * mT[4] - 5.19255655E-18 * mP[3] * mT[5] - 1.71768806E-10 * mP[4] * mT[1] + 1.74162248E-12 * mP[4] * mT[2] - 6.77234854E-15 * mP[4] * mT[3] + 9.468972460000001E-18 * mP[4] * mT[4] - 1.1979347E-21 * mP[4] * mT[5] - 1.30996241E-13 * mP[5] * mT[1] - 3.559005480000001E-16 * mP[5] * mT[2] + 5.11631458E-18 * mP[5] * mT[3] - 1.3222266300000002E-20 * mP[5] * mT[4] + 9.09416484E-24 * mP[5] * mT[5];

            return val;
        }

        /// <summary>
        /// Has the same cubic shape as CalculateConductivity, so only three powers are built.
        /// CalculateTemperatureFromPressureAndEnthalpy and
        /// CalculatePressureFromTemperatureAndEnthalpy are separate polynomials with their own
        /// coefficients. Feeding this result into either of them therefore need not return the
        /// starting value exactly.
        /// </summary>
        private static double CalculateEnthalpy(double pressure, double temperature)
        {
            double[] mT = propmat(temperature, 3);
            double[] mP = propmat(pressure, 3);

            return 105.051177 - 8.83622376E-2 * mP[1] - 1.89029375E-4 * mP[2] - 1.02975042E-7 * mP[3] + 0.181489328 * mT[1] + 8.31538796E-5 * mT[2] + 1.46113401E-7 * mT[3] + 6.26227295E-4 * mP[1] * mT[1] - 1.72508469E-6 * mP[1] * mT[2] + 9.9649144E-7 * mP[2] * mT[1] + 7.46422688E-11 * mP[2] * mT[2];
        }

        /// <summary>
        /// Sixth-degree layout with fifth-power cross terms, returned without any offset. At
        /// pressure 0 and temperature 0 it returns 0.268081629.
        /// </summary>
        private static double CalculateEntropy(double pressure, double temperature)
        {
            double[] mT = propmat(temperature, 6);
            double[] mP = propmat(pressure, 6);

            double val = 0.268081629 - 3.42701644E-3 * mP[1] + 9.61064044E-5 * mP[2] - 1.6860255E-6 * mP[3] + 1.33748955E-8 * mP[4] - 3.34466945E-11 * mP[5] + 1.42411623E-16 * mP[6] + 3.43235867E-4 * mT[1] + 1.53219014E-7 * mT[2] - 7.8309219E-9 * mT[3] + 3.08875502E-11 * mT[4] + 3.38909342E-14 * mT[5] - 2.0914511199999998E-16 * mT[6] + 1.01690775E-5 * mP[1] * mT[1] - 2.14085863E-8 * mP[1] * mT[2] + 8.35941599E-10 * mP[1] * mT[3] - 5.72159645E-12 * mP[1] * mT[4] + 1.0393013900000001E-14 * mP[1] * mT[5] - 5.68884538E-7 * mP[2] * mT[1] - 1.34285901E-9 * mP[2] * mT[2] + 1.25031739E-11 * mP[2] * mT[3] + 5.63310037E-15 * mP[2] * mT[4] - 7.62576209E-17 * mP[2] * mT[5] + 1.99692523E-8 * mP[3] * mT[1] - 6.822849290000001E-11 * mP[3] * mT[2] - 3.6070065E-14 * mP[3] * mT[3] + 5.09195589E-16 * mP[3] * mT[4] - 5.4818857E-19 * mP[3] * mT[5] - 2.27370919E-10 * mP[4] * mT[1] + 1.5170749E-12 * mP[4] * mT[2] - 4.86232532E-15 * mP[4] * mT[3] + 7.43788858E-18 * mP[4] * mT[4] - 4.34245019E-21 * mP[4] * mT[5] + 6.63752912E-13 * mP[5] * mT[1] - 5.30626098E-15 * mP[5] * mT[2] + 2.12238703E-17 * mP[5] * mT[3] - 4.25577171E-20 * mP[5] * mT[4] + 3.43097742E-23 * mP[5] * mT[5];

            return val;
        }

        /// <summary>
        /// Takes the natural log of pressure, as the saturation-temperature lookup does, so
        /// pressure must be positive. With pressure 1 and entropy 0 every power term vanishes and
        /// the result is 31040.3789.
        /// </summary>
        private static double CalculateTemperatureFromPressureAndEntropy(double pressure, double entropy)
        {
            var val = Math.Log(pressure);

            // Here mP receives the powers of entropy and mT the powers of ln(pressure). The
            // coefficients below are paired with those arrays as named, so swapping the two calls
            // would change every term.
            var mP = propmat(entropy, 6);
            var mT = propmat(val, 6);

            double ret = 31040.3789 - 1.86162294E+4 * mT[1] + 5.26584496E+3 * mT[2] - 1.40132497E+3 * mT[3] +
                3.75569204E+2 * mT[4] - 3.73421479E+1 * mT[5] - 8.4198886E-3 * mT[6] - 3.7245507E+5 * mP[1] + 1.38180346E+6 * mP[2] - 1.02946519E+6 * mP[3] -
                2.01953811E+6 * mP[4] - 3.7059178E+6 * mP[5] + 1.30252138E+7 * mP[6] + 5.12741428E+4 * mT[1] * mP[1] + 1.62505831E+6 * mT[1] * mP[2] - 1.25648258E+7 * mT[1] * mP[3] +
                3.34161435E+7 * mT[1] * mP[4] - 3.05927169E+7 * mT[1] * mP[5] + 4.22177453E+4 * mT[2] * mP[1] - 1.23547774E+6 * mT[2] * mP[2] + 7.44259492E+6 * mT[2] * mP[3] -
                1.78740228E+7 * mT[2] * mP[4] + 1.52498608E+7 * mT[2] * mP[5] - 3.4672351E+3 * mT[3] * mP[1] + 2.08694796E+5 * mT[3] * mP[2] - 1.28290377E+6 * mT[3] * mP[3] +
                2.95544861E+6 * mT[3] * mP[4] - 2.31654521E+6 * mT[3] * mP[5] - 4.45447852E+3 * mT[4] * mP[1] + 1.97101831E+4 * mT[4] * mP[2] - 4.86841885E+4 * mT[4] * mP[3] +
                9.83244148E+4 * mT[4] * mP[4] - 1.22426002E+5 * mT[4] * mP[5] + 6.48309763E+2 * mT[5] * mP[1] - 4.77657822E+3 * mT[5] * mP[2] + 1.90277345E+4 * mT[5] * mP[3] -
                4.07318288E+4 * mT[5] * mP[4] + 3.66877966E+4 * mT[5] * mP[5];

            return ret;
        }

        /// <summary>
        /// Uses pressure directly, not its log, together with powers of enthalpy held in mh. Each
        /// input goes to the sixth degree, with cross terms up to the fifth power of each. At
        /// enthalpy 0 and pressure 0 the result is the constant 1675.23599.
        /// </summary>
        private static double CalculateTemperatureFromPressureAndEnthalpy(double pressure, double enthalpy)
        {
            double[] mh = propmat(enthalpy, 6);
            double[] mP = propmat(pressure, 6);

            double val = 1675.23599 - 1.13646548E+2 * mh[1] + 2.50647684 * mh[2] - 2.72102601E-2 * mh[3] + 1.62563644E-4 * mh[4] - 5.1135261E-7 * mh[5] + 6.63865246E-10 * mh[6] + 82.6170574 * mP[1] + 0.235959941 * mP[2] - 4.57405575E-3 * mP[3] + 1.56365288E-5 * mP[4] - 1.54257635E-8 * mP[5] - 2.88153227E-17 * mP[6] - 2.87408149 * mh[1] * mP[1] - 8.99656916E-3 * mh[1] * mP[2] + 1.73344812E-4 * mh[1] * mP[3] - 5.92619704E-7 * mh[1] * mP[4] + 5.83272636E-10 * mh[1] * mP[5] + 4.04201217E-2 * mh[2] * mP[1] + 1.37931047E-4 * mh[2] * mP[2] - 2.62722565E-6 * mh[2] * mP[3] + 8.97533192E-9 * mh[2] * mP[4] - 8.8117894E-12 * mh[2] * mP[5] - 2.85599E-4 * mh[3] * mP[1] - 1.06259733E-6 * mh[3] * mP[2] + 1.99040668E-8 * mh[3] * mP[3] - 6.78961326E-11 * mh[3] * mP[4] + 6.64799594E-14 * mh[3] * mP[5] + 1.01084164E-6 * mh[4] * mP[1] + 4.11045133E-9 * mh[4] * mP[2] - 7.53689072E-11 * mh[4] * mP[3] + 2.56519849E-13 * mh[4] * mP[4] - 2.50440452E-16 * mh[4] * mP[5] - 1.43114181E-9 * mh[5] * mP[1] - 6.38128012E-12 * mh[5] * mP[2] + 1.14096119E-13 * mh[5] * mP[3] - 3.87189031E-16 * mh[5] * mP[4] + 3.76830821E-19 * mh[5] * mP[5];

            return val;
        }

        /// <summary>
        /// Takes temperature first and enthalpy second, the reverse of the pressure-first order
        /// used by the other two-input methods, so the delegate must be called in that order. At
        /// temperature 0 and enthalpy 0 the result is 279056.591.
        /// </summary>
        private static double CalculatePressureFromTemperatureAndEnthalpy(double temperature, double enthalpy)
        {
            var mh = propmat(enthalpy, 6);
            var mT = propmat(temperature, 6);

            double ret = 279056.591 - 1.25660881E4 * mh[1] + 2.17433452E2 * mh[2] - 1.75413379 * mh[3] + 5.90198874E-3 * mh[4] - 5.9150393499999995E-7 * mh[5] - 2.68887162E-8 * mh[6] + 6.39399602E2 * mT[1] - 1.99654209E1 * mT[2] - 1.47925159E-2 * mT[3] + 2.34785594E-4 * mT[4] + 6.84357715E-8 * mT[5] + 2.92926265E-11 * mT[6] + 3.7584068 * mh[1] * mT[1] + 0.790881262 * mh[1] * mT[2] - 2.15969877E-4 * mh[1] * mT[3] - 8.32024414E-6 * mh[1] * mT[4] + 1.66776339E-9 * mh[1] * mT[5] - 0.615662114 * mh[2] * mT[1] - 1.15194358E-2 * mh[2] * mT[2] + 1.36058939E-5 * mh[2] * mT[3] + 1.07834672E-7 * mh[2] * mT[4] - 6.55837449E-11 * mh[2] * mT[5] + 9.86025194E-3 * mh[3] * mT[1] + 7.50052807E-5 * mh[3] * mT[2] - 1.55884148E-7 * mh[3] * mT[3] - 6.571184840000001E-10 * mh[3] * mT[4] + 6.422526409999999E-13 * mh[3] * mT[5] - 5.96007176E-5 * mh[4] * mT[1] - 2.06928315E-7 * mh[4] * mT[2] + 6.6344886E-10 * mh[4] * mT[3] + 2.00014444E-12 * mh[4] * mT[4] - 2.72631873E-15 * mh[4] * mT[5] + 1.24260843E-7 * mh[5] * mT[1] + 1.75866985E-10 * mh[5] * mT[2] - 9.962871750000001E-13 * mh[5] * mT[3] - 2.4397757500000003E-15 * mh[5] * mT[4] + 4.34688197E-18 * mh[5] * mT[5];

            return ret;
        }

        /// <summary>
        /// Takes no inputs and returns 0 on every call, so surface tension from this engine does
        /// not vary with state.
        /// </summary>
        private static double CalculateSurfaceTension()
        {
            return 0;
        }

    }
}
