/*
 * Evaluates fitted polynomial correlations for R410A refrigerant properties (saturation pressure
 * and temperature, density, enthalpy, entropy, viscosity, thermal conductivity, specific heat and
 * Prandtl number, for vapor and liquid), mostly as functions of a saturation temperature TSAT and
 * an actual temperature Tactual. Every member is static and keeps no state, so calls can come in
 * any order. GetEngine bundles some of the vapor methods as delegates on a VaporEngine tagged
 * Ecat, R410A and Vapor. Derived values build on the base fits: specific heats difference the
 * enthalpy fits, and Prandtl numbers combine specific heat, viscosity and conductivity. Many fits
 * cap TSAT at 155 before evaluating, but no fit bounds TSAT from below.
 */
using QUANOTO.Domain.Interfaces;
using System;

namespace QUANOTO.Calculations.Domain.Objects.Fluids.Engines
{
    public class EcatR410AVaporEngine
    {
        /// <summary>
        /// Builds a new VaporEngine on each call by assigning method groups to its delegate
        /// properties, so each slot runs the matching fit below with whatever arguments the caller
        /// passes.
        /// </summary>
        public static IVaporEngine GetEngine()
        {
            // CalculateSpecificVolume is left null, so this engine carries no specific-volume
            // function, and the surface-tension slot points at a private method that returns 0.
            // Pressure comes from SAT_Pressure rather than PSAT_Vapor, and conductivity from
            // kVapor rather than KVapor_.
            return new VaporEngine
            {
                CalculateConductivity = kVapor,
                CalculateDensity = Vapor_Density,
                CalculateEnthalpy = VAPOR_Enthalpy,
                CalculateEntropy = VAPOR_Entropy,
                CalculatePrandtl = PrandtlVapor,
                CalculatePressure = SAT_Pressure,
                CalculateSpecificHeat = CpV,
                CalculateSpecificVolume = null,
                CalculateViscosity = MuVapor,
                CalculateSurfaceTension = CalculateSurfaceTension,
                EngineType = FluidEngineType.Ecat,
                FluidType = FluidType.R410A,
                FluidState = FluidState.Vapor,
            };
        }
        /// <summary>
        /// Conductivity as a double polynomial in TSAT and Tactual: pure powers up to six in each
        /// variable, plus cross terms TSAT^i * Tactual^j for i and j from 1 to 5. Unlike many fits
        /// here it does not cap TSAT, so values above 155 are evaluated as given.
        /// </summary>
        public static double kVapor(double TSAT, double Tactual)
        {
            // At TSAT = 0 and Tactual = 0 every term but the constant vanishes, so the result is
            // -0.0399193681.
            double k = (-0.0399193681 + (0.00438161457 * TSAT) + (-0.00015032682 * TSAT * TSAT) + (1.72923799E-06 * TSAT * TSAT * TSAT) + (6.85752764E-09 * Math.Pow(TSAT, 4)) + (-7.77511798E-12 * Math.Pow(TSAT, 5)) + (2.32925315E-12 * Math.Pow(TSAT, 6)) + (0.0011106688 * Tactual) + (5.4652276E-06 * Math.Pow(Tactual, 2)) + (-5.43590731E-08 * Math.Pow(Tactual, 3)) + (3.91183717E-10 * Math.Pow(Tactual, 4)) + (-4.18263905E-11 * Math.Pow(Tactual, 5)) + (4.90215237E-13 * Math.Pow(Tactual, 6)) + (-0.00013233486 * TSAT * Tactual) + (-3.43493279E-07 * TSAT * Math.Pow(Tactual, 2)) + (8.93980836E-09 * TSAT * Math.Pow(Tactual, 3)) + (2.42433558E-10 * TSAT * Math.Pow(Tactual, 4)) + (-3.81789437E-12 * TSAT * Math.Pow(Tactual, 5)) + (6.5545828E-06 * Math.Pow(TSAT, 2) * Tactual) + (-1.93665125E-08 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2)) + (-1.01132967E-09 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 3)) + (1.41389563E-11 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 4)) + (-2.17781421E-15 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 5)) + (-1.35675546E-07 * Math.Pow(TSAT, 3) * Tactual) + (2.10497414E-09 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 2)) + (-2.22900319E-11 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 3)) + (-1.63161761E-14 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 4)) + (3.49145335E-17 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 5)) + (2.88293798E-10 * Math.Pow(TSAT, 4) * Tactual) + (7.94159145E-12 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 2)) + (5.34342212E-14 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 3)) + (-4.55600899E-17 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 4)) + (-7.84752202E-20 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 5)) + (-1.03497269E-11 * Math.Pow(TSAT, 5) * Tactual) + (1.85381078E-14 * Math.Pow(TSAT, 5) * Math.Pow(Tactual, 2)) + (-1.34911986E-16 * Math.Pow(TSAT, 5) * Math.Pow(Tactual, 3)) + (2.77580922E-19 * Math.Pow(TSAT, 5) * Math.Pow(Tactual, 4)) + (-8.68435882E-23 * Math.Pow(TSAT, 5) * Math.Pow(Tactual, 5)));
            return k;
        }
        /// <summary>
        /// Quartic saturation pressure in TSAT with no cap; at TSAT = 0 it returns its constant
        /// 63.0069275. Its coefficients differ from PSAT_Vapor and PSAT_Liquid, which give
        /// 63.1899348 and 63.3201576 for the same input.
        /// </summary>
        public static double SAT_Pressure(double TSAT)
        {
            return 63.0069275 + (1.27643891 * TSAT) + (0.0103824114 * Math.Pow(TSAT, 2)) + (2.84465444E-05 * Math.Pow(TSAT, 3)) + (8.16380727E-08 * Math.Pow(TSAT, 4));
        }
        /// <summary>
        /// Conductivity from pressure and superheat by linear interpolation between seven
        /// sixth-degree pressure curves, each tied to a superheat breakpoint of 0, 1, 10, 20, 30,
        /// 40 or 50. Index 0 of both arrays is left unused so that indices 1 to 7 line up across
        /// vals and k.
        /// </summary>
        public static double KVapor_(double pressure, double SuperHeat)
        {

            double[] k = new double[8];
            int[] vals = new int[8];

            double c = pressure;

            // The breakpoints must stay in ascending order; both scans rely on that order to
            // bracket SuperHeat.
            vals[1] = 0; vals[2] = 1; vals[3] = 10; vals[4] = 20; vals[5] = 30; vals[6] = 40; vals[7] = 50;

            // min and max start at the outer breakpoints and keep these values only when no
            // comparison in the matching loop succeeds.
            int min = 1;
            int max = 7;

            // Ascending scan: min ends as the highest index whose breakpoint does not exceed
            // SuperHeat.
            for (int i = 1; i <= 7; i++)
            {
                if (SuperHeat >= vals[i])
                {
                    min = i;
                }
            }

            // Descending scan: each hit overwrites max, so it ends as the lowest index whose
            // breakpoint is at least SuperHeat. For SuperHeat = 15, min becomes 3 (breakpoint 10)
            // and max becomes 4 (breakpoint 20).
            for (int i = 7; i >= 1; i--)

            {
                if (SuperHeat <= vals[i])
                {
                    max = i;
                }
            }

            // All seven curves are evaluated on every call, though only k[min] and k[max] are read
            // afterwards.
            k[1] = 0.0283620843 + (-0.000497796409 * c) + (4.41348721E-06 * Math.Pow(c, 2)) + (-1.89544989E-08 * Math.Pow(c, 3))
                + (4.31465143E-11 * Math.Pow(c, 4)) + (-4.95894555E-14 * Math.Pow(c, 5)) + (2.27482011E-17 * Math.Pow(c, 6));
            k[2] = 0.00718005193 + (-2.74340436E-05 * c) + (3.76291527E-07 * Math.Pow(c, 2)) + (-1.70551379E-09 * Math.Pow(c, 3))
                + (4.1662132E-12 * Math.Pow(c, 4)) + (-5.08215012E-15 * Math.Pow(c, 5)) + (2.53171802E-18 * Math.Pow(c, 6));
            k[3] = 0.00519611589 + (2.12485842E-05 * c) + (-5.44494796E-08 * Math.Pow(c, 2)) + (1.92858899E-10 * Math.Pow(c, 3))
                + (-3.38309483E-13 * Math.Pow(c, 4)) + (3.59586763E-16 * Math.Pow(c, 5)) + (-1.58005356E-19 * Math.Pow(c, 6));
            k[4] = 0.00542787898 + (2.01280143E-05 * c) + (-4.37524419E-08 * Math.Pow(c, 2)) + (1.31894934E-10 * Math.Pow(c, 3))
                + (-1.93463653E-13 * Math.Pow(c, 4)) + (1.68326518E-16 * Math.Pow(c, 5)) + (-6.48439214E-20 * Math.Pow(c, 6));
            k[5] = 0.00559913341 + (2.05729771E-05 * c) + (-4.68387489E-08 * Math.Pow(c, 2)) + (1.35244674E-10 * Math.Pow(c, 3))
                + (-2.00362762E-13 * Math.Pow(c, 4)) + (1.66470898E-16 * Math.Pow(c, 5)) + (-5.96092053E-20 * Math.Pow(c, 6));
            k[6] = 0.00577167845 + (2.110885E-05 * c) + (-5.02875222E-08 * Math.Pow(c, 2)) + (1.41314054E-10 * Math.Pow(c, 3))
                + (-2.12878845E-13 * Math.Pow(c, 4)) + (1.76166852E-16 * Math.Pow(c, 5)) + (-6.17933457E-20 * Math.Pow(c, 6));
            k[7] = 0.0059594521 + (2.14591225E-05 * c) + (-5.20633803E-08 * Math.Pow(c, 2)) + (1.41768193E-10 * Math.Pow(c, 3))
                + (-2.13122685E-13 * Math.Pow(c, 4)) + (1.74783934E-16 * Math.Pow(c, 5)) + (-6.04128833E-20 * Math.Pow(c, 6));

            double n;
            // When SuperHeat sits exactly on a breakpoint, lies above 50 or lies below 0, min equals max.
            // Taking that curve directly skips a zero-width division.
            if (min < max)
            {
                // The numerator is a double, so this divides in floating point even though vals
                // holds ints. For SuperHeat = 15 it gives (15 - 10) / (20 - 10) = 0.5, making n
                // the midpoint of k[3] and k[4].
                double dmv = (SuperHeat - vals[min]) / (vals[max] - vals[min]);
                n = k[min] + (dmv * (k[max] - k[min]));
            }
            else
            {
                // SuperHeat = 60 gives min = max = 7, so the 50 curve is returned with no
                // extrapolation; SuperHeat = -5 gives 1, the 0 curve.
                n = k[min];
            }
            return n;
        }


        /// <summary>
        /// Quartic saturation pressure for the vapor side. TSAT above 155 is replaced by 155, so
        /// any larger input returns the value at 155; there is no lower cap.
        /// </summary>
        public static double PSAT_Vapor(double TSAT)
        {
            if (TSAT > 155)
            {
                TSAT = 155;
            }
            double sat_pres = 63.1899348 + (1.26478595 * TSAT) + (0.0106204228 * Math.Pow(TSAT, 2)) + (2.65149938E-05 * Math.Pow(TSAT, 3)) + (8.70452333E-08 * Math.Pow(TSAT, 4));

            return sat_pres;
        }

        /// <summary>
        /// Temperature from pressure as its own quartic in PSat, with no clamp on the input; it
        /// does not call PSAT_Vapor. At PSat = 0 it returns -39.0988648.
        /// </summary>
        public static double Tsat_Vapor(double PSat)
        {
            double SAT_TEMP = -39.0988648 + (0.783914047 * PSat) + (-0.00170666862 * Math.Pow(PSat, 2)) + (2.21918079E-06 * Math.Pow(PSat, 3)) + (-1.15291843E-09 * Math.Pow(PSat, 4));

            return SAT_TEMP;
        }

        //********************************************************************
        //=======================  SATURATION PRESSURE  ========================
        //********************************************************************
        public static double PSAT_Liquid(double TSAT)
        {
            // Quintic counterpart of PSAT_Vapor for the liquid side; the same 155 cap is applied
            // before the polynomial is evaluated.
            if (TSAT > 155)
            {
                TSAT = 155;
            }
            double sat_pres = 63.3201576 + (1.27209704 * TSAT) + (0.010589017 * Math.Pow(TSAT, 2)) + (2.70322377E-05 * Math.Pow(TSAT, 3)) + (8.88785567E-08 * Math.Pow(TSAT, 4)) + (-3.00589888E-11 * Math.Pow(TSAT, 5));


            return sat_pres;
        }

        /// <summary>
        /// Sixth-degree fit of temperature in PSat for the liquid side, unclamped; at PSat = 0 it
        /// returns -53.4822342.
        /// </summary>
        public static double Tsat_Liquid(double PSat)
        {
            double SAT_TEMP = -53.4822342 + (1.09117728 * PSat) + (-0.00416659725 * Math.Pow(PSat, 2)) + (1.16734332E-05 * Math.Pow(PSat, 3)) + (-1.98420674E-08 * Math.Pow(PSat, 4)) + (1.82579022E-11 * Math.Pow(PSat, 5)) + (-6.95539645E-15 * Math.Pow(PSat, 6));

            return SAT_TEMP;
        }

        /// <summary>
        /// Saturated vapor viscosity as a sixth-degree polynomial in the capped TSAT alone.
        /// PrandtlVapor uses this rather than MuVapor, so its viscosity ignores Tactual.
        /// </summary>
        public static double MuVaporSat(double TSAT)
        {
            if (TSAT > 155)
            {
                TSAT = 155;
            }//********************************************************************
            //======================  VISCOSITY  ==========================
            //********************************************************************

            double Mu = 0.0323292279 + (-0.000588799961 * TSAT) + (2.88081476E-05 * Math.Pow(TSAT, 2)) + (-6.0220705E-07 * Math.Pow(TSAT, 3)) + (6.55386142E-09 * Math.Pow(TSAT, 4)) + (-3.54688533E-11 * Math.Pow(TSAT, 5)) + (7.61766922E-14 * Math.Pow(TSAT, 6));

            return Mu;
        }

        /// <summary>
        /// Vapor viscosity in both temperatures: powers of each up to four, with cross terms up to
        /// TSAT^3 * Tactual^3. This is the viscosity delegate that GetEngine exposes.
        /// </summary>
        public static double MuVapor(double TSAT, double Tactual)
        {
            if (TSAT > 155)
            {
                TSAT = 155;
            }

            double v = 0.0278453048 + (-0.000148133414 * TSAT) + (5.74903647E-06 * Math.Pow(TSAT, 2)) + (-2.27402982E-08 * Math.Pow(TSAT, 3)) + (8.78410981E-10 * Math.Pow(TSAT, 4)) + (9.75758542E-05 * Tactual) + (-3.08166385E-07 * Math.Pow(Tactual, 2)) + (-1.32661735E-08 * Math.Pow(Tactual, 3)) + (1.75063131E-10 * Math.Pow(Tactual, 4)) + (-1.12800203E-06 * TSAT * Tactual) + (7.9096546E-08 * TSAT * Math.Pow(Tactual, 2)) + (-1.07585905E-09 * TSAT * Math.Pow(Tactual, 3)) + (-1.03182944E-07 * Math.Pow(TSAT, 2) * Tactual) + (2.06931416E-09 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2)) + (7.70159886E-13 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 3)) + (-1.67511458E-09 * Math.Pow(TSAT, 3) * Tactual) + (-1.460089E-12 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 2)) + (1.04501031E-16 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 3));

            return v;
        }

        /// <summary>
        /// Saturated liquid viscosity, quartic in the capped TSAT; at TSAT = 0 it returns
        /// 0.507183917. PrandtlLiquid takes its viscosity from here.
        /// </summary>
        public static double MuLiquidSat(double TSAT)
        {
            if (TSAT > 155)
            {
                TSAT = 155;
            }

            double v = 0.507183917 + (-0.00320015759 * TSAT) + (-4.22943227E-07 * Math.Pow(TSAT, 2)) + (1.02942289E-07 * Math.Pow(TSAT, 3)) + (-4.22899925E-10 * Math.Pow(TSAT, 4));

            return v;
        }

        /// <summary>
        /// Liquid conductivity as a cubic in absolute temperature: TSAT is converted from
        /// Fahrenheit to Kelvin using 273 rather than 273.15, and the cubic is divided by a fixed
        /// factor. No cap is applied. At TSAT = 32, TK = 273 and the cubic sums to about 0.1002,
        /// giving about 0.0579.
        /// </summary>
        public static double kL(double TSAT)
        {
            double A = 0.8148462;
            double B = -0.00597897;
            double C = 0.000017297;
            double D = -0.0000000182606;
            double TK = 273 + (TSAT - 32) / 1.8;

            double k = (A + (B * TK) + (C * Math.Pow(TK, 2)) + (D * Math.Pow(TK, 3))) / 1.730735;

            return k;
        }

        /// <summary>
        /// Liquid specific heat as a finite-difference slope of Liquid_Enthalpy with respect to
        /// Tactual, with TSAT held fixed.
        /// </summary>
        public static double CpL(double TSAT, double Tactual)
        {
            // The negative step makes this a backward difference using Tactual - 0.01; dividing by
            // the same negative dT keeps the sign right. At TSAT = 0 and Tactual = 0 the result is
            // close to 0.335036007, the linear Tactual coefficient of Liquid_Enthalpy.
            double dT = -0.01;
            double CONDT = Liquid_Enthalpy(TSAT, Tactual);
            double CONDTdT = Liquid_Enthalpy(TSAT, Tactual + dT);

            double Cp = (CONDTdT - CONDT) / dT;

            return Cp;
        }

        /// <summary>
        /// Separate liquid specific heat from a cubic in Celsius (TSAT converted from Fahrenheit),
        /// divided by 4.184; it depends on TSAT only. At TSAT = 32, tc = 0 and the result is 1.603
        /// / 4.184, about 0.383.
        /// </summary>
        public static double CpLiquid(double TSAT)
        {
            double A = 1.603;
            double B = 0.005727;
            double C = 0.00009903;
            double D = 0.000001855;
            double tc = (TSAT - 32) / 1.8;

            double cp = (A + (B * tc) + (C * Math.Pow(tc, 2)) + (D * Math.Pow(tc, 3))) / 4.184;

            return cp;
        }

        /// <summary>
        /// Vapor specific heat as a forward difference of VAPOR_Enthalpy over a 0.01 rise in
        /// Tactual. Both calls get the same TSAT and so the same capped value, so the cap cannot
        /// open a jump between them. At TSAT = 0 and Tactual = 0 the slope is about 0.2632, the
        /// linear Tactual coefficient of VAPOR_Enthalpy.
        /// </summary>
        public static double CpV(double TSAT, double Tactual)
        {
            double dT = 0.01;
            double CONDT = VAPOR_Enthalpy(TSAT, Tactual);
            double CONDTdT = VAPOR_Enthalpy(TSAT, Tactual + dT);

            double cp = (CONDTdT - CONDT) / dT;

            return cp;
        }

        //********************************************************************
        //======================  PRANDTL  =========================
        //********************************************************************

        public static double PrandtlLiquid(double TSAT, double Tactual)
        {
            // Only the specific heat sees Tactual; conductivity and viscosity come from the
            // saturation-only fits kL and MuLiquidSat. Unlike PrandtlVapor, Tactual is not
            // adjusted first.
            double cp = CpL(TSAT, Tactual);
            double cond = kL(TSAT);
            double visc = MuLiquidSat(TSAT);

            // This is double arithmetic, so a zero conductivity gives infinity or NaN instead of
            // throwing.
            double PR = ((cp * visc) / cond);

            return PR;
        }

        /// <summary>
        /// Prandtl number cp * mu / k for vapor, taking CpV and kVapor at Tactual but MuVaporSat at
        /// saturation.
        /// </summary>
        public static double PrandtlVapor(double TSAT, double Tactual)
        {
            // Tactual below TSAT is raised to TSAT, so every property here is evaluated at zero
            // superheat or above.
            if (Tactual < TSAT)
            {
                Tactual = TSAT;
            }
            double cp = CpV(TSAT, Tactual);
            double cond = kVapor(TSAT, Tactual);
            double visc = MuVaporSat(TSAT);

            double PR = ((cp * visc) / cond);

            return PR;
        }

        /// <summary>
        /// Liquid viscosity, cubic in each temperature with cross terms up to TSAT^2 * Tactual^2,
        /// after the 155 cap on TSAT.
        /// </summary>
        public static double MuLiquid(double TSAT, double Tactual)
        {
            if (TSAT > 155)
            {
                TSAT = 155;
            }

            // Written without parentheses: multiplication binds before addition and "+ -x" adds a
            // negative, so the terms sum as in the other fits.
            double Mu = 0.510440233 + 0.000103891765 * TSAT + -0.0000016953243 * Math.Pow(TSAT, 2) + 0.0000000183608868 * Math.Pow(TSAT, 3) + -0.00355646463 * Tactual + 0.00000970549817 * Math.Pow(Tactual, 2) + -0.0000000630937458 * Math.Pow(Tactual, 3) + -0.00000199117413 * TSAT * Tactual + 0.000000126422012 * TSAT * Math.Pow(Tactual, 2) + -0.0000000435059854 * Math.Pow(TSAT, 2) * Tactual + -0.000000000206416329 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2);
            return Mu;
        }

        //********************************************************************
        //====================  SATURATION DENSITY  ========================
        //********************************************************************
        public static double SATVapor_Density(double TSAT)
        {
            // Saturated vapor density, quintic in the capped TSAT; it ignores superheat, whereas
            // Vapor_Density also takes Tactual.
            if (TSAT > 155)
            {
                TSAT = 155;
            }
            double sat_vden = -0.691814215 + (0.195436676 * TSAT) + (-0.00595756539 * Math.Pow(TSAT, 2)) + (0.0000967539308 * Math.Pow(TSAT, 3)) + (-0.000000685486676 * Math.Pow(TSAT, 4)) + (0.00000000185888616 * Math.Pow(TSAT, 5));

            return sat_vden;
        }

        /// <summary>
        /// Vapor density in TSAT and Tactual, the density delegate GetEngine exposes: pure powers
        /// up to six in each variable plus cross terms up to TSAT^5 * Tactual^5.
        /// </summary>
        public static double Vapor_Density(double TSAT, double Tactual)
        {
            if (TSAT > 155)
            {
                TSAT = 155;
            }
            //********************************************************************
            //======================  Vapor DENSITY  ==========================
            //********************************************************************

            double Vden = -3.02632656 + (0.571265749 * TSAT) + (-0.0268508984 * Math.Pow(TSAT, 2)) + (0.000532086591 * Math.Pow(TSAT, 3)) + (-0.00000274002784 * Math.Pow(TSAT, 4)) + (0.00000000564488444 * Math.Pow(TSAT, 5)) + (0.000000000179822141 * Math.Pow(TSAT, 6)) + (0.0874877493 * Tactual) + (0.0000155647427 * Math.Pow(Tactual, 2)) + (0.00000313017016 * Math.Pow(Tactual, 3)) + (-0.0000000443202138 * Math.Pow(Tactual, 4)) + (-0.00000000179274452 * Math.Pow(Tactual, 5)) + (1.80593886E-11 * Math.Pow(Tactual, 6)) + (-0.0137592985 * TSAT * Tactual) + (-0.0000306190232 * TSAT * Math.Pow(Tactual, 2)) + (0.00000097237738 * TSAT * Math.Pow(Tactual, 3)) + (0.00000001295338894 * TSAT * Math.Pow(Tactual, 4)) + (-1.67515645E-10 * TSAT * Math.Pow(Tactual, 5)) + (0.000899587238 * Math.Pow(TSAT, 2) * Tactual) + (-0.000003209855499 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2)) + (-0.0000000842462477 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 3)) + (0.000000000841187204 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 4)) + (-0.0000000000002898420201 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 5)) + (-0.0000239014378 * Math.Pow(TSAT, 3) * Tactual) + (0.0000002799409678 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 2)) + (-0.000000001505460887 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 3)) + (-0.000000000001953111885 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 4)) + (0.000000000000004729246827 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 5)) + (0.000000161201198 * Math.Pow(TSAT, 4) * Tactual) + (-0.000000001352904921 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 2)) + (0.00000000001119112496 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 3)) + (-0.00000000000001343233968 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 4)) + (-6.552077742E-18 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 5)) + (-0.000000001077800453 * Math.Pow(TSAT, 5) * Tactual) + (0.000000000006759717365 * Math.Pow(TSAT, 5) * Math.Pow(Tactual, 2)) + (-0.00000000000003910461218 * Math.Pow(TSAT, 5) * Math.Pow(Tactual, 3)) + (0.00000000000000008349440182 * Math.Pow(TSAT, 5) * Math.Pow(Tactual, 4)) + (-0.00000000000000000004815326866 * Math.Pow(TSAT, 5) * Math.Pow(Tactual, 5));
            return Vden;
        }

        /// <summary>
        /// Liquid density in TSAT and Tactual after the cap: pure powers up to five and cross terms
        /// up to TSAT^4 * Tactual^4. At TSAT = 0 and Tactual = 0 it returns 76.5089593.
        /// </summary>
        public static double Liquid_Density(double TSAT, double Tactual)
        {
            if (TSAT > 155)
            {
                TSAT = 155;
            }
            //********************************************************************
            //======================  LIQUID DENSITY  ==========================
            //********************************************************************

            double Lden = 76.5089593 + (0.166979561 * TSAT) + (-0.00756952732 * Math.Pow(TSAT, 2)) + (0.000147098095 * Math.Pow(TSAT, 3)) + (-0.00000147291783 * Math.Pow(TSAT, 4)) + (0.0000000150797587 * Math.Pow(TSAT, 5)) + (-0.116087933 * Tactual) + (-0.000467315851 * Math.Pow(Tactual, 2)) + (0.00000916843585 * Math.Pow(Tactual, 3)) + (-0.0000011245492 * Math.Pow(Tactual, 4)) + (-0.0000000329797378 * Math.Pow(Tactual, 5)) + (-0.00242285027 * TSAT * Tactual) + (0.0000216805049 * TSAT * Math.Pow(Tactual, 2)) + (0.00000297629172 * TSAT * Math.Pow(Tactual, 3)) + (0.000000147478712 * TSAT * Math.Pow(Tactual, 4)) + (0.000138483784 * Math.Pow(TSAT, 2) * Tactual) + (-0.00000507093146 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2)) + (-2.4202827E-07 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 3)) + (-0.00000000005006115245 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 4)) + (-0.00000117030153 * Math.Pow(TSAT, 3) * Tactual) + (0.000000240060824 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 2)) + (-0.000000000103098046 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 3)) + (3.15337625E-13 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 4)) + (-0.0000000608730024 * Math.Pow(TSAT, 4) * Tactual) + (-0.000000000305825671 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 2)) + (0.00000000000143147483 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 3)) + (-0.000000000000002833233480 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 4));
            return Lden;
        }

        /// <summary>
        /// Vapor enthalpy in TSAT and Tactual; CpV differences this, so changing its coefficients
        /// also changes the vapor specific heat and Prandtl number. At TSAT = 0 and Tactual = 0 it
        /// returns 117.495309.
        /// </summary>
        public static double VAPOR_Enthalpy(double TSAT, double Tactual)
        {
            if (TSAT > 155)
            {
                TSAT = 155;
            }
            //********************************************************************
            //======================  vapor ENTHALPY  ==========================
            //********************************************************************

            double Venth = 117.495309 + (-0.0510369579 * TSAT) + (-0.00300513351 * Math.Pow(TSAT, 2)) + (-0.0000295196048 * Math.Pow(TSAT, 3)) + (-0.000000216959721 * Math.Pow(TSAT, 4)) + (-0.00000000786266918 * Math.Pow(TSAT, 5)) + (0.263243654 * Tactual) + (-0.000114895297 * Math.Pow(Tactual, 2)) + (-0.00000163539482 * Math.Pow(Tactual, 3)) + (-0.0000000788373321 * Math.Pow(Tactual, 4)) + (0.000000000943698201 * Math.Pow(Tactual, 5)) + (-0.00340001845 * TSAT * Tactual) + (0.0000230278215 * TSAT * Math.Pow(Tactual, 2)) + (0.000000612655355 * TSAT * Math.Pow(Tactual, 3)) + (-0.00000000780721499 * TSAT * Math.Pow(Tactual, 4)) + (0.000172007639 * Math.Pow(TSAT, 2) * Tactual) + (-0.00000308287707 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2)) + (0.0000000279197132 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 3)) + (-0.00000000000219354661 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 4)) + (0.000000272413082 * Math.Pow(TSAT, 3) * Tactual) + (-0.0000000164639133 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 2)) + (-0.0000000000761706144 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 3)) + (0.000000000000089148580 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 4)) + (0.0000000253547313 * Math.Pow(TSAT, 4) * Tactual) + (-0.0000000000342773149 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 2)) + (0.000000000000210443714 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 3)) + (-0.000000000000000319795030 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 4));
            return Venth;
        }

        //********************************************************************
        //=================  liquid ENTHALPY  =======================  *
        //********************************************************************

        public static double Liquid_Enthalpy(double TSAT, double Tactual)
        {
            // Liquid enthalpy in both temperatures, the basis of CpL. Only TSAT is capped, so a
            // Tactual above 155 is used as given, as in every fit here.
            if (TSAT > 155)
            {
                TSAT = 155;
            }

            double Lenth = 14.6990478 + (-0.0991655535 * TSAT) + (0.00296788534 * Math.Pow(TSAT, 2)) + (-0.0000360899675 * Math.Pow(TSAT, 3)) + (0.000000474301407 * Math.Pow(TSAT, 4)) + (0.335036007 * Tactual) + (-0.00000794343594 * Math.Pow(Tactual, 2)) + (0.0000199087857 * Math.Pow(Tactual, 3)) + (0.00000102083375 * Math.Pow(Tactual, 4)) + (0.00191089796 * TSAT * Tactual) + (-0.0000465056594 * TSAT * Math.Pow(Tactual, 2)) + (-0.00000344951537 * TSAT * Math.Pow(Tactual, 3)) + (-0.0000301863003 * Math.Pow(TSAT, 2) * Tactual) + (0.00000462629373 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2)) + (-0.0000000003178463500 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 3)) + (-0.00000164465586 * Math.Pow(TSAT, 3) * Tactual) + (-0.00000000547985791 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 2)) + (0.0000000000135036853 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 3));

            return Lenth;
        }

        //********************************************************************
        //====================  vapor ENTROPY  ===========================
        //********************************************************************

        public static double VAPOR_Entropy(double TSAT, double Tactual)
        {
            // Vapor entropy with the same term layout as VAPOR_Enthalpy: powers up to five alone
            // and cross terms up to TSAT^4 * Tactual^4. At zero inputs it returns 0.257876806.
            if (TSAT > 155)
            {
                TSAT = 155;
            }

            double Ven = 0.257876806 + (-0.000660696807 * TSAT) + (-0.00000383107759 * Math.Pow(TSAT, 2)) + (-0.0000000526236709 * Math.Pow(TSAT, 3)) + (-0.000000000493701616 * Math.Pow(TSAT, 4)) + (-0.0000000000126335282 * Math.Pow(TSAT, 5)) + (0.000549490941 * Tactual) + (-0.000000876766078 * Math.Pow(Tactual, 2)) + (0.00000000207920535 * Math.Pow(Tactual, 3)) + (-0.000000000170765996 * Math.Pow(Tactual, 4)) + (0.00000000000169039960 * Math.Pow(Tactual, 5)) + (-0.00000400632233 * TSAT * Tactual) + (0.00000001480434300 * TSAT * Math.Pow(Tactual, 2)) + (0.00000000120813206 * TSAT * Math.Pow(Tactual, 3)) + (-0.00000000001350868680 * TSAT * Math.Pow(Tactual, 4)) + (0.000000281411087 * Math.Pow(TSAT, 2) * Tactual) + (-0.000000005145424270 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2)) + (0.0000000000462386559 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 3)) + (-0.0000000000000029242333700 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 4)) + (0.000000000835610462 * Math.Pow(TSAT, 3) * Tactual) + (-0.0000000000304265664 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 2)) + (-0.000000000000113061600 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 3)) + (0.000000000000000130797376 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 4)) + (0.0000000000419451193 * Math.Pow(TSAT, 4) * Tactual) + (-0.000000000000053317042900 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 2)) + (0.000000000000000317953673 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 3)) + (-0.0000000000000000004773147090 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 4));

            return Ven;
        }

        //********************************************************************
        //=======================  ENTHALPY FROM ENTROPY  =====================
        //********************************************************************

        public static double VaporEnthalpyFromEntropy(double TSAT, double Entropy_Vapor)
        {
            if (TSAT > 155)
            {
                TSAT = 155;
            }

            // Enthalpy from TSAT and a vapor entropy, cubic in each with cross terms up to TSAT^2
            // * entropy^2. It is its own fit and calls neither VAPOR_Entropy nor VAPOR_Enthalpy.
            double CondEnth = -10.1268837 + (0.0210218779 * TSAT) + (-0.001161129 * Math.Pow(TSAT, 2)) + (0.0000002663351 * Math.Pow(TSAT, 3)) + (792.011406 * Entropy_Vapor) + (-2158.23478 * Math.Pow(Entropy_Vapor, 2)) + (3915.79536 * Math.Pow(Entropy_Vapor, 3)) + (0.133276221 * TSAT * Entropy_Vapor) + (2.57601681 * TSAT * Math.Pow(Entropy_Vapor, 2)) + (0.0071518839 * Math.Pow(TSAT, 2) * Entropy_Vapor) + (-0.0147729672 * Math.Pow(TSAT, 2) * Math.Pow(Entropy_Vapor, 2));

            return CondEnth;
        }
        //********************************************************************
        //=======================  TEMP FROM TSAT AND ENTHALPY  =========================*
        //********************************************************************

        public static double Vapor_TempFromTSATandH(double TSAT, double Enthalpy_Vapor)
        {
            if (TSAT > 155)
            {
                TSAT = 155;
            }

            // Temperature from TSAT and vapor enthalpy: quartic in each input with cross terms up
            // to TSAT^3 * enthalpy^3. The TSAT cap applies, but the enthalpy argument is not
            // bounded.
            double hTemp = -892.304572 + (8.79197623 * TSAT) + (-0.0252094948 * Math.Pow(TSAT, 2)) + (-0.000107016761 * Math.Pow(TSAT, 3)) + (2.3833801E-10 * Math.Pow(TSAT, 4)) + (21.5382837 * Enthalpy_Vapor) + (-0.261842728 * Math.Pow(Enthalpy_Vapor, 2)) + (0.00165290249 * Math.Pow(Enthalpy_Vapor, 3)) + (-0.00000371744375 * Math.Pow(Enthalpy_Vapor, 4)) + (-0.128769545 * TSAT * Enthalpy_Vapor) + (0.000597740048 * TSAT * Math.Pow(Enthalpy_Vapor, 2)) + (-0.000000804551682 * TSAT * Math.Pow(Enthalpy_Vapor, 3)) + (0.000726537181 * Math.Pow(TSAT, 2) * Enthalpy_Vapor) + (-0.00000577512553 * Math.Pow(TSAT, 2) * Math.Pow(Enthalpy_Vapor, 2)) + (0.0000000142356110 * Math.Pow(TSAT, 2) * Math.Pow(Enthalpy_Vapor, 3)) + (0.00000147160387 * Math.Pow(TSAT, 3) * Enthalpy_Vapor) + (-0.0000000055656427 * Math.Pow(TSAT, 3) * Math.Pow(Enthalpy_Vapor, 2)) + (3.74045389E-12 * Math.Pow(TSAT, 3) * Math.Pow(Enthalpy_Vapor, 3));

            return hTemp;
        }

        //********************************************************************
        //======================  SATURATION PRESSURE DIFFERENTIAL  =======================
        //********************************************************************
        public static double Vapor_dpdt(double TSAT)
        {
            if (TSAT > 155)
            {
                TSAT = 155;
            }
            // Quartic in TSAT for the slope of saturation pressure, fitted directly rather than
            // obtained by differentiating PSAT_Vapor; at TSAT = 0 it returns 1.27228354.
            double p_temp = 1.27228354 + (0.0209016221 * TSAT) + (0.0000843808475 * Math.Pow(TSAT, 2)) + (0.000000322888864 * Math.Pow(TSAT, 3)) + (0.0000000000367747113 * Math.Pow(TSAT, 4));

            return p_temp;
        }

        /// <summary>
        /// Liquid-side counterpart of Vapor_dpdt with its own quartic and the same cap; at TSAT = 0
        /// it returns 1.27107886.
        /// </summary>
        public static double Liquid_dpdt(double TSAT)
        {
            if (TSAT > 155)
            {
                TSAT = 155;
            }
            double p_temp = 1.27107886 + (0.0213805821 * TSAT) + (0.0000744161724 * Math.Pow(TSAT, 2)) + (0.000000429127929 * Math.Pow(TSAT, 3)) + (-0.000000000408237667 * Math.Pow(TSAT, 4));

            return p_temp;
        }

        /// <summary>
        /// Takes no arguments and returns 0 on every call; GetEngine hands it out as the engine's
        /// surface-tension delegate, so callers of that engine receive 0.
        /// </summary>
        private static double CalculateSurfaceTension()
        {
            double st = 0;

            return st;
        }
    }
}
