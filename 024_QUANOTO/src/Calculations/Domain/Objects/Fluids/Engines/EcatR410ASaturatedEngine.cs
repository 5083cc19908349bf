/*
 * Supplies saturated R410A properties from polynomial curve fits. GetEngine packs a set of private
 * static property functions into a SaturatedEngine. Each of those functions evaluates a
 * liquid-side fit and a vapor-side fit at the saturation temperature and blends the two by quality
 * through QualityCalculator. The two-variable fits take a saturation temperature and an actual
 * temperature, and the engine path passes the saturation temperature in both slots, so properties
 * are read on the saturation line apart from the small step the specific-heat differences take.
 * Most fits hold their temperature input at 155 F, so their results stay flat above that. The
 * class keeps no state, so its functions can be called in any order.
 */
using QUANOTO.Domain.Interfaces;
using System;

namespace QUANOTO.Calculations.Domain.Objects.Fluids.Engines
{
    public partial class EcatR410ASaturatedEngine
    {
        /// <summary>
        /// Builds a new SaturatedEngine on each call and assigns the functions below as its
        /// property calculators. The three tags mark it as the Ecat engine for saturated R410A.
        /// Nothing is cached, so each caller gets its own instance.
        /// </summary>
        public static ISaturatedEngine GetEngine()
        {
            ISaturatedEngine retVal = new SaturatedEngine()
            {
                CalculateConductivity = CalculateConductivity,
                CalculateDensity = CalculateDensity,
                CalculateEnthalpy = CalculateEnthalpy,
                CalculateEntropy = CalculateEntropy,
                CalculatePrandtl = CalculatePrandtl,
                CalculatePressure = CalculatePressure,
                CalculateSpecificHeat = CalculateSpecificHeat,
                CalculateViscosity = CalculateViscosity,
                CalculateSurfaceTension = CalculateSurfaceTension,
                EngineType = FluidEngineType.Ecat,
                FluidType = FluidType.R410A,
                FluidState = FluidState.Saturated
            };

            return retVal;
        }

        /// <summary>
        /// Linear blend between the two phase values: quality 0 gives the liquid value and 1 gives
        /// the vapor value. With liquid 10, vapor 20 and quality 0.3, the result is 10·0.7 + 20·0.3
        /// = 13. Quality is not clamped, so values outside 0 to 1 extrapolate past either end.
        /// </summary>
        private static double QualityCalculator(double liquidValue, double vaporValue, double quality)
        {
            return liquidValue * (1 - quality) + vaporValue * quality;
        }

        /// <summary>
        /// The liquid side uses kL, which depends only on saturation temperature. The vapor side
        /// reads kVapor with the actual temperature set equal to saturation.
        /// </summary>
        private static double CalculateConductivity(double tsat, double quality, double nothing)
        {
            return QualityCalculator(kL(tsat), kVapor(tsat, tsat), quality);
        }

        /// <summary>
        /// Liquid density comes from the two-variable fit at the saturation point, and vapor
        /// density from the single-variable saturated-vapor fit. Both hold inputs above 155 F at
        /// 155.
        /// </summary>
        private static double CalculateDensity(double tsat, double quality, double nothing)
        {
            return QualityCalculator(Liquid_Density(tsat, tsat), SATVapor_Density(tsat), quality);
        }

        private static double CalculateEnthalpy(double tsat, double quality, double nothing)
        {
            return QualityCalculator(Liquid_Enthalpy(tsat, tsat), VAPOR_Enthalpy(tsat, tsat), quality);
        }

        /// <summary>
        /// The liquid entropy comes from EcatR410ALiquidEngine rather than from this class; the
        /// vapor side uses VAPOR_Entropy at the saturation point.
        /// </summary>
        private static double CalculateEntropy(double tsat, double quality, double nothing)
        {
            return QualityCalculator(EcatR410ALiquidEngine.Liquid_Entropy(tsat, tsat), VAPOR_Entropy(tsat, tsat), quality);
        }

        /// <summary>
        /// Each phase's Prandtl number is first built from that phase's own specific heat,
        /// viscosity and conductivity. The blend therefore mixes Prandtl numbers rather than
        /// computing one from blended properties.
        /// </summary>
        private static double CalculatePrandtl(double tsat, double quality, double nothing)
        {
            return QualityCalculator(PrandtlLiquid(tsat, tsat), PrandtlVapor(tsat, tsat), quality);
        }

        /// <summary>
        /// Both ends of the blend are the same saturation-pressure curve, so quality cancels. At 32
        /// F the result is about 115.5 psia for any quality, since 115.5·(1−q) + 115.5·q = 115.5.
        /// Unlike the other calculators, it takes no third argument.
        /// </summary>
        private static double CalculatePressure(double tsat, double quality)
        {
            return QualityCalculator(SAT_Pressure(tsat), SAT_Pressure(tsat), quality);
        }

        /// <summary>
        /// Specific heats come from finite differences of the enthalpy fits, not from a direct cp
        /// fit; see CpL and CpV for the step sizes and directions.
        /// </summary>
        private static double CalculateSpecificHeat(double tsat, double quality, double nothing)
        {
            return QualityCalculator(CpL(tsat, tsat), CpV(tsat, tsat), quality);
        }

