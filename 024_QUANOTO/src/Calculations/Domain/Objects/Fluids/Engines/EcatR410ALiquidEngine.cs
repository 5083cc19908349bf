/*
 * Builds an R410A liquid-property engine by wiring static polynomial curve fits into the delegate
 * slots of a new LiquidEngine. Most fits take a saturation temperature and an actual liquid
 * temperature in degrees F, and several clamp the saturation temperature at 155 before evaluating.
 * Specific heat is a finite difference of the enthalpy fit. Prandtl number combines that with the
 * conductivity and saturated-viscosity fits. Entropy is anchored to the vapour engine's saturation
 * enthalpy and entropy.
 */
using QUANOTO.Domain.Interfaces;
using System;

namespace QUANOTO.Calculations.Domain.Objects.Fluids.Engines
{
    public partial class EcatR410ALiquidEngine
    {
        /// <summary>
        /// Each call returns a new LiquidEngine. CalculateSpecificVolume is assigned null, so this
        /// engine offers no specific-volume delegate.
        /// </summary>
        public static ILiquidEngine GetEngine()
        {
            LiquidEngine instance = new LiquidEngine();

            instance.CalculateConductivity = kL;
            instance.CalculateDensity = Liquid_Density;
            instance.CalculateEnthalpy = Liquid_Enthalpy;
            instance.CalculateEntropy = Liquid_Entropy;
            instance.CalculatePrandtl = PrandtlLiquid;
            // Both pressure slots point to the same fit, so a liquid's pressure is reported as the
            // saturation pressure at TSAT whatever its actual temperature.
            instance.CalculatePressure = PSAT_Liquid;
            instance.CalculateSaturationPressure = PSAT_Liquid;
            instance.CalculateSpecificHeat = CpL;
            instance.CalculateSpecificVolume = null;
            instance.CalculateViscosity = MuLiquid;
            instance.CalculateFreezingTemperature = CalculateFreezingTemperature;
            instance.EngineType = FluidEngineType.Ecat;
            instance.FluidType = FluidType.R410A;
            instance.FluidState = FluidState.Liquid;

            instance.CalculateSurfaceTension = SurfaceTension;

            return instance;
        }

        private static double PSAT_Liquid(double TSAT)
        {
            // Inputs above 155 are clamped, so any hotter input returns the 155 value. No lower
            // bound is applied.
            if (TSAT > 155)
            {
                TSAT = 155;
            }
            return 63.3201576 + 1.27209704 * TSAT + 0.010589017 * Math.Pow(TSAT, 2) + 2.70322377E-05 * Math.Pow(TSAT, 3) + 8.88785567E-08 * Math.Pow(TSAT, 4) + -3.00589888E-11 * Math.Pow(TSAT, 5);
        }

        /// <summary>
        /// This is the inverse direction of PSAT_Liquid, from saturation pressure to saturation
        /// temperature. Unlike the other fits, it applies no clamp to its input.
        /// </summary>
        private static double Tsat_Liquid(double PSat)
        {
            return -53.4822342 + 1.09117728 * PSat + -0.00416659725 * Math.Pow(PSat, 2) + 1.16734332E-05 * Math.Pow(PSat, 3) + -1.98420674E-08 * Math.Pow(PSat, 4) + 1.82579022E-11 * Math.Pow(PSat, 5) + -6.95539645E-15 * Math.Pow(PSat, 6);
        }
        private static double kL(double TSAT, double tactual)
        {
            double a = 0.8148462;
            double b = -0.00597897;
            double c = 1.7297E-05;
            double d = -1.82606E-08;
            // Converts F to kelvin using 273 rather than 273.15; for example, TSAT 32 gives n =
            // 273. Tactual is ignored, so conductivity depends only on saturation temperature.
            double n = 273 + (TSAT - 32) / 1.8;
            // Dividing by 1.730735 converts W/m-K to Btu/hr-ft-F.
            return (a + b * n + c * Math.Pow(n, 2) + d * Math.Pow(n, 3)) / 1.730735;
        }

        private static double CpL(double TSAT, double Tactual)
        {
            // The step is negative, so cp = (h(Tactual - 0.01) - h(Tactual)) / -0.01, a backward
            // difference taken toward the colder side. Any TSAT clamp inside Liquid_Enthalpy
            // applies to both calls alike.
            double deltaT = - 0.01;
            double h0 = Liquid_Enthalpy(TSAT, Tactual);
            double h1 = Liquid_Enthalpy(TSAT, Tactual + deltaT);
            return (h1-h0) / deltaT;

        }

