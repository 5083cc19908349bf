/*
 * Supplies saturated R410A property correlations and packages them as an ISaturatedEngine.
 * GetEngine builds a SaturatedEngine whose delegate properties point at the private static
 * calculators here. Each calculator evaluates a saturated-liquid fit and a saturated-vapor fit at
 * tsat, then mixes the two linearly by quality through QualityCalculator. The fits are polynomials
 * in a saturation temperature, and some also take a second temperature. Most clamp TSAT to at most
 * 155 before evaluating. Every method is static, reads only its arguments and holds no state, so
 * calls can run in any order and from any thread.
 */
using System;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Calculation.Fluid
{
    using Math = System.Math;
	internal partial class EcatR410ASaturatedEngine
	{
        /// <summary>
        /// Each call returns a new SaturatedEngine, so callers do not share an instance. The
        /// properties hold references to the static methods below, not results computed in advance,
        /// so every property value is evaluated only when a delegate is invoked.
        /// </summary>
        public static ISaturatedEngine GetEngine()
        {
            // Method groups are converted to each property's delegate type. Each property's
            // signature must therefore match its method exactly. CalculatePressure takes two
            // doubles and CalculateSurfaceTension one, while the others take three.
            ISaturatedEngine saturatedEngine = new SaturatedEngine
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
                FluidType = QUANOTO.Platform.Domain.Enum.FluidType.R410A,
                FluidState = FluidState.Saturated
            };

            return saturatedEngine;
        }

        /// <summary>
        /// Linear mixing by quality: quality 0 returns liquidValue and quality 1 returns
        /// vaporValue. For example, liquid 10, vapor 30 and quality 0.25 give 10 × 0.75 + 30 × 0.25
        /// = 15. Quality is not clamped, so values outside 0..1 extrapolate beyond both endpoints.
        /// </summary>
        private static double QualityCalculator(double liquidValue, double vaporValue, double quality)
        {
            return (liquidValue * (1.0 - quality)) + (vaporValue * quality);
        }

        /// <summary>
        /// The third parameter is not read by this method or any of the calculators below that
        /// share the signature. kL depends only on tsat, while kVapor receives tsat as both its
        /// saturation and actual temperature.
        /// </summary>
        private static double CalculateConductivity(double tsat, double quality, double nothing)
        {
            var k = QualityCalculator(kL(tsat), kVapor(tsat, tsat), quality);
            return k;
        }

        private static double CalculateDensity(double tsat, double quality, double nothing)
        {
            // Liquid_Density gets tsat twice, and SATVapor_Density takes a single temperature.
            // Above 155 both fits clamp only their TSAT argument, so Liquid_Density's
            // second-argument terms still see the unclamped tsat.
            var density = QualityCalculator(Liquid_Density(tsat, tsat), SATVapor_Density(tsat), quality);
            return density;
        }
        private static double CalculateEnthalpy(double tsat, double quality, double nothing)
        {
            // Both enthalpy fits are evaluated at the saturation point by passing tsat as both
            // arguments. The mixture enthalpy then moves linearly between them with quality.
            var enthalpy = QualityCalculator(Liquid_Enthalpy(tsat, tsat), VAPOR_Enthalpy(tsat, tsat), quality);
            return enthalpy;
        }

        private static double CalculateEntropy(double tsat, double quality, double nothing)
        {
            // Same pattern as enthalpy. LIQUID_Entropy is called here but is not defined in this
            // class body; the partial declaration lets another part of EcatR410ASaturatedEngine
            // supply it.
            var entropy = QualityCalculator(LIQUID_Entropy(tsat, tsat), VAPOR_Entropy(tsat, tsat), quality);
            return entropy;
        }

        private static double CalculatePrandtl(double tsat, double quality, double nothing)
        {
            // Each Prandtl number is computed on its own side and the two are then mixed. The
            // result is therefore not cp·μ/k of the mixed properties. PrandtlVapor's raise of
            // Tactual to TSAT has no effect here because both arguments are tsat.
            var prandtl = QualityCalculator(PrandtlLiquid(tsat, tsat), PrandtlVapor(tsat, tsat), quality);
            return prandtl;
        }

        private static double CalculatePressure(double tsat, double quality)
        {
            // Both ends of the mix are the same SAT_Pressure(tsat). The result equals that
            // pressure, apart from rounding, for any quality.
            var pressure = QualityCalculator(SAT_Pressure(tsat), SAT_Pressure(tsat), quality);
            return pressure;
        }

        private static double CalculateSpecificHeat(double tsat, double quality, double nothing)
        {
            // CpL and CpV are numerical derivatives of the enthalpy fits, evaluated at Tactual =
            // tsat. Each call therefore costs two enthalpy evaluations per phase.
            var specificHeat = QualityCalculator(CpL(tsat, tsat), CpV(tsat, tsat), quality);
            return specificHeat;
        }

        private static double CalculateViscosity(double tsat, double quality, double nothing)
        {
            // Unlike density and enthalpy, viscosity uses the single-argument saturation fits
            // rather than MuLiquid or MuVapor. Both fits clamp TSAT at 155.
            var viscosity = QualityCalculator(MuLiquidSat(tsat), MuVaporSat(tsat), quality);
            return viscosity;
        }

        /// <summary>
        /// Inverse direction: temperature from pressure. Tsat_Liquid and Tsat_Vapor are separate
        /// fits and are not clamped, so their mix by quality can move slightly with quality even at
        /// one pressure.
        /// </summary>
        private static double CalculateTemperatureFromPressure(double psat, double quality)
        {
            var temp = QualityCalculator(Tsat_Liquid(psat), Tsat_Vapor(psat), quality);
            return temp;
        }

        #region CalculateSurfaceTension

        /// <summary>
        /// A sixth-degree polynomial in T with no clamp. Inputs outside the range it was fitted on
        /// are evaluated as-is, and nothing prevents a negative result.
        /// </summary>
        public static double CalculateSurfaceTension(double T)
        {
            return 0.00083946947 - (0.00000652693396 * T) + (0.00000000454433187 * Math.Pow(T, 2.0)) + (0.00000000000732252320 * Math.Pow(T, 3.0)) + (0.000000000000309924088 * Math.Pow(T, 4.0)) - (3.65145488E-15 * Math.Pow(T, 5.0)) + (0.0000000000000000141437875 * Math.Pow(T, 6.0));
        }

        #endregion CalculateSurfaceTension

        #region kVapor

        /// <summary>
        /// A two-variable polynomial with powers up to 6 in TSAT, up to 6 in Tactual alone, and
        /// cross terms up to TSAT^5·Tactual^5. Neither argument is clamped, unlike most fits in
        /// this class. With Tactual = TSAT, as CalculateConductivity passes, it reduces to a
        /// one-variable curve in tsat.
        /// </summary>
        private static double kVapor(double TSAT, double Tactual)
        {
            return -0.0399193681 + 0.00438161457 * TSAT + -0.00015032682 * TSAT * TSAT + 1.72923799E-06 * TSAT * TSAT * TSAT + 6.85752764E-09 * Math.Pow(TSAT, 4.0) + -7.77511798E-12 * Math.Pow(TSAT, 5.0) + 2.32925315E-12 * Math.Pow(TSAT, 6.0) + 0.0011106688 * Tactual + 5.4652276E-06 * Math.Pow(Tactual, 2.0) + -5.43590731E-08 * Math.Pow(Tactual, 3.0) + 3.91183717E-10 * Math.Pow(Tactual, 4.0) + -4.18263905E-11 * Math.Pow(Tactual, 5.0) + 4.90215237E-13 * Math.Pow(Tactual, 6.0) + -0.00013233486 * TSAT * Tactual + -3.43493279E-07 * TSAT * Math.Pow(Tactual, 2.0) + 8.93980836E-09 * TSAT * Math.Pow(Tactual, 3.0) + 2.42433558E-10 * TSAT * Math.Pow(Tactual, 4.0) + -3.81789437E-12 * TSAT * Math.Pow(Tactual, 5.0) + 6.5545828E-06 * Math.Pow(TSAT, 2.0) * Tactual + -1.93665125E-08 * Math.Pow(TSAT, 2.0) * Math.Pow(Tactual, 2.0) + -1.01132967E-09 * Math.Pow(TSAT, 2.0) * Math.Pow(Tactual, 3.0) + 1.41389563E-11 * Math.Pow(TSAT, 2.0) * Math.Pow(Tactual, 4.0) + -2.17781421E-15 * Math.Pow(TSAT, 2.0) * Math.Pow(Tactual, 5.0) + -1.35675546E-07 * Math.Pow(TSAT, 3.0) * Tactual + 2.10497414E-09 * Math.Pow(TSAT, 3.0) * Math.Pow(Tactual, 2.0) + -2.22900319E-11 * Math.Pow(TSAT, 3.0) * Math.Pow(Tactual, 3.0) + -1.63161761E-14 * Math.Pow(TSAT, 3.0) * Math.Pow(Tactual, 4.0) + 3.49145335E-17 * Math.Pow(TSAT, 3.0) * Math.Pow(Tactual, 5.0) + 2.88293798E-10 * Math.Pow(TSAT, 4.0) * Tactual + 7.94159145E-12 * Math.Pow(TSAT, 4.0) * Math.Pow(Tactual, 2.0) + 5.34342212E-14 * Math.Pow(TSAT, 4.0) * Math.Pow(Tactual, 3.0) + -4.55600899E-17 * Math.Pow(TSAT, 4.0) * Math.Pow(Tactual, 4.0) + -7.84752202E-20 * Math.Pow(TSAT, 4.0) * Math.Pow(Tactual, 5.0) + -1.03497269E-11 * Math.Pow(TSAT, 5.0) * Tactual + 1.85381078E-14 * Math.Pow(TSAT, 5.0) * Math.Pow(Tactual, 2.0) + -1.34911986E-16 * Math.Pow(TSAT, 5.0) * Math.Pow(Tactual, 3.0) + 2.77580922E-19 * Math.Pow(TSAT, 5.0) * Math.Pow(Tactual, 4.0) + -8.68435882E-23 * Math.Pow(TSAT, 5.0) * Math.Pow(Tactual, 5.0);
        }

        #endregion kVapor

        #region SAT_Pressure

        /// <summary>
        /// A fourth-degree polynomial with no clamp on TSAT. This differs from PSAT_Vapor and
        /// PSAT_Liquid, which cap TSAT at 155 and use their own coefficients.
        /// </summary>
        private static double SAT_Pressure(double TSAT)
        {
            return 63.0069275 + 1.27643891 * TSAT + 0.0103824114 * Math.Pow(TSAT, 2.0) + 0.0000284465444 * Math.Pow(TSAT, 3.0) + 0.0000000816380727 * Math.Pow(TSAT, 4.0);
        }

        #endregion SAT_Pressure

        #region KVapor_

        /// <summary>
        /// Interpolates vapor conductivity across superheat. Seven pressure polynomials x[1..7] are
        /// tied to the superheat grid Sup[1..7], and index 0 of both arrays is left unused.
        /// Example: SuperHeat 15 gives MIN = 3 (Sup 10) and MAX = 4 (Sup 20), so S = (15 − 10) /
        /// (20 − 10) = 0.5. The result is then halfway between x[3] and x[4].
        /// </summary>
        private static double KVapor_(double pressure, double SuperHeat)
        {
            var x = new double[8];
            var Sup = new int[8];
            var p = pressure;
            Sup[1] = 0;
            Sup[2] = 1;
            Sup[3] = 10;
            Sup[4] = 20;
            Sup[5] = 30;
            Sup[6] = 40;
            Sup[7] = 50;
            var MIN = 1;
            var MAX = 7;
            // MIN ends as the highest grid index whose superheat is at or below SuperHeat. If
            // SuperHeat is negative, no grid point qualifies and MIN stays 1, like MAX.
            for (var i = 1; i <= 7; ++i)
            {
                if (SuperHeat >= Sup[i])
                {
                    MIN = i;
                }
            }
            // Walking down from 7, MAX ends as the lowest grid index whose superheat is at or
            // above SuperHeat. Above 50 no point qualifies and MAX stays 7.
            for (var i = 7; i >= 1; --i)
            {
                if (SuperHeat <= Sup[i])
                {
                    MAX = i;
                }
            }
            // All seven polynomials are evaluated on every call, even though at most two of them
            // are used.
            x[1] = 0.0283620843 + -0.000497796409 * p + 4.41348721E-06 * Math.Pow(p, 2.0) + -1.89544989E-08 * Math.Pow(p, 3.0) + 4.31465143E-11 * Math.Pow(p, 4.0) + -4.95894555E-14 * Math.Pow(p, 5.0) + 2.27482011E-17 * Math.Pow(p, 6.0);
            x[2] = 0.00718005193 + -2.74340436E-05 * p + 3.76291527E-07 * Math.Pow(p, 2.0) + -1.70551379E-09 * Math.Pow(p, 3.0) + 4.1662132E-12 * Math.Pow(p, 4.0) + -5.08215012E-15 * Math.Pow(p, 5.0) + 2.53171802E-18 * Math.Pow(p, 6.0);
            x[3] = 0.00519611589 + 2.12485842E-05 * p + -5.44494796E-08 * Math.Pow(p, 2.0) + 1.92858899E-10 * Math.Pow(p, 3.0) + -3.38309483E-13 * Math.Pow(p, 4.0) + 3.59586763E-16 * Math.Pow(p, 5.0) + -1.58005356E-19 * Math.Pow(p, 6.0);
            x[4] = 0.00542787898 + 2.01280143E-05 * p + -4.37524419E-08 * Math.Pow(p, 2.0) + 1.31894934E-10 * Math.Pow(p, 3.0) + -1.93463653E-13 * Math.Pow(p, 4.0) + 1.68326518E-16 * Math.Pow(p, 5.0) + -6.48439214E-20 * Math.Pow(p, 6.0);
            x[5] = 0.00559913341 + 2.05729771E-05 * p + -4.68387489E-08 * Math.Pow(p, 2.0) + 1.35244674E-10 * Math.Pow(p, 3.0) + -2.00362762E-13 * Math.Pow(p, 4.0) + 1.66470898E-16 * Math.Pow(p, 5.0) + -5.96092053E-20 * Math.Pow(p, 6.0);
            x[6] = 0.00577167845 + 2.110885E-05 * p + -5.02875222E-08 * Math.Pow(p, 2.0) + 1.41314054E-10 * Math.Pow(p, 3.0) + -2.12878845E-13 * Math.Pow(p, 4.0) + 1.76166852E-16 * Math.Pow(p, 5.0) + -6.17933457E-20 * Math.Pow(p, 6.0);
            x[7] = 0.0059594521 + 2.14591225E-05 * p + -5.20633803E-08 * Math.Pow(p, 2.0) + 1.41768193E-10 * Math.Pow(p, 3.0) + -2.13122685E-13 * Math.Pow(p, 4.0) + 1.74783934E-16 * Math.Pow(p, 5.0) + -6.04128833E-20 * Math.Pow(p, 6.0);
            double ret;
            if (MIN < MAX)
            {
                // SuperHeat is a double, so the numerator is computed in floating point even
                // though Sup holds ints. MIN < MAX guarantees the denominator is a positive grid
                // spacing, never zero.
                var S = (SuperHeat - Sup[MIN]) / (Sup[MAX] - Sup[MIN]);
                ret = x[MIN] + S * (x[MAX] - x[MIN]);
            }
            else
            {
                // Reached on an exact grid point, below 0, where MIN = MAX = 1, or above 50, where
                // MIN = MAX = 7. Outside the grid the value is therefore held flat at x[1] or x[7]
                // rather than extrapolated.
                ret = x[MIN];
            }
            return ret;
        }

        #endregion KVapor_

        #region PSAT_Vapor

        private static double PSAT_Vapor(double TSAT)
        {
            // Temperatures above 155 are evaluated as if they were 155, so the result is flat
            // beyond that point. Lower temperatures are not bounded.
            if (TSAT > 155.0)
            {
                TSAT = 155.0;
            }
            return 63.1899348 + 1.26478595 * TSAT + 0.0106204228 * Math.Pow(TSAT, 2.0) + 0.0000265149938 * Math.Pow(TSAT, 3.0) + 0.0000000870452333 * Math.Pow(TSAT, 4.0);
        }

        #endregion PSAT_Vapor

        #region Tsat_Vapor

        /// <summary>
        /// A fourth-degree polynomial in pressure with no clamp. It is the vapor-side inverse used
        /// by CalculateTemperatureFromPressure.
        /// </summary>
        private static double Tsat_Vapor(double PSat)
        {
            return -39.0988648 + 0.783914047 * PSat + -0.00170666862 * Math.Pow(PSat, 2.0) + 0.00000221918079 * Math.Pow(PSat, 3.0) + -0.00000000115291843 * Math.Pow(PSat, 4.0);
        }

        #endregion Tsat_Vapor

        #region PSAT_Liquid

        /// <summary>
        /// Uses the same 155 cap as PSAT_Vapor, with its own fifth-degree coefficients, so liquid
        /// and vapor saturation pressures can differ slightly at one TSAT.
        /// </summary>
        private static double PSAT_Liquid(double TSAT)
        {
            if (TSAT > 155.0)
            {
                TSAT = 155.0;
            }
            return 63.3201576 + 1.27209704 * TSAT + 0.010589017 * Math.Pow(TSAT, 2.0) + 0.0000270322377 * Math.Pow(TSAT, 3.0) + 0.0000000888785567 * Math.Pow(TSAT, 4.0) + -0.0000000000300589888 * Math.Pow(TSAT, 5.0);
        }

        #endregion PSAT_Liquid

        #region Tsat_Liquid

        /// <summary>
        /// A sixth-degree polynomial in pressure with no clamp. It is the liquid-side counterpart
        /// of Tsat_Vapor, and CalculateTemperatureFromPressure mixes the two.
        /// </summary>
        private static double Tsat_Liquid(double PSat)
        {
            return -53.4822342 + 1.09117728 * PSat + -0.00416659725 * Math.Pow(PSat, 2.0) + 0.0000116734332 * Math.Pow(PSat, 3.0) + -0.0000000198420674 * Math.Pow(PSat, 4.0) + 0.0000000000182579022 * Math.Pow(PSat, 5.0) + -0.00000000000000695539645 * Math.Pow(PSat, 6.0);
        }

        #endregion Tsat_Liquid


        #region MuVaporSat

        /// <summary>
        /// TSAT is clamped at 155 and then passed through a sixth-degree fit. This feeds both
        /// CalculateViscosity and PrandtlVapor.
        /// </summary>
        private static double MuVaporSat(double TSAT)
        {
            if (TSAT > 155.0)
            {
                TSAT = 155.0;
            }
            return 0.0323292279 + -0.000588799961 * TSAT + 0.0000288081476 * Math.Pow(TSAT, 2.0) + -0.0000006022070500 * Math.Pow(TSAT, 3.0) + 0.00000000655386142 * Math.Pow(TSAT, 4.0) + -0.0000000000354688533 * Math.Pow(TSAT, 5.0) + 0.0000000000000761766922 * Math.Pow(TSAT, 6.0);
        }

        #endregion MuVaporSat

        #region MuVapor

        /// <summary>
        /// Only TSAT is clamped. Tactual enters through powers up to 3 and cross terms with TSAT,
        /// so a Tactual above 155 still changes the result.
        /// </summary>
        private static double MuVapor(double TSAT, double Tactual)
        {
            if (TSAT > 155.0)
            {
                TSAT = 155.0;
            }
            return 0.0278453048 + -0.000148133414 * TSAT + 5.74903647E-06 * Math.Pow(TSAT, 2.0) + -2.27402982E-08 * Math.Pow(TSAT, 3.0) + 8.78410981E-10 * Math.Pow(TSAT, 4.0) + 9.75758542E-05 * Tactual + -3.08166385E-07 * Math.Pow(Tactual, 2.0) + -1.32661735E-08 * Math.Pow(Tactual, 3.0) + 1.75063131E-10 * Math.Pow(Tactual, 4.0) + -1.12800203E-06 * TSAT * Tactual + 7.9096546E-08 * TSAT * Math.Pow(Tactual, 2.0) + -1.07585905E-09 * TSAT * Math.Pow(Tactual, 3.0) + -1.03182944E-07 * Math.Pow(TSAT, 2.0) * Tactual + 2.06931416E-09 * Math.Pow(TSAT, 2.0) * Math.Pow(Tactual, 2.0) + 7.70159886E-13 * Math.Pow(TSAT, 2.0) * Math.Pow(Tactual, 3.0) + -1.67511458E-09 * Math.Pow(TSAT, 3.0) * Tactual + -1.460089E-12 * Math.Pow(TSAT, 3.0) * Math.Pow(Tactual, 2.0) + 1.04501031E-16 * Math.Pow(TSAT, 3.0) * Math.Pow(Tactual, 3.0);
        }

        #endregion MuVapor

        #region MuLiquidSat

        /// <summary>
        /// The comparison uses the integer literal 155, which is converted to double, so it behaves
        /// like the 155.0 checks elsewhere. TSAT is then passed through a fourth-degree fit.
        /// </summary>
        private static double MuLiquidSat(double TSAT)
        {
            if (TSAT > 155)
            {
                TSAT = 155.0;
            }
            return 0.507183917 + -0.00320015759 * TSAT + -0.000000422943227 * Math.Pow(TSAT, 2.0) + 0.000000102942289 * Math.Pow(TSAT, 3.0) + -0.000000000422899925 * Math.Pow(TSAT, 4.0);
        }

        #endregion MuLiquidSat

        #region kL

        /// <summary>
        /// The input is shifted and scaled in the form of a Fahrenheit-to-Kelvin conversion using
        /// 273 as the offset. A cubic is evaluated in that T and divided by a fixed factor. There
        /// is no clamp on TSAT.
        /// </summary>
        private static double kL(double TSAT)
        {
            double ce1 = 0.8148462;
            double ce2 = -0.00597897;
            double ce3 = 0.000017297;
            double ce4 = -0.0000000182606;
            // Because T is about 273 or more for ordinary inputs, the cubic term is large, so the
            // coefficients must stay paired with this conversion.
            var T = 273.0 + (TSAT - 32.0) / 1.8;
            var k = (ce1 + (ce2 * T) + (ce3 * Math.Pow(T, 2.0)) + (ce4 * Math.Pow(T, 3.0))) / 1.730735;
            return k;
        }

        #endregion kL

        #region CpL

        private static double CpL(double TSAT, double Tactual)
        {
            // The negative step makes this a backward difference: (h(T − 0.01) − h(T)) / −0.01
            // equals (h(T) − h(T − 0.01)) / 0.01. Liquid enthalpy is therefore sampled only at or
            // below Tactual.
            var deltaT = -0.01;
            var enthalpy = Liquid_Enthalpy(TSAT, Tactual);
            var Cp = (Liquid_Enthalpy(TSAT, Tactual + deltaT) - enthalpy) / deltaT;
            return Cp;
        }

        #endregion CpL

        #region CpLiquid

        /// <summary>
        /// T is formed the way a Fahrenheit-to-Celsius conversion is, without the Kelvin offset
        /// that kL uses. The cubic in T is divided by a fixed factor, and TSAT is not clamped.
        /// </summary>
        private static double CpLiquid(double TSAT)
        {
            double ce1 = 1.603;
            double ce2 = 0.005727;
            double ce3 = 0.0000990300;
            double ce4 = 0.000001855;
            var T = (TSAT - 32.0) / 1.8;
            var k = (ce1 + (ce2 * T) + (ce3 * Math.Pow(T, 2.0)) + (ce4 * Math.Pow(T, 3.0))) / 4.184;
            return k;
        }

        #endregion CpLiquid

        #region CpV

        private static double CpV(double TSAT, double Tactual)
        {
            // A positive step gives a forward difference, so vapor enthalpy is sampled at or above
            // Tactual. This is the mirror of CpL's backward step.
            var deltaT = 0.01;
            var enthalpy = VAPOR_Enthalpy(TSAT, Tactual);
            var Cp = (VAPOR_Enthalpy(TSAT, Tactual + deltaT) - enthalpy) / deltaT;
            return Cp;
        }

        #endregion CpV

        #region PrandtlLiquid

        /// <summary>
        /// Combines cp from the enthalpy derivative, kL and MuLiquidSat. Since only cp uses
        /// Tactual, conductivity and viscosity stay at saturation values. A zero conductivity would
        /// produce infinity or NaN rather than an exception, because the arithmetic is in double.
        /// </summary>
        private static double PrandtlLiquid(double TSAT, double Tactual)
        {
            var cp = CpL(TSAT, Tactual);
            var conductivity = kL(TSAT);
            var dynamicViscosity = MuLiquidSat(TSAT);
            var prandtl = cp * dynamicViscosity / conductivity;
            return prandtl;
        }

        #endregion PrandtlLiquid

        #region PrandtlVapor

        private static double PrandtlVapor(double TSAT, double Tactual)
        {
            // Tactual is raised to at least TSAT before cp and conductivity are evaluated, so this
            // never samples the vapor fits below saturation.
            if (Tactual < TSAT)
            {
                Tactual = TSAT;
            }
            var cp = CpV(TSAT, Tactual);
            var conductivity = kVapor(TSAT, Tactual);
            // Viscosity comes from the saturation fit, while cp and conductivity use Tactual. For
            // Tactual above TSAT this mixes superheated and saturated inputs.
            var dynamicViscosity = MuVaporSat(TSAT);
            var prandtl = cp * dynamicViscosity / conductivity;
            return prandtl;
        }

        #endregion PrandtlVapor

        #region MuLiquid

        /// <summary>
        /// Only TSAT is clamped. The Tactual terms go up to cubic, and the cross terms reach
        /// TSAT²·Tactual².
        /// </summary>
        private static double MuLiquid(double TSAT, double Tactual)
        {
            if (TSAT > 155.0)
            {
                TSAT = 155.0;
            }
            return 0.510440233 + 0.000103891765 * TSAT + -0.0000016953243 * Math.Pow(TSAT, 2.0) + 0.0000000183608868 * Math.Pow(TSAT, 3.0) + -0.00355646463 * Tactual + 0.00000970549817 * Math.Pow(Tactual, 2.0) + -0.0000000630937458 * Math.Pow(Tactual, 3.0) + -0.00000199117413 * TSAT * Tactual + 0.000000126422012 * TSAT * Math.Pow(Tactual, 2.0) + -0.0000000435059854 * Math.Pow(TSAT, 2.0) * Tactual + -0.000000000206416329 * Math.Pow(TSAT, 2.0) * Math.Pow(Tactual, 2.0);
        }

        #endregion MuLiquid

        #region SATVapor_Density

        /// <summary>
        /// A fifth-degree polynomial in the clamped TSAT. This is the vapor density used by
        /// CalculateDensity, not the two-variable Vapor_Density below.
        /// </summary>
        private static double SATVapor_Density(double TSAT)
        {
            if (TSAT > 155)
            {
                TSAT = 155;
            }
            return -0.691814215 + 0.195436676 * TSAT + -0.00595756539 * Math.Pow(TSAT, 2.0) + 0.0000967539308 * Math.Pow(TSAT, 3.0) + -0.000000685486676 * Math.Pow(TSAT, 4.0) + 0.00000000185888616 * Math.Pow(TSAT, 5.0);
        }

        #endregion SATVapor_Density

        #region Vapor_Density

        /// <summary>
        /// The two-variable vapor density fit has powers up to 6 in TSAT and Tactual and cross
        /// terms up to TSAT^5·Tactual^5. Only TSAT is capped at 155.
        /// </summary>
        private static double Vapor_Density(double TSAT, double Tactual)
        {
            if (TSAT > 155)
            {
                TSAT = 155.0;
            }
            return -3.02632656 + 0.571265749 * TSAT + -0.0268508984 * Math.Pow(TSAT, 2.0) + 0.000532086591 * Math.Pow(TSAT, 3.0) + -2.74002784E-06 * Math.Pow(TSAT, 4.0) + 5.64488444E-09 * Math.Pow(TSAT, 5.0) + 1.79822141E-10 * Math.Pow(TSAT, 6.0) + 0.0874877493 * Tactual + 1.55647427E-05 * Math.Pow(Tactual, 2.0) + 3.13017016E-06 * Math.Pow(Tactual, 3.0) + -4.43202138E-08 * Math.Pow(Tactual, 4.0) + -1.79274452E-09 * Math.Pow(Tactual, 5.0) + 1.80593886E-11 * Math.Pow(Tactual, 6.0) + -0.0137592985 * TSAT * Tactual + -3.06190232E-05 * TSAT * Math.Pow(Tactual, 2.0) + 9.7237738E-07 * TSAT * Math.Pow(Tactual, 3.0) + 1.29533889E-08 * TSAT * Math.Pow(Tactual, 4.0) + -1.67515645E-10 * TSAT * Math.Pow(Tactual, 5.0) + 0.000899587238 * Math.Pow(TSAT, 2.0) * Tactual + -3.2098555E-06 * Math.Pow(TSAT, 2.0) * Math.Pow(Tactual, 2.0) + -8.42462477E-08 * Math.Pow(TSAT, 2.0) * Math.Pow(Tactual, 3.0) + 8.41187204E-10 * Math.Pow(TSAT, 2.0) * Math.Pow(Tactual, 4.0) + -2.8984202E-13 * Math.Pow(TSAT, 2.0) * Math.Pow(Tactual, 5.0) + -2.39014378E-05 * Math.Pow(TSAT, 3.0) * Tactual + 2.79940968E-07 * Math.Pow(TSAT, 3.0) * Math.Pow(Tactual, 2.0) + -1.50546089E-09 * Math.Pow(TSAT, 3.0) * Math.Pow(Tactual, 3.0) + -1.95311189E-12 * Math.Pow(TSAT, 3.0) * Math.Pow(Tactual, 4.0) + 4.72924683E-15 * Math.Pow(TSAT, 3.0) * Math.Pow(Tactual, 5.0) + 1.61201198E-07 * Math.Pow(TSAT, 4.0) * Tactual + -1.35290492E-09 * Math.Pow(TSAT, 4.0) * Math.Pow(Tactual, 2.0) + 1.1191125E-11 * Math.Pow(TSAT, 4.0) * Math.Pow(Tactual, 3.0) + -1.34323397E-14 * Math.Pow(TSAT, 4.0) * Math.Pow(Tactual, 4.0) + -6.55207774E-18 * Math.Pow(TSAT, 4.0) * Math.Pow(Tactual, 5.0) + -1.07780045E-09 * Math.Pow(TSAT, 5.0) * Tactual + 6.75971736E-12 * Math.Pow(TSAT, 5.0) * Math.Pow(Tactual, 2.0) + -3.91046122E-14 * Math.Pow(TSAT, 5.0) * Math.Pow(Tactual, 3.0) + 8.34944018E-17 * Math.Pow(TSAT, 5.0) * Math.Pow(Tactual, 4.0) + -4.81532687E-20 * Math.Pow(TSAT, 5.0) * Math.Pow(Tactual, 5.0);
        }

        #endregion Vapor_Density

        #region Liquid_Density

        /// <summary>
        /// The saturated liquid density fit in TSAT and Tactual clamps only TSAT. CalculateDensity
        /// passes tsat for both, so the cap reaches only half of the terms once tsat exceeds 155.
        /// </summary>
        private static double Liquid_Density(double TSAT, double Tactual)
        {
            if (TSAT > 155)
            {
                TSAT = 155;
            }
            return 76.5089593 + 0.166979561 * TSAT + -0.00756952732 * Math.Pow(TSAT, 2.0) + 0.000147098095 * Math.Pow(TSAT, 3.0) + -0.00000147291783 * Math.Pow(TSAT, 4.0) + 0.0000000150797587 * Math.Pow(TSAT, 5.0) + -0.116087933 * Tactual + -0.000467315851 * Math.Pow(Tactual, 2.0) + 0.00000916843585 * Math.Pow(Tactual, 3.0) + -0.00000112454920 * Math.Pow(Tactual, 4.0) + -0.0000000329797378 * Math.Pow(Tactual, 5.0) + -0.00242285027 * TSAT * Tactual + 0.0000216805049 * TSAT * Math.Pow(Tactual, 2.0) + 0.00000297629172 * TSAT * Math.Pow(Tactual, 3.0) + 0.000000147478712 * TSAT * Math.Pow(Tactual, 4.0) + 0.000138483784 * Math.Pow(TSAT, 2.0) * Tactual + -0.00000507093146 * Math.Pow(TSAT, 2.0) * Math.Pow(Tactual, 2.0) + -0.000000242028270 * Math.Pow(TSAT, 2.0) * Math.Pow(Tactual, 3.0) + -0.0000000000500611525 * Math.Pow(TSAT, 2.0) * Math.Pow(Tactual, 4.0) + -0.00000117030153 * Math.Pow(TSAT, 3.0) * Tactual + 0.000000240060824 * Math.Pow(TSAT, 3.0) * Math.Pow(Tactual, 2.0) + -0.000000000103098046 * Math.Pow(TSAT, 3.0) * Math.Pow(Tactual, 3.0) + 0.000000000000315337625 * Math.Pow(TSAT, 3.0) * Math.Pow(Tactual, 4.0) + -0.0000000608730024 * Math.Pow(TSAT, 4.0) * Tactual + -0.000000000305825671 * Math.Pow(TSAT, 4.0) * Math.Pow(Tactual, 2.0) + 0.00000000000143147483 * Math.Pow(TSAT, 4.0) * Math.Pow(Tactual, 3.0) + -0.00000000000000283323348 * Math.Pow(TSAT, 4.0) * Math.Pow(Tactual, 4.0);
        }

        #endregion Liquid_Density

        #region VAPOR_Enthalpy

        /// <summary>
        /// CpV differences this fit at Tactual and Tactual + 0.01, so changing it changes CpV and
        /// PrandtlVapor as well as CalculateEnthalpy.
        /// </summary>
        private static double VAPOR_Enthalpy(double TSAT, double Tactual)
        {
            if (TSAT > 155)
            {
                TSAT = 155.0;
            }
            return 117.495309 + -0.0510369579 * TSAT + -0.00300513351 * Math.Pow(TSAT, 2.0) + -0.0000295196048 * Math.Pow(TSAT, 3.0) + -0.000000216959721 * Math.Pow(TSAT, 4.0) + -0.00000000786266918 * Math.Pow(TSAT, 5.0) + 0.263243654 * Tactual + -0.000114895297 * Math.Pow(Tactual, 2.0) + -0.00000163539482 * Math.Pow(Tactual, 3.0) + -0.0000000788373321 * Math.Pow(Tactual, 4.0) + 0.000000000943698201 * Math.Pow(Tactual, 5.0) + -0.00340001845 * TSAT * Tactual + 0.0000230278215 * TSAT * Math.Pow(Tactual, 2.0) + 0.000000612655355 * TSAT * Math.Pow(Tactual, 3.0) + -0.00000000780721499 * TSAT * Math.Pow(Tactual, 4.0) + 0.000172007639 * Math.Pow(TSAT, 2.0) * Tactual + -0.00000308287707 * Math.Pow(TSAT, 2.0) * Math.Pow(Tactual, 2.0) + 0.0000000279197132 * Math.Pow(TSAT, 2.0) * Math.Pow(Tactual, 3.0) + -0.00000000000219354661 * Math.Pow(TSAT, 2.0) * Math.Pow(Tactual, 4.0) + 0.000000272413082 * Math.Pow(TSAT, 3.0) * Tactual + -0.0000000164639133 * Math.Pow(TSAT, 3.0) * Math.Pow(Tactual, 2.0) + -0.0000000000761706144 * Math.Pow(TSAT, 3.0) * Math.Pow(Tactual, 3.0) + 0.0000000000000891485800 * Math.Pow(TSAT, 3.0) * Math.Pow(Tactual, 4.0) + 0.0000000253547313 * Math.Pow(TSAT, 4.0) * Tactual + -0.0000000000342773149 * Math.Pow(TSAT, 4.0) * Math.Pow(Tactual, 2.0) + 0.000000000000210443714 * Math.Pow(TSAT, 4.0) * Math.Pow(Tactual, 3.0) + -0.000000000000000319795030 * Math.Pow(TSAT, 4.0) * Math.Pow(Tactual, 4.0);
        }

        #endregion VAPOR_Enthalpy

        #region Liquid_Enthalpy

        /// <summary>
        /// CpL differences this fit at Tactual and Tactual − 0.01. It is also the liquid endpoint
        /// of CalculateEnthalpy, with both arguments equal to tsat.
        /// </summary>
        private static double Liquid_Enthalpy(double TSAT, double Tactual)
        {
            if (TSAT > 155)
            {
                TSAT = 155.0;
            }
            return 14.6990478 + -0.0991655535 * TSAT + 0.00296788534 * Math.Pow(TSAT, 2.0) + -0.0000360899675 * Math.Pow(TSAT, 3.0) + 0.000000474301407 * Math.Pow(TSAT, 4.0) + 0.335036007 * Tactual + -0.00000794343594 * Math.Pow(Tactual, 2.0) + 0.0000199087857 * Math.Pow(Tactual, 3.0) + 0.00000102083375 * Math.Pow(Tactual, 4.0) + 0.00191089796 * TSAT * Tactual + -0.0000465056594 * TSAT * Math.Pow(Tactual, 2.0) + -0.00000344951537 * TSAT * Math.Pow(Tactual, 3.0) + -0.0000301863003 * Math.Pow(TSAT, 2.0) * Tactual + 0.00000462629373 * Math.Pow(TSAT, 2.0) * Math.Pow(Tactual, 2.0) + -0.00000000031784635 * Math.Pow(TSAT, 2.0) * Math.Pow(Tactual, 3.0) + -0.00000164465586 * Math.Pow(TSAT, 3.0) * Tactual + -0.00000000547985791 * Math.Pow(TSAT, 3.0) * Math.Pow(Tactual, 2.0) + 0.0000000000135036853 * Math.Pow(TSAT, 3.0) * Math.Pow(Tactual, 3.0);
        }

        #endregion Liquid_Enthalpy

        #region VAPOR_Entropy

        /// <summary>
        /// A fourth-order-in-cross-terms fit in TSAT and Tactual, with TSAT capped at 155. It is
        /// the vapor endpoint of CalculateEntropy.
        /// </summary>
        private static double VAPOR_Entropy(double TSAT, double Tactual)
        {
            if (TSAT > 155.0)
            {
                TSAT = 155.0;
            }
            return 0.257876806 + -0.000660696807 * TSAT + -0.00000383107759 * Math.Pow(TSAT, 2.0) + -0.0000000526236709 * Math.Pow(TSAT, 3.0) + -0.000000000493701616 * Math.Pow(TSAT, 4.0) + -0.0000000000126335282 * Math.Pow(TSAT, 5.0) + 0.000549490941 * Tactual + -0.000000876766078 * Math.Pow(Tactual, 2.0) + 0.00000000207920535 * Math.Pow(Tactual, 3.0) + -0.000000000170765996 * Math.Pow(Tactual, 4.0) + 0.00000000000169039960 * Math.Pow(Tactual, 5.0) + -0.00000400632233 * TSAT * Tactual + 0.00000001480434300 * TSAT * Math.Pow(Tactual, 2.0) + 0.000000001208132060 * TSAT * Math.Pow(Tactual, 3.0) + -0.0000000000135086868 * TSAT * Math.Pow(Tactual, 4.0) + 0.000000281411087 * Math.Pow(TSAT, 2.0) * Tactual + -0.00000000514542427 * Math.Pow(TSAT, 2.0) * Math.Pow(Tactual, 2.0) + 0.0000000000462386559 * Math.Pow(TSAT, 2.0) * Math.Pow(Tactual, 3.0) + -0.00000000000000292423337 * Math.Pow(TSAT, 2.0) * Math.Pow(Tactual, 4.0) + 0.000000000835610462 * Math.Pow(TSAT, 3.0) * Tactual + -0.0000000000304265664 * Math.Pow(TSAT, 3.0) * Math.Pow(Tactual, 2.0) + -0.000000000000113061600 * Math.Pow(TSAT, 3.0) * Math.Pow(Tactual, 3.0) + 0.000000000000000130797376 * Math.Pow(TSAT, 3.0) * Math.Pow(Tactual, 4.0) + 0.0000000000419451193 * Math.Pow(TSAT, 4.0) * Tactual + -0.0000000000000533170429 * Math.Pow(TSAT, 4.0) * Math.Pow(Tactual, 2.0) + 0.000000000000000317953673 * Math.Pow(TSAT, 4.0) * Math.Pow(Tactual, 3.0) + -0.000000000000000000477314709 * Math.Pow(TSAT, 4.0) * Math.Pow(Tactual, 4.0);
        }

        #endregion VAPOR_Entropy

        #region VaporEnthalpyFromEntropy

        /// <summary>
        /// Gives vapor enthalpy from TSAT and an entropy value through cubic entropy terms and
        /// cross terms. Only TSAT is clamped, so any entropy value is evaluated as given.
        /// </summary>
        private static double VaporEnthalpyFromEntropy(double TSAT, double Entropy_Vapor)
        {
            if (TSAT > 155.0)
            {
                TSAT = 155.0;
            }
            return -10.1268837 + 0.0210218779 * TSAT + -0.001161129 * Math.Pow(TSAT, 2.0) + 0.0000002663351 * Math.Pow(TSAT, 3.0) + 792.011406 * Entropy_Vapor + -2158.23478 * Math.Pow(Entropy_Vapor, 2.0) + 3915.79536 * Math.Pow(Entropy_Vapor, 3.0) + 0.133276221 * TSAT * Entropy_Vapor + 2.57601681 * TSAT * Math.Pow(Entropy_Vapor, 2.0) + 0.0071518839 * Math.Pow(TSAT, 2.0) * Entropy_Vapor + -0.0147729672 * Math.Pow(TSAT, 2.0) * Math.Pow(Entropy_Vapor, 2.0);
        }

        #endregion VaporEnthalpyFromEntropy

        #region Vapor_TempFromTSATandH

        /// <summary>
        /// Returns a vapor temperature from TSAT and an enthalpy value, with enthalpy powers up to
        /// 4. Only TSAT is clamped.
        /// </summary>
        private static double Vapor_TempFromTSATandH(double TSAT, double Enthalpy_Vapor)
        {
            if (TSAT > 155.0)
            {
                TSAT = 155.0;
            }
            return -892.304572 + 8.79197623 * TSAT + -0.0252094948 * Math.Pow(TSAT, 2.0) + -0.000107016761 * Math.Pow(TSAT, 3.0) + 0.00000000023833801 * Math.Pow(TSAT, 4.0) + 21.5382837 * Enthalpy_Vapor + -0.26184272800 * Math.Pow(Enthalpy_Vapor, 2.0) + 0.00165290249 * Math.Pow(Enthalpy_Vapor, 3.0) + -0.00000371744375 * Math.Pow(Enthalpy_Vapor, 4.0) + -0.128769545 * TSAT * Enthalpy_Vapor + 0.000597740048 * TSAT * Math.Pow(Enthalpy_Vapor, 2.0) + -0.000000804551682 * TSAT * Math.Pow(Enthalpy_Vapor, 3.0) + 0.000726537181 * Math.Pow(TSAT, 2.0) * Enthalpy_Vapor + -0.00000577512553 * Math.Pow(TSAT, 2.0) * Math.Pow(Enthalpy_Vapor, 2.0) + 0.0000000142356110 * Math.Pow(TSAT, 2.0) * Math.Pow(Enthalpy_Vapor, 3.0) + 0.00000147160387 * Math.Pow(TSAT, 3.0) * Enthalpy_Vapor + -0.00000000556564270 * Math.Pow(TSAT, 3.0) * Math.Pow(Enthalpy_Vapor, 2.0) + 3.74045389E-12 * Math.Pow(TSAT, 3.0) * Math.Pow(Enthalpy_Vapor, 3.0);
        }

        #endregion Vapor_TempFromTSATandH

        #region Vapor_dpdt

        /// <summary>
        /// A standalone fourth-degree fit rather than a derivative computed from PSAT_Vapor, so the
        /// two are not tied together in code. TSAT is capped at 155 in the same way.
        /// </summary>
        private static double Vapor_dpdt(double TSAT)
        {
            if (TSAT > 155.0)
            {
                TSAT = 155.0;
            }
            return 1.27228354 + 0.0209016221 * TSAT + 0.0000843808475 * Math.Pow(TSAT, 2.0) + 0.000000322888864 * Math.Pow(TSAT, 3.0) + 0.0000000000367747113 * Math.Pow(TSAT, 4.0);
        }

        #endregion Vapor_dpdt

        #region Liquid_dpdt

        /// <summary>
        /// The liquid-side counterpart of Vapor_dpdt, with its own coefficients and the same 155
        /// cap. It is public, while Vapor_dpdt is private.
        /// </summary>
        public static double Liquid_dpdt(double TSAT)
        {
            if (TSAT > 155.0)
            {
                TSAT = 155.0;
            }
            return 1.27107886 + 0.0213805821 * TSAT + 0.0000744161724 * Math.Pow(TSAT, 2.0) + 0.000000429127929 * Math.Pow(TSAT, 3.0) + -0.000000000408237667 * Math.Pow(TSAT, 4.0);
        }

        #endregion Liquid_dpdt
    }
}
