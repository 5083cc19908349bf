/*
 * Builds a liquid-phase property engine for the fluid the comments call R410A: each property slot
 * of the returned LiquidEngine is a static polynomial fit evaluated from a saturation temperature
 * and, for most properties, an actual temperature. No state is shared, so the functions can be
 * called in any order. Most fits first clamp TSAT to 155 so that inputs above it give the value at
 * 155. Specific heat is taken numerically from the enthalpy fit, and the Prandtl number combines
 * that specific heat with conductivity and the saturated-liquid viscosity fit.
 */
using QUANOTO.Platform.Domain.Enum;
using System;

namespace QUANOTO.Platform.Calculation.Fluid
{
    using Math = System.Math;
    internal partial class EcatR410ALiquidEngine
    {
        public static ILiquidEngine GetEngine()
        {
            // A new engine object is built on each call; CalculateSpecificVolume is set to null,
            // so callers must check that slot before invoking it.
            return new LiquidEngine()
            {
                CalculateConductivity = kL,
                CalculateDensity = Liquid_Density,
                CalculateEnthalpy = Liquid_Enthalpy,
                CalculateEntropy = Liquid_Entropy,
                CalculatePrandtl = PrandtlLiquid,
                CalculatePressure = PSAT_Liquid,
                CalculateSpecificHeat = CpL,
                CalculateSpecificVolume = null,
                CalculateViscosity = MuLiquid,
                CalculateFreezingTemperature = CalculateFreezingTemperature,
                EngineType = FluidEngineType.Ecat,
                FluidType = FluidType.ECAT1,
                FluidState = FluidState.Liquid,
                CalculateSurfaceTension = SurfaceTension
            };
        }



        private static double PSAT_Liquid(double TSAT)
        {
            // Clamping keeps the fifth-order fit at its TSAT = 155 value for any hotter input, so
            // 200 and 155 return the same pressure.
            if (TSAT > 155)
            {
                TSAT = 155;
            }
            //R410A psat
            return 63.3201576
                    + 1.27209704 * TSAT
                    + 0.010589017 * Math.Pow(TSAT, 2)
                    + 0.0000270322377 * Math.Pow(TSAT, 3)
                    + 0.0000000888785567 * Math.Pow(TSAT, 4)
                    + -0.0000000000300589888 * Math.Pow(TSAT, 5);

        }

        /// <summary>
        /// Inverse-direction fit from pressure to saturation temperature; unlike the other fits it
        /// applies no clamp, so the sixth-order terms act on whatever PSat is passed.
        /// </summary>
        private static double Tsat_Liquid(double PSat)
        {
            //R410A tsat
            return -53.4822342
                    + 1.09117728 * PSat
                    + -0.00416659725 * Math.Pow(PSat, 2)
                    + 0.0000116734332 * Math.Pow(PSat, 3)
                    + -0.0000000198420674 * Math.Pow(PSat, 4)
                    + 0.0000000000182579022 * Math.Pow(PSat, 5)
                    + -0.00000000000000695539645 * Math.Pow(PSat, 6);
        }

        #region R410A
        /// <summary>
        /// Conductivity depends only on TSAT; the tactual argument is accepted to match the
        /// delegate shape but is not read.
        /// </summary>
        private static double kL(double TSAT, double tactual)
        {
            double A;
            double B;
            double C;
            double D;
            double term1;
            // Cubic coefficients applied to the Kelvin temperature computed below.
            A = 0.8148462;
            B = -0.00597897;
            C = 0.0000172970;
            D = -0.0000000182606;
            //R-410A
            //CEESoft
            term1 = 273 + (TSAT - 32) / 1.8;
            // term1 converts Fahrenheit to Kelvin using 273 as the offset, and dividing by
            // 1.730735 converts W/m-K to BTU/hr-ft-F. Example: TSAT = 32 gives term1 = 273, the
            // cubic gives about 0.1002, and the result is about 0.0579.
            return (A + (B * term1) + (C * Math.Pow(term1, 2)) + (D * Math.Pow(term1, 3))) / 1.730735;
        }

