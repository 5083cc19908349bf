/*
 * Wraps a PsychroLib calculator to give a full moist-air state from a pair of inputs and an
 * altitude. UpdateConditions clears cached values, stores the altitude, then stores the two inputs
 * and solves for dry bulb and humidity ratio, directly, through library calls, or by iteration
 * with SolverManager. Every other property is derived lazily from dry bulb, humidity ratio and
 * pressure on first read and cached in a nullable field until the next update. NaN inputs turn
 * every cached value into NaN instead.
 */
using System;
using QUANOTO.Platform.Calculation.Math;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Interface;

namespace QUANOTO.Platform.Calculation.Psychrometric.Engine
{
    internal class PsychrometricProperties_PsychroLib : IPsychrometricEngine, IPsychrometricProperties
    {
        /// <summary>
        /// Built for the IP unit system, matching the °F, psia and pound-based suffixes on the
        /// cached fields; every getter and solver below goes through it.
        /// </summary>
        internal readonly PsychroLib.PsychrometricProperties Properties;
        
        public PsychrometricProperties_PsychroLib()
        {
            Properties = new PsychroLib.PsychrometricProperties(PsychroLib.UnitSystem_PsychroLib.IP);
        }

        #region Properties
        public double DryBulb_F => DryBulb;

        /// <summary>
        /// Dry bulb, humidity ratio and altitude are the base values: they are never derived on
        /// read, so reading them before UpdateConditions has set them throws.
        /// </summary>
        public double DryBulb
        {
            get
            {
                if (mDryBulb_F != null)
                    return (double)mDryBulb_F;
                else
                    throw new InvalidInputsCalculationException("Dry bulb is not set.");
            }
        }
        public double WetBulb
        {
            get
            {
                // Unless given as an input, wet bulb is solved from the stored dry bulb and
                // humidity ratio at the altitude's pressure, then cached.
                if (mWetBulb_F == null)
                    mWetBulb_F = Properties.GetTWetBulbFromHumRatio(DryBulb, HumidityRatio, AtmosphericPressure);
                return (double)mWetBulb_F;
            }
        }
        public double HumidityRatio
        {
            get
            {
                if (mHumidityRatio_lbmLBM != null)
                    return (double)mHumidityRatio_lbmLBM;
                else
                    throw new InvalidInputsCalculationException("Humidity ratio is not set.");
            }
        }
        public int Altitude
        {
            get
            {
                if (mAltitude_ft != null)
                    return (int)mAltitude_ft;
                else
                    throw new InvalidInputsCalculationException("Altitude is not set.");
            }
        }
        public double Grains
        {
            get
            {
                // Grains is the humidity ratio times 7000: 0.01 gives 70.
                if (mGrains_grainLBM == null)
                    mGrains_grainLBM = (HumidityRatio * 7000d);
                return (double)mGrains_grainLBM;
            }
        }
        public double RelativeHumidity
        {
            get
            {
                // The fraction from the library and the percent are cached together; the getter
                // returns the percent, so 0.5 reads as 50.
                if (mRelativeHumidity_fraction == null)
                {
                    mRelativeHumidity_fraction = Properties.GetRelHumFromHumRatio(DryBulb, HumidityRatio, AtmosphericPressure);
                    mRelativeHumidity_percent = mRelativeHumidity_fraction * 100;
                }
                return (double)mRelativeHumidity_percent;
            }
        }
        public double Enthalpy
        {
            get
            {
                if (mEnthalpy_btuLBM == null)
                    mEnthalpy_btuLBM = Properties.GetMoistAirEnthalpy(DryBulb, HumidityRatio);
                return (double)mEnthalpy_btuLBM;
            }
        }
        public double Density
        {
            get
            {
                // In the grains-and-density case this returns the given input rather than a
                // library value.
                if (mDensity_lbmFT3 == null)
                    mDensity_lbmFT3 = Properties.GetMoistAirDensity(DryBulb, HumidityRatio, AtmosphericPressure);
                return (double)mDensity_lbmFT3;
            }
        }
        public double DewPoint
        {
            get
            {
                if (mDewPoint_F == null)
                    mDewPoint_F = Properties.GetTDewPointFromHumRatio(DryBulb, HumidityRatio, AtmosphericPressure);
                return (double)mDewPoint_F;
            }
        }
        public double SpecificHeat
        {
            get
            {
                if (mSpecificHeat_btuLBMR == null)
                    mSpecificHeat_btuLBMR = (0.24 + 0.444 * HumidityRatio);
                return (double)mSpecificHeat_btuLBMR;
            }
        }
        public double AtmosphericPressure
        {
            get
            {
                // Pressure comes from the standard atmosphere at the stored altitude, so Altitude
                // must be set before any pressure-dependent value is read.
                if (mAtmosphericPressure_psia == null)
                    mAtmosphericPressure_psia = Properties.GetStandardAtmPressure(Altitude);
                return (double)mAtmosphericPressure_psia;
            }
        }
        public double DynamicViscosity
        {
            get
            {
                if (mDynamicViscosity == null)
                    mDynamicViscosity = CalculateDynamicViscosity(DryBulb, RelativeHumidity, AtmosphericPressure);
                return (double)mDynamicViscosity;
            }
        }
        public double ThermalConductivity
        {
            get
            {
                if (mThermalConductivity == null)
                    mThermalConductivity = CalculateThermalConductivity(DryBulb, RelativeHumidity, AtmosphericPressure);
                return (double)mThermalConductivity;
            }
        }
        public double KinematicViscosity
        {
            // Always NaN in this engine.
            get { return Double.NaN; }
        }
        #endregion

