/*
 * Builds an IGlycolEngine for methanol and water from static polynomial correlations, with
 * optional range checks on pressure, temperature and mass percent. GetEngine stores the Validate
 * choice in a static flag and wraps every delegate so the flag is reset to that choice before each
 * call. Each calculation computes its value first; when the flag is set, it then passes each input
 * to CheckLimits, which throws on an out-of-range value. The mass-concentration solver iterates
 * between the mixture and pure-water density correlations, and the Prandtl method combines three
 * properties. The flag is shared by every caller of this class.
 */
using QUANOTO.Calculations.Domain.Interfaces;
using QUANOTO.Domain.Interfaces;
using System;


namespace QUANOTO.Calculations.Domain.Objects.Fluids.Engines
{
    public class EesMethanolEngine
    {
        /// <summary>
        /// Static flag set by GetEngine and again by each engine call, so every engine applies
        /// its own Validate setting.
        /// </summary>
        private static bool validatevalues { get; set; }
        /// <summary>
        /// Validate defaults to true, so an engine built with no argument throws for inputs outside
        /// the CheckLimits ranges.
        /// </summary>
        public static IGlycolEngine GetEngine(bool Validate = true)
        {
            // Each engine restores its own Validate value on every call, so engines handed out
            // earlier keep their setting.
            validatevalues = Validate;
            IGlycolEngine glyc;

            // A local function that captures Validate and returns a delegate. That delegate writes
            // Validate to the static flag and then runs the calculation, so the flag matches this
            // engine at the start of the call. Calling the public static methods directly, not
            // through an engine, uses whatever value was written last.
            Func<double, double, double, double> Validated(Func<double, double, double, double> calculate) =>
                (P, T, MC) => { validatevalues = Validate; return calculate(P, T, MC); };

            GlycolEngine ge = new GlycolEngine();
            ge.CalculateSpecificHeat = Validated(CalculateSpecificHeatMethanol);
            ge.CalculateEnthalpy = Validated(CalculateEnthalpyMethanol);
            ge.CalculateConductivity = Validated(CalculateConductivityMethanol);
            ge.CalculateViscosity = Validated(CalculateViscosityMethanol);
            ge.CalculateDensity = Validated(CalculateDensityMethanol);
            ge.CalculateFreezingTemperature = Validated(CalculateFreezingTemperatureMethanol);
            ge.CalculateMassConcentration = Validated(CalculateMassConcentrationMethanol);
            ge.CalculatePrandtl = Validated(CalculatePrandtlNumber);
            ge.EngineType = FluidEngineType.Ees;
            ge.FluidType = FluidType.Methanol;
            ge.FluidState = FluidState.Liquid;
            glyc = ge;

            return glyc;
        }
        /// <summary>
        /// propmat(v, 3) returns [1, v, v^2, v^3], and the methanol correlations read only indices
        /// 1 to 3.
        /// </summary>
        static double[] propmat(double property, int nterms)
        { //creates a matrix for the power's of a property, raised by the nth power
          //ex) property^2
            int i;
            double[] x = new double[nterms + 1];
            x[0] = 1;
            for (i = 1; i < (nterms + 1); i++)
            { // fill out matrix

                x[i] = x[i - 1] * property;
            }
            return x;
        }
        /// <summary>
        /// Checks one input against a closed range chosen by the first true flag, in the order
        /// pressure, temperature, mass; later flags are ignored. Pressure must be 0.145 to 435.1,
        /// temperature -58 to 104, and mass percent 7.8 to 47.5, bounds included. A value outside
        /// its range throws ArgumentOutOfRangeException naming the input. If no flag is true,
        /// nothing is checked. The method returns true or throws, never false.
        /// </summary>
        public static bool CheckLimits(double index, bool pressure, bool temp, bool mass)
        {
            if (pressure)
            {
                if (index < .145 || index > 435.1) { throw new ArgumentOutOfRangeException("Pressure"); }
            }
            else if (temp)
            {
                if (index < -58 || index > 104) { throw new ArgumentOutOfRangeException("Temperature"); }
            }
            else if (mass)
            {
                if (index < 7.8 || index > 47.5) { throw new ArgumentOutOfRangeException("MassConcentrationPercent"); }
            }

            return true;
        }
        /// <summary>
        /// Freezing point is a cubic in mass percent only. For 10 percent it is 32.47726 - 10.92486
        /// - 1.237602 - 0.1038215, about 20.21. The value is computed before validation, so an
        /// out-of-range input throws instead of returning it. Temperature and pressure are checked
        /// even though they do not enter the result.
        /// </summary>
        public static double CalculateFreezingTemperatureMethanol(double pressure, double temperature, double massConcentrationPercent)
        {
            double[] x = propmat(massConcentrationPercent, 3);
            double fT = 32.47726 - 1.092486 * x[1] - 0.01237602 * x[2] - 0.0001038215 * x[3];

            if (validatevalues)
            {
                CheckLimits(massConcentrationPercent, false, false, true);
                CheckLimits(temperature, false, true, false);
                CheckLimits(pressure, true, false, false);
            }
            return fT;

        }