        private static double CpL(double TSAT, double Tactual)
        {
            // Negative step, so the slope is taken between Tactual and Tactual - 0.01.
            double HLF2 = -0.01;
            double CPL;
            double HL;
            HL = Liquid_Enthalpy(TSAT, Tactual);
            // Backward finite difference of the enthalpy fit: (H(T - 0.01) - H(T)) / -0.01 equals
            // (H(T) - H(T - 0.01)) / 0.01. With Tactual = 50 it evaluates the enthalpy at 50 and
            // 49.99. Any change to Liquid_Enthalpy changes this result as well.
            CPL = (Liquid_Enthalpy(TSAT, Tactual + HLF2) - HL) / HLF2;
            //BTU/lb-F
            return CPL;

        }

        /// <summary>
        /// Closed-form specific heat from TSAT alone; term1 is the Celsius temperature, and
        /// dividing by 4.184 converts kJ/kg-K to BTU/lb-F.
        /// </summary>
        private static double CpLiquid(double TSAT)
        {
            double A;
            double B;
            double C;
            double D;
            double term1;
            A = 1.603;
            B = 0.005727;
            C = 0.00009903;
            D = 0.000001855;
            //R-410A
            //CEESoft
            term1 = (TSAT - 32) / 1.8;

            return (A + (B * term1) + (C * Math.Pow(term1, 2)) + (D * Math.Pow(term1, 3))) / 4.184;
        }

        /// <summary>
        /// Prandtl number cp·mu/k built from the other fits, so it inherits their clamps and units.
        /// </summary>
        private static double PrandtlLiquid(double TSAT, double Tactual)
        {
            double cpl;
            double k1;
            double mu;


            cpl = CpL(TSAT, Tactual);
            k1 = kL(TSAT, Tactual);
            // Viscosity here comes from the saturated fit on TSAT only, not from MuLiquid with
            // Tactual, so only cp carries the Tactual dependence.
            mu = MuLiquidSat(TSAT);

            //R410A
            return cpl * mu / k1;
        }

        /// <summary>
        /// Two-variable cubic fit with cross terms; only TSAT is clamped, and Tactual enters
        /// unbounded.
        /// </summary>
        private static double MuLiquid(double TSAT, double Tactual)
        {
            if (TSAT > 155)
            {
                TSAT = 155;
            }
            //R410A Mu_L
            return 0.510440233
                    + 0.000103891765 * TSAT
                    + -0.0000016953243 * Math.Pow(TSAT, 2)
                    + 0.0000000183608868 * Math.Pow(TSAT, 3)
                    + -0.00355646463 * Tactual
                    + 0.0000097054981729 * Math.Pow(Tactual, 2)
                    + -0.000000063093745801 * Math.Pow(Tactual, 3)
                    + -0.00000199117413 * TSAT * Tactual
                    + 0.000000126422012 * TSAT * Math.Pow(Tactual, 2)
                    + -0.0000000435059854 * Math.Pow(TSAT, 2) * Tactual
                    + -0.000000000206416329 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2);
        }