        private static double CpLiquid(double TSAT)
        {
            double a = 1.603;
            double b = 0.005727;
            double c = 9.903E-05;
            double d = 1.855E-06;
            // n is the saturation temperature in Celsius. The cubic result is divided by 4.184,
            // and Tactual plays no part here.
            double n = ((TSAT)-32) / 1.8;
            return (a + b * n + c * Math.Pow(n, 2) + d * Math.Pow(n, 3)) / 4.184;
        }

        private static double PrandtlLiquid(double TSAT, double Tactual)
        {
            double cp = CpL(TSAT,Tactual);
            double k = kL(TSAT,Tactual);
            // Viscosity comes from the saturation-only fit, while cp and k come from the
            // two-temperature functions. The ratio cp * mu / k is returned with no unit conversion
            // inside this method.
            double mu = MuLiquidSat(TSAT);
            return cp * mu / k;
        }
        private static double MuLiquid(double TSAT, double Tactual)
        {
            if (TSAT > 155)
            {
                TSAT = 155;
            }
            // This is a cubic fit in both temperatures with cross terms. Only TSAT is clamped;
            // Tactual is passed through unbounded.
            return 0.510440233 + 0.000103891765 * TSAT + -1.6953243E-06 * Math.Pow(TSAT, 2) + 1.83608868E-08 * Math.Pow(TSAT, 3) + -0.00355646463 * Tactual + 9.70549817E-06 * Math.Pow(Tactual, 2) + -6.30937458E-08 * Math.Pow(Tactual, 3) + -1.99117413E-06 * TSAT * Tactual + 1.26422012E-07 * TSAT * Math.Pow(Tactual, 2) + -4.35059854E-08 * Math.Pow(TSAT, 2) * Tactual + -2.06416329E-10 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2);
        }
        private static double MuLiquidSat(double TSAT)
        {
            if (TSAT > 155)
            {
                TSAT = 155;
            }
            return 0.507183917 + -0.00320015759 * TSAT + -4.22943227E-07 * Math.Pow(TSAT, 2) + 1.02942289E-07 * Math.Pow(TSAT, 3) + -4.22899925E-10 * Math.Pow(TSAT, 4);
        }
        private static double Liquid_Density(double TSAT, double Tactual)
        {
            if (TSAT > 155)
            {
                TSAT = 155;
            }
            // Density is a fifth-order fit in each temperature with cross terms up to fourth
            // order. Tactual is not clamped.
            return 76.5089593 + 0.166979561 * TSAT + -0.00756952732 * Math.Pow(TSAT, 2) + 0.000147098095 * Math.Pow(TSAT, 3) + -1.47291783E-06 * Math.Pow(TSAT, 4) + 1.50797587E-08 * Math.Pow(TSAT, 5) + -0.116087933 * Tactual + -0.000467315851 * Math.Pow(Tactual, 2) + 9.16843585E-06 * Math.Pow(Tactual, 3) + -1.1245492E-06 * Math.Pow(Tactual, 4) + -3.29797378E-08 * Math.Pow(Tactual, 5) + -0.00242285027 * TSAT * Tactual + 2.16805049E-05 * TSAT * Math.Pow(Tactual, 2) + 2.97629172E-06 * TSAT * Math.Pow(Tactual, 3) + 1.47478712E-07 * TSAT * Math.Pow(Tactual, 4) + 0.000138483784 * Math.Pow(TSAT, 2) * Tactual + -5.07093146E-06 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2) + -2.4202827E-07 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 3) + -5.00611525E-11 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 4) + -1.17030153E-06 * Math.Pow(TSAT, 3) * Tactual + 2.40060824E-07 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 2) + -1.03098046E-10 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 3) + 3.15337625E-13 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 4) + -6.08730024E-08 * Math.Pow(TSAT, 4) * Tactual + -3.05825671E-10 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 2) + 1.43147483E-12 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 3) + -2.83323348E-15 * Math.Pow(TSAT, 4) * Math.Pow(Tactual, 4);
        }
        private static double Liquid_Enthalpy(double TSAT, double Tactual)
        {
            if (TSAT > 155)
            {
                TSAT = 155;
            }
            // CpL and Liquid_Entropy both differentiate or difference this fit. Changing its
            // coefficients shifts specific heat, Prandtl number and entropy together.
            return 14.6990478 + -0.0991655535 * TSAT + 0.00296788534 * Math.Pow(TSAT, 2) + -3.60899675E-05 * Math.Pow(TSAT, 3) + 4.74301407E-07 * Math.Pow(TSAT, 4) + 0.335036007 * Tactual + -7.94343594E-06 * Math.Pow(Tactual, 2) + 1.99087857E-05 * Math.Pow(Tactual, 3) + 1.02083375E-06 * Math.Pow(Tactual, 4) + 0.00191089796 * TSAT * Tactual + -4.65056594E-05 * TSAT * Math.Pow(Tactual, 2) + -3.44951537E-06 * TSAT * Math.Pow(Tactual, 3) + -3.01863003E-05 * Math.Pow(TSAT, 2) * Tactual + 4.62629373E-06 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 2) + -3.1784635E-10 * Math.Pow(TSAT, 2) * Math.Pow(Tactual, 3) + -1.64465586E-06 * Math.Pow(TSAT, 3) * Tactual + -5.47985791E-09 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 2) + 1.35036853E-11 * Math.Pow(TSAT, 3) * Math.Pow(Tactual, 3);
        }
        /// <summary>
        /// Liquid entropy in Btu/lbm-R, on the vapour fits' reference: at saturation the vapour
        /// entropy less the latent heat over absolute temperature; below it ds = dh/T at constant
        /// pressure, with the mean specific heat between TSAT and Tactual.
        /// </summary>
        internal static double Liquid_Entropy(double TSAT, double Tactual)
        {
            double tsatR = TSAT + UnitConversions.FtoR;
            double hf = Liquid_Enthalpy(TSAT, TSAT);
            double sf = EcatR410AVaporEngine.VAPOR_Entropy(TSAT, TSAT) - (EcatR410AVaporEngine.VAPOR_Enthalpy(TSAT, TSAT) - hf) / tsatR;
            double tR = Tactual + UnitConversions.FtoR;
            // When Tactual equals TSAT, (tR - tsatR) would be zero. The limit of the correction
            // term there is zero, so the saturated value is returned directly.
            if (Math.Abs(tR - tsatR) < 1e-9)
            {
                return sf;
            }
            // (h - hf) / (tR - tsatR) is the mean specific heat over the interval. Multiplying it
            // by ln(tR / tsatR) integrates cp/T exactly for a constant cp.
            return sf + (Liquid_Enthalpy(TSAT, Tactual) - hf) * Math.Log(tR / tsatR) / (tR - tsatR);
        }

        /// <summary>
        /// No freezing-point fit exists for this refrigerant: NaN.
        /// </summary>
        private static double CalculateFreezingTemperature(double Pressure, double Temperature)
        {
            // Callers receive NaN rather than an exception, so comparisons against the result are
            // always false.
            return double.NaN;
        }

        private static double Liquid_dpdt(double TSAT)
        {
            if (TSAT > 155)
            {
                TSAT = 155;
            }
            // The first two coefficients, 1.271 and 0.0214, sit close to the derivative of
            // PSAT_Liquid's fit at zero (1.272 and 2 × 0.01059). This makes the function an
            // approximate slope of saturation pressure with temperature, under the same 155 clamp.
            return 1.27107886 + 0.0213805821 * TSAT + 7.44161724E-05 * Math.Pow(TSAT, 2) + 4.29127929E-07 * Math.Pow(TSAT, 3) + -4.08237667E-10 * Math.Pow(TSAT, 4);
        }
        private static double SurfaceTension(double T)
        {
            // Takes a single temperature with no clamp and is wired straight into
            // CalculateSurfaceTension. The sixth-order fit is evaluated at whatever T is supplied.
            double ST = 0.00083946947 - 6.52693396E-06 * T + 4.54433187E-09 * Math.Pow(T, 2) + 7.3225232E-12 * Math.Pow(T, 3) + 3.09924088E-13 * Math.Pow(T, 4) - 3.65145488E-15 * Math.Pow(T, 5) + 1.41437875E-17 * Math.Pow(T, 6);
            return ST;
        }
    }
}