        /// <summary>
        /// Viscosities come from the saturated-only fits, which are in lbm/hr-ft according to their
        /// comments. Each holds TSAT at 155 F.
        /// </summary>
        private static double CalculateViscosity(double tsat, double quality, double nothing)
        {
            return QualityCalculator(MuLiquidSat(tsat), MuVaporSat(tsat), quality);
        }

        /// <summary>
        /// Works in the inverse direction: it blends the liquid-side and vapor-side
        /// pressure-to-temperature fits, each commented as valid for 14.6 to 238 psia. Neither fit
        /// clamps pressure, so inputs outside that band extrapolate.
        /// </summary>
        private static double CalculateTemperatureFromPressure(double psat, double quality)
        {
            return QualityCalculator(Tsat_Liquid(psat), Tsat_Vapor(psat), quality);
        }

        /// <summary>
        /// Sixth-order polynomial in T. Its range comment is in kelvin, unlike the other fits here,
        /// which take °F. No clamp is applied, so T outside 282 to 344.3 K extrapolates the
        /// polynomial.
        /// </summary>
        public static double CalculateSurfaceTension(double T)
        {
            //282.00 to 344.3 K
            //0.00430 to 0.01740 kg/s^2
            var retVal = 0.00083946947 - (6.52693396E-06 * T) + (4.54433187E-09 * Math.Pow(T, 2)) + (7.3225232E-12 * Math.Pow(T, 3))
                + (3.09924088E-13 * Math.Pow(T, 4)) - (3.65145488E-15 * Math.Pow(T, 5)) + ( 1.41437875E-17 * Math.Pow(T, 6));
            return retVal;
        }