        public double AltitudeAdjustmentRatio
        {
            get { throw new NotSupportedException("The altitude adjustment ratio is not available in this psychrometric engine."); }
        }

        public IPsychrometricEngine CopyOf()
        {
            
            // The copy gets only the three base values and recomputes every derived property on
            // demand; reading them here throws if the source was never updated.
            return new PsychrometricProperties_PsychroLib() { mDryBulb_F = this.DryBulb, mHumidityRatio_lbmLBM = this.HumidityRatio, mAltitude_ft = this.Altitude };
        }
                
        public void UpdateConditions(PsychrometricInputOption selectedInputs, double input1, double input2, int altitude_ft)
        {
            // Update the non-dependent property
            ResetProperties();
            // Stored before solving because AtmosphericPressure, used by most cases, derives from
            // it.
            mAltitude_ft = altitude_ft;

            // Check the inputs
            PsychrometricHelper.CheckPsychrometricInputs(selectedInputs, input1, input2, altitude_ft);
            // NaN inputs skip solving and mark every cached value NaN, so getters return NaN
            // rather than computing or throwing.
            if (double.IsNaN(input1) || double.IsNaN(input2))
            {
                SetPropertiesNaN();
                return;
            }

            // Find the conditions
            switch (selectedInputs)
            {
                case PsychrometricInputOption.DryBulbHumidityRatio:
                    mDryBulb_F = input1;
                    mGrains_grainLBM = input2;
                    // input2 is grains here; this factor is the reciprocal of the 7000 used by
                    // Grains, so 70 grains gives 0.01.
                    mHumidityRatio_lbmLBM = Grains * 0.00014285714285714287;
                    break;
                case PsychrometricInputOption.DryBulbWetBulb:
                    mDryBulb_F = input1;
                    mWetBulb_F = input2;
                    mHumidityRatio_lbmLBM = Properties.GetHumRatioFromTWetBulb(DryBulb, WetBulb, AtmosphericPressure);
                    break;
                case PsychrometricInputOption.DryBulbRelativeHumidity:
                    mDryBulb_F = input1;
                    // The input is a percent and the library takes a fraction: 50 becomes 0.5.
                    mRelativeHumidity_fraction = input2 / 100;
                    mRelativeHumidity_percent = input2;
                    mHumidityRatio_lbmLBM = Properties.GetHumRatioFromRelHum(DryBulb, (double)mRelativeHumidity_fraction, AtmosphericPressure);
                    break;
                case PsychrometricInputOption.DryBulbEnthalpy:
                    mDryBulb_F = input1;
                    mEnthalpy_btuLBM = input2;
                    mHumidityRatio_lbmLBM = Properties.GetHumRatioFromEnthalpyAndTDryBulb(Enthalpy, DryBulb);
                    break;
                case PsychrometricInputOption.DryBulbDensity:
                    throw new ArgumentException("Cannot determine humidity ratio from drybulb and density in this engine.");
                case PsychrometricInputOption.DryBulbDewpoint:
                    mDryBulb_F = input1;
                    mDewPoint_F = input2;
                    mHumidityRatio_lbmLBM = Properties.GetHumRatioFromTDewPoint(DewPoint, AtmosphericPressure);
                    break;
                case PsychrometricInputOption.DryBulbSpecificHumidity:
                    mDryBulb_F = input1;
                    mHumidityRatio_lbmLBM = input2;
                    break;
                case PsychrometricInputOption.GrainsDensity:
                    mGrains_grainLBM = input1;
                    mDensity_lbmFT3 = input2;
                    mHumidityRatio_lbmLBM = Grains * 0.00014285714285714287;
                    // Density returns the cached input2 here, so the iteration targets the given
                    // density.
                    mDryBulb_F = CalculateDryBulbFromGrainsAndDensity(HumidityRatio, Density, AtmosphericPressure);
                    break;
                case PsychrometricInputOption.GrainsDewpoint:
                    throw new ArgumentException("This combination of inputs is not supported by this psychrometric engine.");
                case PsychrometricInputOption.GrainsSpecificHumidity:
                    throw new ArgumentException("This combination of inputs is not supported by this psychrometric engine.");
                case PsychrometricInputOption.GrainsEnthalpy:
                    mGrains_grainLBM = input1;
                    mEnthalpy_btuLBM = input2;
                    mHumidityRatio_lbmLBM = Grains * 0.00014285714285714287;
                    mDryBulb_F = Properties.GetTDryBulbFromEnthalpyAndHumRatio(Enthalpy, HumidityRatio);
                    break;
                case PsychrometricInputOption.SpecificHumidityDensity:
                    throw new ArgumentException("This combination of inputs is not supported by this psychrometric engine.");
                case PsychrometricInputOption.EnthalpyRelativeHumidity:
                    mEnthalpy_btuLBM = input1;
                    mRelativeHumidity_fraction = input2 / 100;
                    mRelativeHumidity_percent = input2;
                    // Dry bulb is solved first because the humidity ratio from relative humidity
                    // depends on it.
                    mDryBulb_F = CalculateDryBulbFromEnthalpyAndRelativeHumidity(Enthalpy, (double)mRelativeHumidity_fraction, AtmosphericPressure);
                    mHumidityRatio_lbmLBM = Properties.GetHumRatioFromRelHum(DryBulb, (double)mRelativeHumidity_fraction, AtmosphericPressure);
                    break;
                case PsychrometricInputOption.EnthalpyDewpoint:
                    throw new ArgumentException("This combination of inputs is not supported by this psychrometric engine.");
                case PsychrometricInputOption.EnthalpyDensity:
                    throw new ArgumentException("This combination of inputs is not supported by this psychrometric engine.");
                case PsychrometricInputOption.RelativeHumidityDensity:
                    throw new ArgumentException("This combination of inputs is not supported by this psychrometric engine.");
                case PsychrometricInputOption.RelativeHumidityDewpoint:
                    throw new ArgumentException("This combination of inputs is not supported by this psychrometric engine.");
                case PsychrometricInputOption.EnthalpySpecificHumidity:
                    mEnthalpy_btuLBM = input1;
                    mHumidityRatio_lbmLBM = input2;
                    mDryBulb_F = Properties.GetTDryBulbFromEnthalpyAndHumRatio(Enthalpy, HumidityRatio);
                    break;
                default:
                    throw new ArgumentException("Did not find a method for solving the selected inputs.");
            }
        }