        /// <summary>
        /// A cubic in temperature and concentration with cross terms up to y^2 times x^2. Pressure
        /// is used only in the range check.
        /// </summary>
        public static double CalculateSpecificHeatMethanol(double pressure, double temperature, double massConcentrationPercent)
        {
            double[] x = propmat(massConcentrationPercent, 3);
            double[] y = propmat(temperature, 3);
            double Csolut = 1.11568965 - 0.00217523904 * y[1] + 1.17899456E-05 * y[2] - 2.02055401E-08 * y[3] - 0.00927251074 * x[1] + 6.27135546E-05 * x[2] - 2.48208403E-07 * x[3] + 0.00018013413 * y[1] * x[1] - 2.10058102E-06 * y[1] * x[2] - 8.63017646E-07 * y[2] * x[1] + 1.09792378E-08 * y[2] * x[2];

            if (validatevalues)
            {
                CheckLimits(massConcentrationPercent, false, false, true);
                CheckLimits(temperature, false, true, false);
                CheckLimits(pressure, true, false, false);
            }

            return Csolut;

        }

        /// <summary>
        /// Enthalpy uses all three inputs, with pairwise cross terms up to second order in each
        /// factor and no term mixing all three.
        /// </summary>
        public static double CalculateEnthalpyMethanol(double pressure, double temperature, double massConcentrationPercent)
        {
           
            //Calculate Enthalpy of Methanol under the specified conditions
            double[] x = propmat(massConcentrationPercent, 3);
            double[] y = propmat(temperature, 3);
            double[] P = propmat(pressure, 3);

            double H = -35.316 + 1.0787592 * y[1] - 0.000227891819 * y[2] - 2.34596271E-06 * y[3] - 1.00840287 * x[1] + 0.0216939092 * x[2] - 0.00010849825 * x[3] + 0.110856355 * P[1] + 1.61478169E-07 * P[2] - 8.58790869E-11 * P[3] - 0.00708315738 * y[1] * x[1] + 2.21335365E-05 * y[1] * x[2] + 2.9649545E-05 * y[1] * P[1] - 2.50946986E-09 * y[1] * P[2] + 4.76030746E-05 * y[2] * x[1] - 5.28031053E-07 * y[2] * x[2] - 1.1244917E-07 * y[2] * P[1] - 2.083253E-10 * y[2] * P[2] + 8.39836E-05 * x[1] * P[1] + 8.915606E-09 * x[1] * P[2] + 9.971524E-07 * x[2] * P[1] - 2.261618E-10 * x[2] * P[2];
            if (validatevalues)
            {
                CheckLimits(massConcentrationPercent, false, false, true);
                CheckLimits(temperature, false, true, false);
                CheckLimits(pressure, true, false, false);
            }    
            return H;
        }

        /// <summary>
        /// Same term layout as specific heat; pressure again feeds only the range check.
        /// </summary>
        public static double CalculateConductivityMethanol(double pressure, double temperature, double massConcentrationPercent)
        {
            //Calculate Conductivity of Methanol under the specified conditions
            double[] x = propmat(massConcentrationPercent, 3);
            double[] y = propmat(temperature, 3);

            double Kmix = 0.300984949 + 0.000717812714 * y[1] - 1.28469865E-06 * y[2] + 9.70939813E-10 * y[3] - 0.0022341543 * x[1] - 4.21609939E-06 * x[2] + 1.18332848E-07 * x[3] - 2.07735975E-05 * y[1] * x[1] + 1.62981375E-07 * y[1] * x[2] + 6.209846E-08 * y[2] * x[1] - 7.3938853E-10 * y[2] * x[2];

            if (validatevalues)
            {
                CheckLimits(massConcentrationPercent, false, false, true);
                CheckLimits(temperature, false, true, false);
                CheckLimits(pressure, true, false, false);
            }
            return Kmix;


        }

        /// <summary>
        /// Density has no limit check, so CalculateMassConcentrationMethanol can evaluate it at
        /// trial concentrations outside 7.8 to 47.5 percent without an exception.
        /// </summary>
        public static double CalculateDensityMethanol(double pressure, double temperature, double massConcentrationPercent)
        {
            //Calculate Density of Methanol under the specified conditions
            double[] x = propmat(massConcentrationPercent, 3);
            double[] y = propmat(temperature, 3);

            return (61.8001576 + 0.0157730921 * y[1] - 0.000135803367 * y[2] - 1.08872917E-08 * y[3] - 0.0434456846 * x[1] + 0.000120675776 * x[2] - 1.0186862E-05 * x[3] - 0.00112033454 * y[1] * x[1] + 7.66359864E-06 * y[1] * x[2] + 4.33721219E-06 * y[2] * x[1] - 3.86370967E-08 * y[2] * x[2]);
        }