        /// <summary>
        /// Two-variable polynomial in saturation and actual temperature, with cross terms up to
        /// fifth order in each. Unlike most fits in this class, it does not hold TSAT at 155 F, and
        /// neither input is clamped.
        /// </summary>
        private static double kVapor(double TSAT, double Tactual)
        {
            double result = -0.0399193681 + 0.00438161457 * TSAT + -0.000150326820 * TSAT * TSAT +
                1.72923799E-06 * TSAT * TSAT * TSAT + 6.85752764E-09 * Math.Pow(TSAT, 4) + -7.77511798E-12 * Math.Pow(TSAT, 5) +
                2.32925315E-12 * Math.Pow(TSAT, 6) + 0.00111066880 * Tactual + 5.46522760E-06 * Math.Pow(Tactual, 2) + -5.43590731E-08 * Math.Pow(Tactual, 3) +
                3.91183717E-10 * Math.Pow(Tactual, 4) + -4.18263905E-11 * Math.Pow(Tactual, 5) + 4.90215237E-13 * Math.Pow(Tactual, 6) +
                -0.000132334860 * TSAT * Tactual + -3.43493279E-07 * TSAT * Math.Pow(Tactual, 2) + 8.93980836E-09 * TSAT * Math.Pow(Tactual, 3) +
                2.42433558E-10 * TSAT * Math.Pow(Tactual, 4) + -3.81789437E-12 * TSAT * Math.Pow(Tactual, 5) + 6.55458280E-06 * Math.Pow(TSAT, 2) * Tactual +
                -1.93665125E-08 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2) + -1.01132967E-09 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 3) +
                1.41389563E-11 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 4) + -2.17781421E-15 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 5) +
                -1.35675546E-07 * Math.Pow(TSAT, 3) * Tactual + 2.10497414E-09 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 2) +
                -2.22900319E-11 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 3) + -1.63161761E-14 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 4) +
                3.49145335E-17 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 5) + 2.88293798E-10 * Math.Pow(TSAT, 4) * Tactual +
                7.94159145E-12 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 2) + 5.34342212E-14 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 3) +
                -4.55600899E-17 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 4) + -7.84752202E-20 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 5) +
                -1.03497269E-11 * Math.Pow(TSAT, 5) * Tactual + 1.85381078E-14 * Math.Pow(TSAT, 5) * Math.Pow(Tactual, 2) +
                -1.34911986E-16 * Math.Pow(TSAT, 5) * Math.Pow(Tactual, 3) + 2.77580922E-19 * Math.Pow(TSAT, 5) * Math.Pow(Tactual, 4) +
                -8.68435882E-23 * Math.Pow(TSAT, 5) * Math.Pow(Tactual, 5);
            return result;
        }

        /// <summary>
        /// Quartic in temperature with no clamp, unlike PSAT_Vapor and PSAT_Liquid. At 32 F the
        /// terms are 63.007 + 40.846 + 10.632 + 0.932 + 0.086, about 115.5 psia. At 0 F only the
        /// constant remains, 63.007.
        /// </summary>
        private static double SAT_Pressure(double TSAT)
        {
            // Input Temperature in F and return saturated pressure in psia.
            // valid between -40 and 160 F
            // part=CoolProp('R410A','PSAT',T)  # return the saturated vapor pressure
             return 6.300692750E+01 + 1.276438910E+0 * TSAT + 1.038241140E-02 * Math.Pow(TSAT, 2) + 2.844654440E-05 *
                Math.Pow(TSAT, 3) + 8.163807270E-08 * Math.Pow(TSAT, 4);
        }

        /// <summary>
        /// Piecewise-linear interpolation in superheat between seven pressure-dependent
        /// polynomials, one for each superheat breakpoint: 0, 1, 10, 20, 30, 40 and 50. Both arrays
        /// are indexed from 1, so slot 0 is not used.
        /// </summary>
        private static double KVapor_(double pressure, double SuperHeat)
        {
            double[] a = new double[8];
            int[] x = new int[8];
            double P = pressure;
            x[1] = 0;
            x[2] = 1;
            x[3] = 10;
            x[4] = 20;
            x[5] = 30;
            x[6] = 40;
            x[7] = 50;
            // After the two loops, IRegion is the highest breakpoint at or below SuperHeat and
            // NextRegion is the lowest at or above it. For SuperHeat 15 these are 3 (value 10) and
            // 4 (value 20).
            int IRegion = 0;
            int NextRegion = 7;
            double retVal;
            for (int i = 1; i <= 7; i++)
            {
                if (SuperHeat >= x[i])
                {
                    IRegion = i;
                }
            }
            for (int i = 7; i >= 1; i--)
            {
                if (SuperHeat <= x[i])
                {
                    NextRegion = i;
                }
            }

            // Each a[i] is the curve for breakpoint x[i] evaluated at pressure P. All seven are
            // computed, even though at most two feed the result.
            a[1] = 2.836208430E-02 - 4.977964090E-04 * P + 4.413487210E-06 * Math.Pow(P, 2) - 1.895449890E-08 * Math.Pow(P, 3) +
                4.314651430E-11 * Math.Pow(P, 4) - 4.958945550E-14 * Math.Pow(P, 5) + 2.274820110E-17 * Math.Pow(P, 6);
            a[2] = 7.180051930E-03 - 2.743404360E-05 * P + 3.762915270E-07 * Math.Pow(P, 2) - 1.705513790E-09 * Math.Pow(P, 3) +
                4.166213200E-12 * Math.Pow(P, 4) - 5.082150120E-15 * Math.Pow(P, 5) + 2.531718020E-18 * Math.Pow(P, 6);
            a[3] = 5.196115890E-03 + 2.124858420E-05 * P - 5.444947960E-08 * Math.Pow(P, 2) + 1.928588990E-10 * Math.Pow(P, 3) -
                3.383094830E-13 * Math.Pow(P, 4) + 3.595867630E-16 * Math.Pow(P, 5) - 1.580053560E-19 * Math.Pow(P, 6);
            a[4] = 5.427878980E-03 + 2.012801430E-05 * P - 4.375244190E-08 * Math.Pow(P, 2) + 1.318949340E-10 * Math.Pow(P, 3) -
                1.934636530E-13 * Math.Pow(P, 4) + 1.683265180E-16 * Math.Pow(P, 5) - 6.484392140E-20 * Math.Pow(P, 6);
            a[5] = 5.599133410E-03 + 2.057297710E-05 * P - 4.683874890E-08 * Math.Pow(P, 2) + 1.352446740E-10 * Math.Pow(P, 3) -
                2.003627620E-13 * Math.Pow(P, 4) + 1.664708980E-16 * Math.Pow(P, 5) - 5.960920530E-20 * Math.Pow(P, 6);
            a[6] = 5.771678450E-03 + 2.110885000E-05 * P - 5.028752220E-08 * Math.Pow(P, 2) + 1.413140540E-10 * Math.Pow(P, 3) -
                2.128788450E-13 * Math.Pow(P, 4) + 1.761668520E-16 * Math.Pow(P, 5) - 6.179334570E-20 * Math.Pow(P, 6);
            a[7] = 5.959452100E-03 + 2.145912250E-05 * P - 5.206338030E-08 * Math.Pow(P, 2) + 1.417681930E-10 * Math.Pow(P, 3) -
                2.131226850E-13 * Math.Pow(P, 4) + 1.747839340E-16 * Math.Pow(P, 5) - 6.041288330E-20 * Math.Pow(P, 6);

            // The two regions differ only when SuperHeat lies strictly between two breakpoints.
            if (IRegion < NextRegion)
            {
                // x holds ints but SuperHeat is a double, so this is a floating-point division. At
                // 15 the slope is (15−10)/(20−10) = 0.5, giving the midpoint of a[3] and a[4].
                double Slope = (SuperHeat - x[IRegion]) / (x[NextRegion] - x[IRegion]);
                retVal = a[IRegion] + Slope * (a[NextRegion] - a[IRegion]);
            }
            else
            {
                // Reached when SuperHeat sits exactly on a breakpoint, or is above 50, where
                // NextRegion keeps its start value of 7. In those cases the curve value is
                // returned as is, so results stay flat past 50.
                retVal = a[IRegion];
            }

            return retVal;
        }

        /// <summary>
        /// Vapor-side quartic saturation pressure in psia. Temperatures above 155 F are held at
        /// 155, so the result stops rising there. At 0 F it returns 63.19 psia, close to the 63.01
        /// from SAT_Pressure.
        /// </summary>
        private static double PSAT_Vapor(double TSAT)
        {

            // Input Temperature in F and return saturated pressure in psia.
            // valid between -40 and 160 F

            if (TSAT > 155)
            {
                TSAT = 155;
            }

            // part=CoolProp('R410A','PSAT',T)  # return the saturated vapor pressure
            return 6.318993480E+01 + 1.264785950E+00 * TSAT + 1.062042280E-02 * Math.Pow(TSAT, 2) +
                2.651499380E-05 * Math.Pow(TSAT, 3) + 8.704523330E-08 * Math.Pow(TSAT, 4);
        }

        /// <summary>
        /// Inverse of the vapor pressure fit: psia in, °F out, with no clamp on pressure. At 100
        /// psia the terms are −39.099 + 78.391 − 17.067 + 2.219 − 0.115, about 24.3 F, and
        /// SAT_Pressure at 24.3 F gives back roughly 100.6 psia.
        /// </summary>
        private static double Tsat_Vapor(double PSat)
        {
            // Input pressure in psia and return saturated temperature in F.
            // valid between 14.6 and 238 psia
            return  -3.909886480E+01  +  7.839140470E-01 * PSat  +  -1.706668620E-03 * Math.Pow(PSat, 2) +  2.219180790E-06 *
                    Math.Pow(PSat, 3) +  -1.152918430E-09 * Math.Pow(PSat, 4);
        }

        /// <summary>
        /// Liquid-side saturation pressure: a quintic with a small negative fifth-order term. It
        /// shares the 155 F hold used by the vapor-side fit.
        /// </summary>
        private static double PSAT_Liquid(double TSAT)
        {

            // Input Temperature in F and return saturated pressure in psia.
            // valid between -40 and 160 F

            if (TSAT > 155)
            {
                TSAT = 155;
            }

            // part=CoolProp('R410A','PSAT',T)  # return the saturated vapor pressure
            return 6.332015760E+01 + 1.272097040E+00 * TSAT + 1.058901700E-02 * Math.Pow(TSAT, 2) + 2.703223770E-05 *
                Math.Pow(TSAT, 3) + 8.887855670E-08 * Math.Pow(TSAT, 4) + - 3.005898880E-11 * Math.Pow(TSAT, 5);
        }

        /// <summary>
        /// Liquid-side pressure-to-temperature fit of sixth order, with no clamp on pressure.
        /// CalculateTemperatureFromPressure blends it with Tsat_Vapor.
        /// </summary>
        private static double Tsat_Liquid(double PSat)
        {
            // Input pressure in psia and return saturated temperature in F.
            // valid between 14.6 and 238 psia
            return -5.348223420E+01 + 1.091177280E+00 * PSat + -4.166597250E-03 * Math.Pow(PSat, 2) + 1.167343320E-05 * Math.Pow(PSat, 3) + -1.984206740E-08 * Math.Pow(PSat, 4) +
                    1.825790220E-11 * Math.Pow(PSat, 5) + -6.955396450E-15 * Math.Pow(PSat, 6);
        }

        /// <summary>
        /// Saturated vapor viscosity as a sixth-order polynomial in TSAT alone. Any input above 155
        /// F returns the 155 F value.
        /// </summary>
        private static double MuVaporSat(double TSAT)
        {

            // Input Temp in (F) and return vapor viscosity in lbm/hr-ft.
            // valid between 50-180 (F)

            if (TSAT > 155)
            {
                TSAT = 155;
            }

            return 0.0323292279 + -0.000588799961 * TSAT + 0.0000288081476 * Math.Pow(TSAT, 2) + -0.000000602207050 *
                Math.Pow(TSAT, 3) + 0.00000000655386142 * Math.Pow(TSAT, 4) + -0.0000000000354688533 * Math.Pow(TSAT, 5) +
                0.0000000000000761766922 * Math.Pow(TSAT, 6);
        }

        /// <summary>
        /// Two-variable vapor viscosity with cross terms up to third order. Only TSAT is clamped,
        /// so a Tactual beyond the fitted range extrapolates freely.
        /// </summary>
        private static double MuVapor(double TSAT, double Tactual)
        {

            // Input Temp in (F) and return vapor viscosity in lbm/hr-ft.
            // valid between 50-180 (F)
            if (TSAT > 155)
            {
                TSAT = 155;
            }

            return 0.0278453048 + -0.000148133414 * TSAT + 0.00000574903647 * Math.Pow(TSAT, 2) + -0.0000000227402982 *
                Math.Pow(TSAT, 3) + 0.000000000878410981 * Math.Pow(TSAT, 4) + 0.0000975758542 * Tactual +
                -0.000000308166385 * Math.Pow(Tactual, 2) + -0.0000000132661735 * Math.Pow(Tactual, 3) +
                0.000000000175063131 * Math.Pow(Tactual, 4) + -0.00000112800203 * TSAT * Tactual + 0.000000079096546 * TSAT * Math.Pow(Tactual, 2) +
                -0.0000000010758590500 * TSAT * Math.Pow(Tactual, 3) + -0.000000103182944 * Math.Pow(TSAT, 2) * Tactual +
                0.00000000206931416 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2) + 0.000000000000770159886 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 3) +
                -0.00000000167511458 * Math.Pow(TSAT, 3) * Tactual + -0.000000000001460089 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 2) +
                1.04501031E-16 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 3);
        }

        /// <summary>
        /// Quartic liquid viscosity on the saturation line. At 0 F it returns its constant, 0.5072
        /// lbm/hr-ft.
        /// </summary>
        private static double MuLiquidSat(double TSAT)
        {

            // Input Temp in (F) and return liquid viscosity in lbm/hr-ft.
            // valid between 50-180 (F)

            if (TSAT > 155)
            {
                TSAT = 155;
            }

            return 0.507183917 + -0.00320015759 * TSAT + -0.000000422943227 * Math.Pow(TSAT, 2) + 0.000000102942289 *
                Math.Pow(TSAT, 3) + -0.000000000422899925 * Math.Pow(TSAT, 4);
        }

        /// <summary>
        /// Converts °F to kelvin, evaluates a cubic, and divides by 1.730735, the factor between
        /// W/m·K and Btu/hr·ft·°F. At 32 F the kelvin value is 273 and the cubic gives about
        /// 0.1002, so the result is about 0.058 Btu/hr-ft-F. There is no clamp.
        /// </summary>
        private static double kL(double TSAT)
        {
            // Input Temp in (F) and return liquid conductivity in Btu/hr-ft-F.
            double A = 0.814846200;
            double B = -0.005978970;
            double C = 0.000017297;
            double D = -0.000000018260600;
            // The offset is 273, so 32 F maps to exactly 273 K.
            var TSATK = 273 + ((TSAT - 32) / 1.8);
            return (A + (B * TSATK) + (C * Math.Pow(TSATK, 2)) + (D * (Math.Pow(TSATK, 3)))) / 1.730735;
        }

        /// <summary>
        /// Backward difference of Liquid_Enthalpy in the actual temperature with a step of −0.01 F:
        /// (h(T−0.01) − h(T)) / −0.01. This approximates dh/dT at fixed TSAT in Btu/lbm-F. TSAT is
        /// the same in both calls, so its 155 F hold does not disturb the difference.
        /// </summary>
        private static double CpL(double TSAT, double Tactual)
        {
            var deltaT = -0.01;

            var h1 = Liquid_Enthalpy(TSAT, Tactual);
            var h2 = Liquid_Enthalpy(TSAT, Tactual + deltaT);
            return (h2 - h1) / deltaT;
        }

        /// <summary>
        /// Direct cubic fit in °C, taken from a table commented as 50 to 180 F, with the result
        /// divided by 4.184. At 32 F the Celsius value is 0, so the result is 1.603/4.184 ≈ 0.383.
        /// </summary>
        private static double CpLiquid(double TSAT)
        {
            //##############################################################################
            //# got from COPT, Temp=50 F to 180 F                                          #
            //##############################################################################
            var A = 1.603000000;
            var B = 0.005727000;
            var C = 0.000099030;
            var D = 0.000001855;

            var TSATC = (TSAT - 32) / 1.8;
            return (A + (B * TSATC) + (C * Math.Pow(TSATC, 2)) + (D * Math.Pow(TSATC, 3))) / 4.184;
        }

        /// <summary>
        /// Forward difference of VAPOR_Enthalpy with a step of +0.01 F. The vapor slope is
        /// therefore taken above Tactual, while CpL takes the liquid slope below it.
        /// </summary>
        private static double CpV(double TSAT, double Tactual)
        {
            var deltaT = 0.01;

            var h1 = VAPOR_Enthalpy(TSAT, Tactual);
            var h2 = VAPOR_Enthalpy(TSAT, Tactual + deltaT);
            return (h2 - h1) / deltaT;
        }

        /// <summary>
        /// Computes cp·mu/k with cp in Btu/lbm-F, mu in lbm/hr-ft and k in Btu/hr-ft-F, so the
        /// units cancel and the result is dimensionless. Viscosity and conductivity use only the
        /// saturation temperature; only cp follows Tactual.
        /// </summary>
        private static double PrandtlLiquid(double TSAT, double Tactual)
        {

            var cp = CpL(TSAT, Tactual);
            var k = kL(TSAT);
            var mu = MuLiquidSat(TSAT);
            return cp * mu / k;
        }

        private static double PrandtlVapor(double TSAT, double Tactual)
        {
            // An actual temperature below saturation is raised to TSAT, so the vapor fits are not
            // read on the subcooled side. CalculatePrandtl passes equal values, so on that path
            // this has no effect.
            if (Tactual < TSAT)
            {
                Tactual = TSAT;
            }
            var cp = CpV(TSAT, Tactual);
            var k = kVapor(TSAT, Tactual);
            var mu = MuVaporSat(TSAT);
            return cp * mu / k;
        }

        /// <summary>
        /// Two-variable liquid viscosity with cross terms up to second order in TSAT. Only TSAT is
        /// held at 155 F; Tactual is used unclamped.
        /// </summary>
        private static double MuLiquid(double TSAT, double Tactual)
        {

            // Input Temp in (F) and return liquid viscosity in lbm/hr-ft.
            // valid between 50-180 (F)

            if (TSAT > 155)
            { TSAT = 155; }

            return 0.510440233 + 0.000103891765 * TSAT + -0.0000016953243 * Math.Pow(TSAT, 2) +
                 0.0000000183608868 * Math.Pow(TSAT, 3) + -0.003556464630 * Tactual + 0.0000097054981700 * Math.Pow(Tactual, 2) +
                 -0.000000063093745800 * Math.Pow(Tactual, 3) + -0.00000199117413 * TSAT * Tactual + 0.000000126422012 * TSAT *
                 Math.Pow(Tactual, 2) + -0.0000000435059854 * Math.Pow(TSAT, 2) * Tactual + -0.000000000206416329 * Math.Pow(TSAT, 2) *
                 Math.Pow(Tactual, 2);
        }

        /// <summary>
        /// Quintic vapor density on the saturation line in lbm/ft^3, with the 155 F hold.
        /// CalculateDensity uses it for the vapor end of the blend.
        /// </summary>
        private static double SATVapor_Density(double TSAT)
        {

            // Input Temp in (F) and return vapor density in lbm/ft^3.
            // valid between -40-180 (F)

            if (TSAT > 155)
            { TSAT = 155; }

            return -0.691814215 + 0.195436676 * TSAT + -0.00595756539 * Math.Pow(TSAT, 2) + 0.0000967539308 *
                Math.Pow(TSAT, 3) + -0.000000685486676 * Math.Pow(TSAT, 4) + 0.00000000185888616 * Math.Pow(TSAT, 5);
        }

        /// <summary>
        /// Two-variable vapor density, up to sixth order in TSAT and Tactual alone and fifth order
        /// in the cross terms. Only TSAT is clamped.
        /// </summary>
        private static double Vapor_Density(double TSAT, double Tactual)
        {

            // Input Temp in (F) and return vapor density in lbm/ft^3.
            // valid between 50-180 (F)

            if (TSAT > 155)
            {TSAT = 155;}

            return -3.026326560 + 0.571265749 * TSAT + -0.0268508984 * Math.Pow(TSAT, 2) + 0.0005320865910 * Math.Pow(TSAT, 3) +
                -0.00000274002784 * Math.Pow(TSAT, 4) + 0.0000000056448844400 * Math.Pow(TSAT, 5) + 0.000000000179822141 *
                Math.Pow(TSAT, 6) + 0.0874877493 * Tactual + 0.0000155647427 * Math.Pow(Tactual, 2) + 0.00000313017016 *
                Math.Pow(Tactual, 3) + -0.0000000443202138 * Math.Pow(Tactual, 4) + -0.00000000179274452 * Math.Pow(Tactual, 5) +
                0.0000000000180593886 * Math.Pow(Tactual, 6) + -0.0137592985 * TSAT * Tactual + -0.0000306190232 * TSAT * Math.Pow(Tactual, 2) +
                0.000000972377380 * TSAT * Math.Pow(Tactual, 3) + 0.0000000129533889 * TSAT * Math.Pow(Tactual, 4) + -0.000000000167515645 *
                TSAT * Math.Pow(Tactual, 5) + 0.000899587238 * Math.Pow(TSAT, 2) * Tactual + -0.00000320985550 * Math.Pow(TSAT, 2) *
                Math.Pow(Tactual, 2) + -0.0000000842462477 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 3) + 0.000000000841187204 * Math.Pow(TSAT, 2) *
                Math.Pow(Tactual, 4) + -0.000000000000289842020 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 5) + -0.0000239014378 *
                Math.Pow(TSAT, 3) * Tactual + 0.000000279940968 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 2) + -0.00000000150546089 *
                Math.Pow(TSAT, 3) * Math.Pow(Tactual, 3) + -0.00000000000195311189 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 4) +
                0.00000000000000472924683 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 5) + 0.000000161201198 * Math.Pow(TSAT, 4) * Tactual +
                -0.00000000135290492 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 2) + 0.0000000000111911250 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 3) +
                -0.0000000000000134323397 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 4) + -6.55207774E-18 * Math.Pow(TSAT, 4) *
                Math.Pow(Tactual, 5) + -1.07780045E-09 * Math.Pow(TSAT, 5) * Tactual + 6.75971736E-12 * Math.Pow(TSAT, 5) *
                Math.Pow(Tactual, 2) + -3.91046122E-14 * Math.Pow(TSAT, 5) * Math.Pow(Tactual, 3) + 8.34944018E-17 *
                Math.Pow(TSAT, 5) * Math.Pow(Tactual, 4) + -4.81532687E-20 * Math.Pow(TSAT, 5) * Math.Pow(Tactual, 5);
        }

        /// <summary>
        /// Two-variable liquid density in lbm/ft^3, fourth to fifth order. CalculateDensity reads
        /// it with Tactual equal to TSAT, and only TSAT is clamped.
        /// </summary>
        private static double Liquid_Density(double TSAT, double Tactual)
        {

            // Input Temp in (F) and return liquid density in lbm/ft^3.
            // valid between -40-180 (F)
            if (TSAT > 155)
            { TSAT = 155; }

            return 76.5089593 + 0.166979561 * TSAT + -0.00756952732 * Math.Pow(TSAT, 2) + 0.000147098095 * Math.Pow(TSAT, 3) +
                -0.00000147291783 * Math.Pow(TSAT, 4) + 0.0000000150797587 * Math.Pow(TSAT, 5) + -0.116087933 * Tactual + -0.000467315851 *
                Math.Pow(Tactual, 2) + 0.00000916843585 * Math.Pow(Tactual, 3) + -0.000001124549200 * Math.Pow(Tactual, 4) + -0.0000000329797378 *
                Math.Pow(Tactual, 5) + -0.00242285027 * TSAT * Tactual + 0.0000216805049 * TSAT * Math.Pow(Tactual, 2) + 0.00000297629172 *
                TSAT * Math.Pow(Tactual, 3) + 0.000000147478712 * TSAT * Math.Pow(Tactual, 4) + 0.000138483784 * Math.Pow(TSAT, 2) * Tactual +
                -0.00000507093146 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2) + -0.000000242028270 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 3) +
                -5.00611525E-11 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 4) + -0.00000117030153 * Math.Pow(TSAT, 3) * Tactual + 0.000000240060824 *
                Math.Pow(TSAT, 3) * Math.Pow(Tactual, 2) + -0.000000000103098046 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 3) + 0.000000000000315337625 *
                Math.Pow(TSAT, 3) * Math.Pow(Tactual, 4) + -0.0000000608730024 * Math.Pow(TSAT, 4) * Tactual + -0.000000000305825671 * Math.Pow(TSAT, 4) *
                Math.Pow(Tactual, 2) + 1.43147483E-12 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 3) + -2.83323348E-15 *
                Math.Pow(TSAT, 4) * Math.Pow(Tactual, 4);
        }

        /// <summary>
        /// Two-variable vapor enthalpy in Btu/lbm. CpV differentiates it in Tactual, and
        /// CalculateEnthalpy reads it at Tactual = TSAT.
        /// </summary>
        private static double VAPOR_Enthalpy(double TSAT, double Tactual)
        {

            // Input temp (F) and return vapor Enthalpy in Btu/lbm.
            // valid between -40-180 (F)

            if (TSAT > 155)
            { TSAT = 155; }

            return 117.495309 + -0.0510369579 * TSAT + -0.00300513351 * Math.Pow(TSAT, 2) + -0.0000295196048 * Math.Pow(TSAT, 3) +
                -0.000000216959721 * Math.Pow(TSAT, 4) + -0.00000000786266918 * Math.Pow(TSAT, 5) + 0.263243654 * Tactual + -0.000114895297 *
                Math.Pow(Tactual, 2) + -0.00000163539482 * Math.Pow(Tactual, 3) + -0.0000000788373321 * Math.Pow(Tactual, 4) + 0.000000000943698201 *
                Math.Pow(Tactual, 5) + -0.00340001845 * TSAT * Tactual + 0.0000230278215 * TSAT * Math.Pow(Tactual, 2) + 0.000000612655355 *
                TSAT * Math.Pow(Tactual, 3) + -0.0000000078072149900 * TSAT * Math.Pow(Tactual, 4) + 0.000172007639 * Math.Pow(TSAT, 2) * Tactual +
                -0.00000308287707 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2) + 0.0000000279197132 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 3) + -0.00000000000219354661 *
                Math.Pow(TSAT, 2) * Math.Pow(Tactual, 4) + 0.000000272413082 * Math.Pow(TSAT, 3) * Tactual + -0.0000000164639133 * Math.Pow(TSAT, 3) *
                Math.Pow(Tactual, 2) + -0.0000000000761706144 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 3) + 0.000000000000089148580 * Math.Pow(TSAT, 3) *
                Math.Pow(Tactual, 4) + 0.0000000253547313 * Math.Pow(TSAT, 4) * Tactual + -0.0000000000342773149 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 2) +
                2.10443714E-13 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 3) + -3.1979503E-16 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 4);
        }

        /// <summary>
        /// Two-variable liquid enthalpy, up to fourth order. CpL differentiates it in Tactual. At
        /// TSAT = Tactual = 0 it returns its constant, 14.699 Btu/lbm.
        /// </summary>
        private static double Liquid_Enthalpy(double TSAT, double Tactual)
        {

            // Input liquid temp (F) and return liquid Enthalpy in Btu/lbm.
            // valid between -40-180 (F)

            if (TSAT > 155)
            {TSAT = 155;}

            return 14.6990478 + -0.0991655535 * TSAT + 0.00296788534 * Math.Pow(TSAT, 2) + -0.0000360899675 * Math.Pow(TSAT, 3) +
                 0.000000474301407 * Math.Pow(TSAT, 4) + 0.335036007 * Tactual + -0.00000794343594 * Math.Pow(Tactual, 2) +
                  0.0000199087857 * Math.Pow(Tactual, 3) + 0.00000102083375 * Math.Pow(Tactual, 4) + 0.00191089796 * TSAT * Tactual + -0.0000465056594 *
                  TSAT * Math.Pow(Tactual, 2) + -0.00000344951537 * TSAT * Math.Pow(Tactual, 3) + -0.0000301863003 * Math.Pow(TSAT, 2) * Tactual +
                  0.00000462629373 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2) + -3.1784635E-10 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 3) + -0.00000164465586 *
                  Math.Pow(TSAT, 3) * Tactual + -0.00000000547985791 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 2) + 0.0000000000135036853 * Math.Pow(TSAT, 3) *
                  Math.Pow(Tactual, 3);
        }

        /// <summary>
        /// Two-variable vapor entropy, with the same 155 F hold on TSAT. CalculateEntropy reads it
        /// at Tactual = TSAT.
        /// </summary>
        private static double VAPOR_Entropy(double TSAT, double Tactual)
        {
            if (TSAT > 155)
            { TSAT = 155; }

            return 0.257876806 + -0.000660696807 * TSAT + -0.00000383107759 * Math.Pow(TSAT, 2) + -0.0000000526236709 * Math.Pow(TSAT, 3) +
                -0.000000000493701616 * Math.Pow(TSAT, 4) + -0.0000000000126335282 * Math.Pow(TSAT, 5) + 0.000549490941 * Tactual + -0.000000876766078 *
                Math.Pow(Tactual, 2) + 0.00000000207920535 * Math.Pow(Tactual, 3) + -0.000000000170765996 * Math.Pow(Tactual, 4) + 0.00000000000169039960 *
                Math.Pow(Tactual, 5) + -0.00000400632233 * TSAT * Tactual + 0.0000000148043430 * TSAT * Math.Pow(Tactual, 2) + 0.00000000120813206 *
                TSAT * Math.Pow(Tactual, 3) + -0.0000000000135086868 * TSAT * Math.Pow(Tactual, 4) + 0.000000281411087 * Math.Pow(TSAT, 2) * Tactual +
                -0.00000000514542427 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2) + 0.0000000000462386559 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 3) +
                -0.00000000000000292423337 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 4) + 0.000000000835610462 * Math.Pow(TSAT, 3) * Tactual +
                -0.0000000000304265664 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 2) + -0.000000000000113061600 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 3) +
                0.000000000000000130797376 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 4) + 0.0000000000419451193 * Math.Pow(TSAT, 4) * Tactual +
                -0.0000000000000533170429 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 2) + 0.000000000000000317953673 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 3) +
                -0.000000000000000000477314709 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 4);
        }

        /// <summary>
        /// Maps saturation temperature and vapor entropy directly to vapor enthalpy, cubic in
        /// entropy. It gives an enthalpy for a given entropy in one evaluation, without searching
        /// over VAPOR_Entropy.
        /// </summary>
        private static double VaporEnthalpyFromEntropy(double TSAT, double Entropy_Vapor)
        {
            if (TSAT > 155)
            { TSAT = 155; }

            return -10.1268837 + 0.0210218779 * TSAT + -0.001161129 * Math.Pow(TSAT, 2) + 0.000000266335100 * Math.Pow(TSAT, 3) +
                792.011406 * Entropy_Vapor + -2158.23478 * Math.Pow(Entropy_Vapor, 2) + 3915.79536 * Math.Pow(Entropy_Vapor, 3) +
                0.133276221 * TSAT * Entropy_Vapor + 2.57601681 * TSAT * Math.Pow(Entropy_Vapor, 2) + 0.00715188390 * Math.Pow(TSAT, 2) * Entropy_Vapor +
                -0.0147729672 * Math.Pow(TSAT, 2) * Math.Pow(Entropy_Vapor, 2);
        }

        /// <summary>
        /// Inverse of VAPOR_Enthalpy in the actual temperature: given TSAT and a vapor enthalpy, it
        /// returns the temperature directly, up to quartic in enthalpy. Only TSAT is clamped.
        /// </summary>
        private static double Vapor_TempFromTSATandH(double TSAT, double Enthalpy_Vapor)
        {

            if (TSAT > 155)
            { TSAT = 155; }

            return -892.304572 + 8.79197623 * TSAT + -0.0252094948 * Math.Pow(TSAT, 2) + -0.000107016761 * Math.Pow(TSAT, 3) +
                0.000000000238338010 * Math.Pow(TSAT, 4) + 21.5382837 * Enthalpy_Vapor + -0.261842728 * Math.Pow(Enthalpy_Vapor, 2) +
                0.00165290249 * Math.Pow(Enthalpy_Vapor, 3) + -0.00000371744375 * Math.Pow(Enthalpy_Vapor, 4) + -0.128769545 * TSAT * Enthalpy_Vapor +
                0.000597740048 * TSAT * Math.Pow(Enthalpy_Vapor, 2) + -0.000000804551682 * TSAT * Math.Pow(Enthalpy_Vapor, 3) + 0.000726537181 *
                Math.Pow(TSAT, 2) * Enthalpy_Vapor + -0.00000577512553 * Math.Pow(TSAT, 2) * Math.Pow(Enthalpy_Vapor, 2) + 0.0000000142356110 *
                Math.Pow(TSAT, 2) * Math.Pow(Enthalpy_Vapor, 3) + 0.00000147160387 * Math.Pow(TSAT, 3) * Enthalpy_Vapor + -0.00000000556564270 *
                Math.Pow(TSAT, 3) * Math.Pow(Enthalpy_Vapor, 2) + 0.00000000000374045389 * Math.Pow(TSAT, 3) * Math.Pow(Enthalpy_Vapor, 3);
        }

        /// <summary>
        /// Slope of saturation pressure against temperature on the vapor side, in psi/F. At 0 F it
        /// gives 1.2723, close to 1.2764, the linear coefficient and so the 0 F slope of
        /// SAT_Pressure.
        /// </summary>
        private static double Vapor_dpdt(double TSAT)
        {

            if (TSAT > 155)
            {TSAT = 155;}

            return 1.272283540 + 0.0209016221 * TSAT + 0.0000843808475 * Math.Pow(TSAT, 2) + 0.000000322888864 * Math.Pow(TSAT, 3) +
                0.0000000000367747113 * Math.Pow(TSAT, 4);
        }

        /// <summary>
        /// Liquid-side counterpart of Vapor_dpdt, and public, unlike that method. At 0 F it returns
        /// 1.2711 psi/F, near 1.2721, the linear coefficient of PSAT_Liquid.
        /// </summary>
        public static double Liquid_dpdt(double TSAT)
        {

            // Input Temp in (F) and return liquid dp/dt in psi/F
            // valid between -40-160 (F)

            if (TSAT > 155)
            {TSAT = 155;}

            return 1.271078860 + 0.0213805821 * TSAT + 0.0000744161724 * Math.Pow(TSAT, 2) + 0.000000429127929 * Math.Pow(TSAT, 3) +
                -0.000000000408237667 * Math.Pow(TSAT, 4);
        }
    }
}