        /// <summary>
        /// Clears derived caches only; base values and the percent relative humidity stay until
        /// overwritten, and the percent is rebuilt whenever the fraction is null.
        /// </summary>
        private void ResetProperties()
        {
            mAtmosphericPressure_psia = null;
            mDensity_lbmFT3 = null;
            mDewPoint_F = null;
            mDynamicViscosity = null;
            mEnthalpy_btuLBM = null;
            mGrains_grainLBM = null;
            mRelativeHumidity_fraction = null;
            mSpecificHeat_btuLBMR = null;
            mThermalConductivity = null;
            mWetBulb_F = null;
        }

        /// <summary>
        /// NaN instead of null makes getters return NaN directly instead of recomputing or
        /// throwing; altitude keeps its value.
        /// </summary>
        private void SetPropertiesNaN()
        {
            mAtmosphericPressure_psia = Double.NaN;
            mDensity_lbmFT3 = Double.NaN;
            mDewPoint_F = Double.NaN;
            mDryBulb_F = Double.NaN;
            mDynamicViscosity = Double.NaN;
            mEnthalpy_btuLBM = Double.NaN;
            mGrains_grainLBM = Double.NaN;
            mHumidityRatio_lbmLBM = Double.NaN;
            mRelativeHumidity_fraction = Double.NaN;
            mRelativeHumidity_percent = Double.NaN;
            mSpecificHeat_btuLBMR = Double.NaN;
            mThermalConductivity = Double.NaN;
            mWetBulb_F = Double.NaN;
        }