        /// <summary>
        /// Single-variable quartic for viscosity along saturation, used by PrandtlLiquid; clamped
        /// at 155 like the others.
        /// </summary>
        private static double MuLiquidSat(double TSAT)
        {
            if (TSAT > 155)
            {
                TSAT = 155;
            }
            //R410A Mu_L
            return 0.507183917
                    + -0.00320015759 * TSAT
                    + -0.000000422943227 * Math.Pow(TSAT, 2)
                    + 0.000000102942289 * Math.Pow(TSAT, 3)
                    + -0.000000000422899925 * Math.Pow(TSAT, 4);
        }
        /// <summary>
        /// Fit with up to fifth-order TSAT terms, fifth-order Tactual terms and cross terms up to
        /// TSAT^4·Tactual^4; only TSAT is clamped.
        /// </summary>
        private static double Liquid_Density(double TSAT, double Tactual)
        {
            if (TSAT > 155)
            {
                TSAT = 155;
            }

            //R410A Density_L
            return 76.5089593
                   + 0.166979561 * TSAT
                   + -0.00756952732 * Math.Pow(TSAT, 2)
                   + 0.000147098095 * Math.Pow(TSAT, 3)
                   + -0.00000147291783 * Math.Pow(TSAT, 4)
                   + 0.0000000150797587 * Math.Pow(TSAT, 5)
                   + -0.116087933 * Tactual
                   + -0.000467315851 * Math.Pow(Tactual, 2)
                   + 0.00000916843585 * Math.Pow(Tactual, 3)
                   + -0.0000011245492 * Math.Pow(Tactual, 4)
                   + -0.0000000329797378 * Math.Pow(Tactual, 5)
                   + -0.00242285027 * TSAT * Tactual
                   + 0.0000216805049 * TSAT * Math.Pow(Tactual, 2)
                   + 0.00000297629172 * TSAT * Math.Pow(Tactual, 3)
                   + 0.000000147478712 * TSAT * Math.Pow(Tactual, 4)
                   + 0.000138483784 * Math.Pow(TSAT, 2) * Tactual
                   + -0.00000507093146 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2)
                   + -0.00000024202827 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 3)
                   + -0.0000000000500611525 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 4)
                   + -0.00000117030153 * Math.Pow(TSAT, 3) * Tactual
                   + 0.000000240060824 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 2)
                   + -0.000000000103098046 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 3)
                   + 0.000000000000315337625 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 4)
                   + -0.0000000608730024 * Math.Pow(TSAT, 4) * Tactual
                   + -0.000000000305825671 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 2)
                   + 0.00000000000143147483 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 3)
                   + -0.00000000000000283323348 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 4);


        }

        /// <summary>
        /// Enthalpy fit in TSAT and Tactual; CpL differentiates it with respect to Tactual, so its
        /// Tactual terms set the specific heat.
        /// </summary>
        private static double Liquid_Enthalpy(double TSAT, double Tactual)
        {
            if (TSAT > 155)
            {
                TSAT = 155;
            }
            //R410A Enthalpy_L
            return 14.6990478
                   + -0.0991655535 * TSAT
                   + 0.00296788534 * Math.Pow(TSAT, 2)
                   + -0.0000360899675 * Math.Pow(TSAT, 3)
                   + 0.000000474301407 * Math.Pow(TSAT, 4)
                   + 0.335036007 * Tactual
                   + -0.00000794343594 * Math.Pow(Tactual, 2)
                   + 0.0000199087857 * Math.Pow(Tactual, 3)
                   + 0.00000102083375 * Math.Pow(Tactual, 4)
                   + 0.00191089796 * TSAT * Tactual
                   + -0.0000465056594 * TSAT * Math.Pow(Tactual, 2)
                   + -0.00000344951537 * TSAT * Math.Pow(Tactual, 3)
                   + -0.0000301863003 * Math.Pow(TSAT, 2) * Tactual
                   + 0.00000462629373 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2)
                   + -0.00000000031784635 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 3)
                   + -0.00000164465586 * Math.Pow(TSAT, 3) * Tactual
                   + -0.00000000547985791 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 2)
                   + 0.0000000000135036853 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 3);


        }

        private static double Liquid_dpdt(double TSAT)
        {
            if (TSAT > 155)
            {
                TSAT = 155;
            }
            // Quartic in the clamped TSAT, with no Tactual term.
            return 1.27107886
                   + 0.0213805821 * TSAT
                   + 0.0000744161724 * Math.Pow(TSAT, 2)
                   + 0.000000429127929 * Math.Pow(TSAT, 3)
                   + -0.000000000408237667 * Math.Pow(TSAT, 4);


        }



        /// <summary>
        /// Surface tension from a single temperature T through a sixth-order polynomial; there is
        /// no clamp, and the delegate receives whatever temperature the caller passes.
        /// </summary>
        private static double SurfaceTension(double T)
        {
            return 0.000839469470
                    + -0.00000652693396 * T
                    + 0.00000000454433187 * Math.Pow(T, 2)
                    + 0.00000000000732252320 * Math.Pow(T, 3)
                    + 0.000000000000309924088 * Math.Pow(T, 4)
                    + -0.00000000000000365145488 * Math.Pow(T, 5)
                    + 0.0000000000000000141437875 * Math.Pow(T, 6);
        }
        #endregion
    }
}