        public static double CalculateViscosityMethanol(double pressure, double temperature, double massConcentrationPercent)
        {
            //Calculate Viscosity of Methanol under the specified conditions
            double[] x = propmat(massConcentrationPercent, 3);
            double[] y = propmat(temperature, 3);

            // mu is the natural log of viscosity, and Math.Exp turns it back into a value that is
            // never negative.
            double mu = 2.19810831 - 0.0273920257 * y[1] + 0.000126540933 * y[2] - 2.56253927E-07 * y[3] + 0.0513753883 * x[1] - 0.000874809855 * x[2] + 1.66503214E-06 * x[3] - 0.000216048135 * y[1] * x[1] + 5.26823609E-06 * y[1] * x[2] - 8.58520647E-08 * y[2] * x[1] - 1.06318653E-08 * y[2] * x[2];
            double Viscosity = Math.Exp(mu);
            if (validatevalues)
            {
                CheckLimits(massConcentrationPercent, false, false, true);
                CheckLimits(temperature, false, true, false);
                CheckLimits(pressure, true, false, false);
            }
            return Viscosity;
        }

        /// <summary>
        /// Uses the same volume-to-mass fixed-point iteration as the glycol engines. It starts from
        /// mass fraction equal to volume fraction and repeats MC_bar = 1 - (water density / mixture
        /// density) * (1 - volume fraction) until the relative change is at most 0.0001. Validation
        /// afterwards checks the resulting mass percent, not the volume percent that was passed in.
        /// </summary>
        public static double CalculateMassConcentrationMethanol(double pressure, double temperature, double volumeConcentrationPercent)
        {
            //pressure in psia
            //temp in F
            double volConc_decimal = volumeConcentrationPercent / 100;
            double MC_bar_int = 0;
            double tolerance = 0.0001;
            double MC_bar_int_Final;

            if (volConc_decimal > 0)
            {
                MC_bar_int = volConc_decimal;
                double MC_bar = 0;
                double error_int = 1;
                do
                {
                    double density_mix = CalculateDensityMethanol(pressure, temperature, MC_bar_int * 100);
                    double density_water = CalculateDensity(pressure, temperature);
                    MC_bar = 1 - ((density_water / density_mix) * (1 - volConc_decimal));
                    error_int = Math.Abs(MC_bar - MC_bar_int) / MC_bar;
                    MC_bar_int = MC_bar;
                } while (error_int > tolerance);
            }
            else
            {
                MC_bar_int = 0;
            }

            MC_bar_int_Final = MC_bar_int * 100;

            // With validation on, a zero or negative volume percent returns 0 from the branch
            // above, which is below the 7.8 lower bound, so it throws.
            if (validatevalues)
            {
                CheckLimits(MC_bar_int_Final, false, false, true);
                CheckLimits(temperature, false, true, false);
                CheckLimits(pressure, true, false, false);
            }
            return MC_bar_int_Final;

        }

        /// <summary>
        /// Pure-water density as a cubic in pressure and temperature, with no limit check.
        /// </summary>
        public static double CalculateDensity(double pressure, double temperature)
        {
            //Calculate Density of Water under the specified conditions
            double[] x = propmat(pressure, 3);
            double[] y = propmat(temperature, 3);
            return 62.2893306 + 0.000183621628 * x[1] + 1.9016912E-07 * x[2] - 9.44859779E-10 * x[3] + 0.00832861294 * y[1] - 0.00012964332 * y[2] + 1.68996863E-07 * y[3];
        }
        /// <summary>
        /// Cp * mu / k at one state. With the flag set, each of the three calls already runs its
        /// own limit checks, so the checks below repeat them; with the flag cleared, none run.
        /// </summary>
        static double CalculatePrandtlNumber(double pressure, double temperature, double massConcentrationPercent)
        {
            var Cp = CalculateSpecificHeatMethanol(pressure, temperature, massConcentrationPercent);
            var K = CalculateConductivityMethanol(pressure, temperature, massConcentrationPercent);
            var Mu = CalculateViscosityMethanol(pressure, temperature, massConcentrationPercent);
            var Pr = Cp * Mu / K;

            if (validatevalues)
            {
                CheckLimits(massConcentrationPercent, false, false, true);
                CheckLimits(temperature, false, true, false);
                CheckLimits(pressure, true, false, false);
            }
            return Pr;
        }

    }
}