        #region Calculation Methods
        /// <summary>
        /// Finds the dry bulb at which air of the given humidity ratio and pressure has the target
        /// density, never guessing below a bound just above the dew point.
        /// </summary>
        private double CalculateDryBulbFromGrainsAndDensity(double humidityRatio, double density, double pressure)
        {
            SolverManager sm = new SolverManager();

            // Check the state point that gives the lowest air density
            // This is * moist air density, not mixture density
            var tDewPointMin = Properties.GetTDewPointFromHumRatio(50, humidityRatio, pressure) + 0.001;
            if (tDewPointMin < -50) tDewPointMin = -50;//prevent out of bounds in QUANOTO.Platform.Psychrometric
            var densityMin = Properties.GetMoistAirDensity(tDewPointMin, humidityRatio, pressure);

            // If the target density is below the minimum, throw an exception
            if (density > densityMin)
                throw new ArgumentOutOfRangeException("Target density is lower than the minimum for the given humidity ratio.");

            sm.AddDataPoint(tDewPointMin, densityMin);

            // Fixed starting guess, moved 10 degrees above the bound when it lies below it.
            double db = 68.8702;
            if (db < tDewPointMin) db = tDewPointMin + 10;

            // Each pass compares densities at six significant digits, records the point, and asks
            // SolverManager for the next dry bulb by linear interpolation toward the target,
            // clamped at the bound; 1000 misses return NaN.
            for (int i = 0; i < 1000; i++)
            {
                var estDensity = Properties.GetMoistAirDensity(db, humidityRatio, pressure);
                if (MathFunctions.RoundSignificantDigits(estDensity, 6) == MathFunctions.RoundSignificantDigits(density, 6))
                    return db;

                sm.AddDataPoint(db, estDensity);
                db = sm.GetNextGuess(SolverMethod.LinearInterpolation, density);
                if (db < tDewPointMin) db = tDewPointMin;
            }

            return Double.NaN;
        }

        /// <summary>
        /// Find the dynamic viscosity of air at the specified drybulb, relative humidity, and pressure.
        /// </summary>
        /// <param name="db_F">Drybulb in degF.</param>
        /// <param name="rh_fraction">Relative humidity (%).</param>
        /// <param name="pressure_psia">Pressure in psia.</param>
        /// <returns>dynamic viscosity (Ns/m2 or Pa-s).</returns>
        private static double CalculateDynamicViscosity(double db_F, double rh_fraction, double pressure_psia)
        {
            // Equation is given in kg/(m s)

            // Some useful terms
            double T = db_F;
            // Callers pass relative humidity in percent; this turns it into a 0 to 1 value, so 50
            // becomes 0.5.
            double phi = rh_fraction / 100;
            double T2 = T * T;
            double T3 = T2 * T;
            double phi2 = phi * phi;
            double phi3 = phi2 * phi;
            double P2 = pressure_psia * pressure_psia;
            double P3 = P2 * pressure_psia;

            // Solve the polynomial
            return (0.0400402783 + 0.0000797097505 * T - 2.02632866E-07 * T2 - 8.38256628E-10 * T3 - 0.000129384344 * phi - 0.00174926606 * phi2 -
                    0.000114026466 * phi3 + 22.9099783E-6 * pressure_psia - 16.8307708E-6 * P2 + 0.854135647E-6 * P3 - 0.000000964457735 * T * phi +
                    0.00000991915528 * T * phi2 - 0.00000281046741 * T * pressure_psia + 114.321029E-9 * T * P2 - 26.6962397E-9 * T2 * phi -
                    0.000000178577107 * T2 * phi2 + 57.9179456E-9 * T2 * pressure_psia - 2.31670684E-9 * T2 * P2 + 0.000001038108750 * phi * pressure_psia +
                    0.000000627191855 * phi * P2 + 0.000404003385 * phi2 * pressure_psia - 0.0000167057186 * phi2 * P2);
        }

        /// <summary>
        /// Find the thermal conductivity of air at the specified drybulb, relative humidity, and pressure.
        /// </summary>
        /// <param name="db_F">Drybulb in degF.</param>
        /// <param name="rh_fraction">Relative humidity (%).</param>
        /// <param name="pressure_psia">Pressure in psia.</param>
        /// <returns>thermal conductivity (W/(m K)).</returns>
        private static double CalculateThermalConductivity(double db_F, double rh_fraction, double pressure_psia)
        {
            // Some useful terms
            double T = db_F;
            // Same percent-to-fraction step as in the viscosity fit.
            double phi = rh_fraction / 100;
            double T2 = T * T;
            double phi2 = phi * phi;
            double P2 = pressure_psia * pressure_psia;

            //Solve the polynomial
            return (0.0128509104 + 0.0000240582007 * T + 7.03613687E-09 * T2 + 0.000110336144 * phi - 0.00012064308 * phi2 + 0.0000013299876 * pressure_psia -
                    166.744257E-9 * P2 + 1.55945623E-06 * T * phi - 36.8412765E-9 * T * pressure_psia + 1.6070317E-6 * phi * pressure_psia);

        }

        /// <summary>
        /// Finds the dry bulb at which air at the given relative humidity fraction has the target
        /// enthalpy, by interpolating over enthalpies computed at trial dry bulbs.
        /// </summary>
        private double CalculateDryBulbFromEnthalpyAndRelativeHumidity(double h_btuLBM, double rh_fraction, double pressure_psia)
        {
            // The target is rounded to six significant digits so the comparison below can match it
            // exactly.
            h_btuLBM = double.Parse(MathFunctions.RoundSignificantDigits(h_btuLBM, 6));
            SolverManager sm = new SolverManager();

            // Start below the highest relative humidity
            var db = 60D;
            // The 60 °F point seeds the solver; the first trial inside the loop is 80 °F, giving
            // two points to interpolate between.
            var hr = Properties.GetHumRatioFromRelHum(db, rh_fraction, pressure_psia);
            var h = Properties.GetMoistAirEnthalpy(db, hr);
            sm.AddDataPoint(db, h);

            // Next data point
            db = 80F;

            // Additional data points
            for (int i = 0; i < 1000; i++)
            {
                // Set the humidity ratio
                hr = Properties.GetHumRatioFromRelHum(db, rh_fraction, pressure_psia);

                // Calculate the enthalpy at the guessed drybulb
                h = Properties.GetMoistAirEnthalpy(db, hr);

                // Check to see if calculated enthalpy is close enough to target enthalpy
                if (MathFunctions.RoundSignificantDigits(h, 6) == MathFunctions.RoundSignificantDigits(h_btuLBM, 6) || System.Math.Abs(System.Math.Round(h - h_btuLBM, 4)) < 0.0005)
                    return db;

                // Add this data point
                sm.AddDataPoint(db, h);

                // Find a new drybulb guess
                db = sm.GetNextGuess(SolverMethod.LinearInterpolation, h_btuLBM);
            }

            // Reached only after 1000 trials miss both acceptance tests.
            return Double.NaN;
        }
        #endregion

        #region Variables

        // PsychroLib properties
        private double? mDryBulb_F;
        private double? mWetBulb_F;
        private double? mHumidityRatio_lbmLBM;
        private int? mAltitude_ft;
        private double? mGrains_grainLBM;
        /// <summary>
        /// Fraction and percent forms are cached in pairs and must stay consistent; both are set
        /// together in every case that supplies relative humidity.
        /// </summary>
        private double? mRelativeHumidity_fraction;
        private double? mRelativeHumidity_percent;
        private double? mEnthalpy_btuLBM;
        private double? mDensity_lbmFT3;
        private double? mDewPoint_F;
        private double? mSpecificHeat_btuLBMR;
        private double? mAtmosphericPressure_psia;

        // Core properties
        private double? mDynamicViscosity;
        private double? mThermalConductivity;
        private const double mKinematicViscosity = Double.NaN;
        #endregion

    }
}
