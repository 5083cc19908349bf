using System;

namespace QUANOTO.Platform.Psychrometric;

/// <summary>
/// This class contains an implementation of psychrometric 
/// property calculations that explicitly requires the PsychroLib.
/// </summary>
internal class PropertyEngine_PsychroLib : PsychrometricProperties {
    #region Explicit Fields

    /// <summary>
    /// The psychrometric property library.
    /// </summary>
    internal readonly PsychroLib Properties;

    #endregion // Explicit Fields

    #region Explicit Constructors

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <remarks>
    /// This constructor needed to avoid resolution to the constructor
    /// that will cause a stack overflow.
    /// </remarks>
    internal PropertyEngine_PsychroLib() {
        // The engine always works in IP units, so every cached property and every library call
        // here is in °F, psia, lbm and Btu.
        this.Properties = new PsychroLib(UnitSystem.IP);
    }

    /// <summary>
    /// Copy constructor.
    /// </summary>
    /// <param name="properties">The object to copy.</param>
    internal PropertyEngine_PsychroLib(PropertyEngine_PsychroLib properties) : this() {
        // Psychrometric properties
        this.mAltitude_ft = properties.mAltitude_ft;
        // Cached values are copied as they are, including nulls, so the copy recalculates lazily
        // the same properties the source had not yet calculated.
        this.mAtmosphericPressure_psia = properties.mAtmosphericPressure_psia;
        this.mConductivityThermal_btuHOURFTR = properties.mConductivityThermal_btuHOURFTR;
        this.mDensity_lbmFT3 = properties.mDensity_lbmFT3;
        this.mDewPoint_F = properties.mDewPoint_F;
        this.mDryBulb_F = properties.mDryBulb_F;
        this.mEnthalpy_btuLBM = properties.mEnthalpy_btuLBM;
        this.mGrains_grainsLBM = properties.mGrains_grainsLBM;
        this.mHumidityRatio_lbmLBM = properties.mHumidityRatio_lbmLBM;
        this.mRelativeHumidity_fraction = properties.mRelativeHumidity_fraction;
        this.mRelativeHumidity_percent = properties.mRelativeHumidity_percent;
        this.mSpecificHeat_btuLBMR = properties.mSpecificHeat_btuLBMR;
        this.mViscosityDynamic_lbmFTHOUR = properties.mViscosityDynamic_lbmFTHOUR;
        this.mWetBulb_F = properties.mWetBulb_F;
    }

    #endregion // Explicit Constructors

    #region Explicit Properties

    /// <summary>
    /// Gets the dry bulb.
    /// </summary>
    internal override double DryBulb_F {
        get {
            // Dry bulb and humidity ratio are the two base values that every lazily calculated
            // property is derived from. They have no fallback and throw if they were never set.
            return this.mDryBulb_F ?? throw new PsychrometricInvalidInputException("Dry bulb is not set.");
        }
    }

    /// <summary>
    /// Gets the wet bulb.
    /// </summary>
    internal override double WetBulb_F {
        get {
            // Each derived property follows one pattern: if the cache is empty, calculate the
            // value, store it in the field and return it. Later reads are then only a lookup until
            // the next reset.
            return this.mWetBulb_F ?? (double)(this.mWetBulb_F = this.Properties.GetTWetBulbFromHumRatio(this.DryBulb_F, this.HumidityRatio_lbmLBM, this.AtmosphericPressure_psia));
        }
    }

    /// <summary>
    /// Gets the dew point.
    /// </summary>
    internal override double DewPoint_F {
        get {
            return this.mDewPoint_F ?? (double)(this.mDewPoint_F = this.Properties.GetTDewPointFromHumRatio(this.DryBulb_F, this.HumidityRatio_lbmLBM, this.AtmosphericPressure_psia));
        }
    }

    /// <summary>
    /// Gets the altitude.
    /// </summary>
    internal override double Altitude_ft {
        get {
            return this.mAltitude_ft ?? throw new PsychrometricInvalidInputException("Altitude is not set.");
        }
    }
    /// <summary>
    /// Gets the humidity ratio.
    /// </summary>
    internal override double HumidityRatio_lbmLBM {
        get {
            return this.mHumidityRatio_lbmLBM ?? throw new PsychrometricInvalidInputException("Humidity ratio is not set.");
        }
    }

    /// <summary>
    /// Gets the relative humidity.
    /// </summary>
    internal override double RelativeHumidity_percent {
        get {
            // The fraction field is the cache key here, and the percent value is derived from it.
            // The two must always be set together, as the relative humidity input cases do.
            if (this.mRelativeHumidity_fraction == null) {
                this.mRelativeHumidity_fraction = this.Properties.GetRelHumFromHumRatio(this.DryBulb_F, this.HumidityRatio_lbmLBM, this.AtmosphericPressure_psia);
                this.mRelativeHumidity_percent = this.mRelativeHumidity_fraction * 100.0;
            }
            return this.mRelativeHumidity_percent.Value;
        }
    }
    /// <summary>
    /// Gets the enthalpy.
    /// </summary>
    internal override double Enthalpy_btuLBM {
        get {
            return this.mEnthalpy_btuLBM ?? (double)(this.mEnthalpy_btuLBM = this.Properties.GetMoistAirEnthalpy(this.DryBulb_F, this.HumidityRatio_lbmLBM));
        }
    }
    /// <summary>
    /// Gets the grains.
    /// </summary>
    internal override double Grains_grainsLBM {
        get {
            // Grains are the humidity ratio scaled by the lbm-to-grains factor, the inverse of the
            // grains conversion used in the input cases.
            return this.mGrains_grainsLBM ?? (double)(this.mGrains_grainsLBM = this.HumidityRatio_lbmLBM * UnitConversions.LBMtoGRAINS);
        }
    }
    /// <summary>
    /// Gets the density.
    /// </summary>
    internal override double Density_lbmFT3 {
        get {
            return this.mDensity_lbmFT3 ?? (double)(this.mDensity_lbmFT3 = this.Properties.GetMoistAirDensity(this.DryBulb_F, this.HumidityRatio_lbmLBM, this.AtmosphericPressure_psia));
        }
    }

    /// <summary>
    /// Gets the specific heat.
    /// </summary>
    internal override double SpecificHeat_btuLBMR {
        get {
            // This is the moist-air specific heat: dry air plus vapor weighted by the humidity
            // ratio. For example, W = 0.01 gives 0.24 + 0.00444 = 0.24444 Btu/lbm·°R.
            return this.mSpecificHeat_btuLBMR ?? (double)(this.mSpecificHeat_btuLBMR = 0.24 + 0.444 * this.HumidityRatio_lbmLBM);
        }
    }

    /// <summary>
    /// Gets the atmospheric pressure.
    /// </summary>
    internal override double AtmosphericPressure_psia {
        get {
            // Pressure depends only on altitude, through the standard atmosphere, so the altitude
            // must be set before anything that reads pressure.
            return this.mAtmosphericPressure_psia ?? (double)(this.mAtmosphericPressure_psia = this.Properties.GetStandardAtmPressure(this.Altitude_ft));
        }
    }

    /// <summary>
    /// Gets the dynamic viscosity of the air at the given conditions.
    /// </summary>
    /// <remarks>
    /// Regression model from the ASHRAE Handbook - Fundamentals 2021, Chapter 40, Section "Thermophysical Properties of Air at Atmospheric Pressure" (based upon Rumsey and Parmley 2020). 
    /// </remarks>
    internal override double ViscosityDynamic_lbmFTHOUR {
        get {
            // The regression takes relative humidity, so reading viscosity may also fill the
            // relative humidity cache.
            return this.mViscosityDynamic_lbmFTHOUR ?? (double)(this.mViscosityDynamic_lbmFTHOUR = CalculateDynamicViscosity(
                db_F: this.DryBulb_F,
                rh_percent: this.RelativeHumidity_percent,
                pressure_psia: this.AtmosphericPressure_psia));
        }
    }

    /// <summary>
    /// Gets the thermal conductivity of the air at the given conditions.
    /// </summary>
    /// <remarks>
    /// Regression model from the ASHRAE Handbook - Fundamentals 2021, Chapter 40, Section "Thermophysical Properties of Air at Atmospheric Pressure" (based upon Rumsey and Parmley 2020). 
    /// </remarks>
    internal override double ConductivityThermal_btuHOURFTR {
        get {
            return this.mConductivityThermal_btuHOURFTR ?? (double)(this.mConductivityThermal_btuHOURFTR = CalculateThermalConductivity(
                db_F: this.DryBulb_F,
                rh_percent: this.RelativeHumidity_percent,
                pressure_psia: this.AtmosphericPressure_psia));
        }
    }
    #endregion // Explicit Properties

    #region Explicit Methods

    /// <summary>
    /// Updates the conditions.
    /// </summary>
    /// <param name="selectedInputs">The selected psychrometric inputs.</param>
    /// <param name="input1">The first psychrometric value.</param>
    /// <param name="input2">The second psychrometric value.</param>
    /// <param name="altitude_ft">The altitude in feet.</param>
    internal override void UpdateConditions(PsychrometricInputs selectedInputs, double input1, double input2, double altitude_ft) {
        // Invalidate all the cached properties
        this.ResetProperties();

        // Calculate Air Conditions
        this.mAltitude_ft = altitude_ft;

        // Make sure the inputs can be used, and if not, return properties with the record
        if (double.IsNaN(input1) || double.IsNaN(input2)) {
            // NaN inputs do not throw. Every property becomes NaN, so callers such as
            // AirStreamPoint can detect an invalid state through the dry bulb or wet bulb.
            this.SetPropertiesNaN();
            return;
        }
        // The range checks come after the NaN exit, because comparisons with NaN would pass them
        // anyway.
        PropertyEngine_PsychroLib.CheckPsychrometricInputs(selectedInputs, input1, input2);

        // Calculate the properties from inputs
        switch (selectedInputs) {
        // Standard Psychrometrics
        case PsychrometricInputs.DryBulbAndDewPoint:
            // In each case the input fields are stored before the solve, because the solving calls
            // read them back through the properties. Altitude has to be set first for the pressure
            // those calls use.
            this.mDryBulb_F = input1;
            this.mDewPoint_F = input2;
            this.mHumidityRatio_lbmLBM = this.Properties.GetHumRatioFromTDewPoint(this.DewPoint_F, this.AtmosphericPressure_psia);
            break;
        case PsychrometricInputs.DryBulbAndEnthalpy:
            this.mDryBulb_F = input1;
            this.mEnthalpy_btuLBM = input2;
            this.mHumidityRatio_lbmLBM = this.Properties.GetHumRatioFromEnthalpyAndTDryBulb(this.Enthalpy_btuLBM, this.DryBulb_F);
            break;
        case PsychrometricInputs.DryBulbAndGrains:
            this.mDryBulb_F = input1;
            this.mGrains_grainsLBM = input2;
            this.mHumidityRatio_lbmLBM = this.Grains_grainsLBM * UnitConversions.GRAINStoLBM;
            break;
        case PsychrometricInputs.DryBulbAndHumidityRatio:
            this.mDryBulb_F = input1;
            this.mHumidityRatio_lbmLBM = input2;
            break;
        case PsychrometricInputs.DryBulbAndRelativeHumidity:
            this.mDryBulb_F = input1;
            // Relative humidity arrives in percent but is stored and used by the library as a
            // fraction. For example, an input of 50 is stored as 0.5.
            this.mRelativeHumidity_fraction = input2 / 100;
            this.mRelativeHumidity_percent = input2;
            this.mHumidityRatio_lbmLBM = this.Properties.GetHumRatioFromRelHum(this.DryBulb_F, (double)this.mRelativeHumidity_fraction, this.AtmosphericPressure_psia);
            break;
        case PsychrometricInputs.DryBulbAndWetBulb:
            this.mDryBulb_F = input1;
            this.mWetBulb_F = input2;
            this.mHumidityRatio_lbmLBM = this.Properties.GetHumRatioFromTWetBulb(this.DryBulb_F, this.WetBulb_F, this.AtmosphericPressure_psia);
            break;
        case PsychrometricInputs.EnthalpyAndHumidityRatio:
            this.mEnthalpy_btuLBM = input1;
            this.mHumidityRatio_lbmLBM = input2;
            this.mDryBulb_F = this.Properties.GetTDryBulbFromEnthalpyAndHumRatio(this.Enthalpy_btuLBM, this.HumidityRatio_lbmLBM);
            break;
        case PsychrometricInputs.EnthalpyAndRelativeHumidity:
            this.mEnthalpy_btuLBM = input1;
            this.mRelativeHumidity_fraction = input2 / 100;
            this.mRelativeHumidity_percent = input2;
            // Dry bulb must be solved before the humidity ratio, because the humidity ratio at a
            // given relative humidity depends on temperature.
            this.mDryBulb_F = this.CalculateDryBulbFromEnthalpyAndRelativeHumidity(this.Enthalpy_btuLBM, (double)this.mRelativeHumidity_fraction, this.AtmosphericPressure_psia);
            this.mHumidityRatio_lbmLBM = this.Properties.GetHumRatioFromRelHum(this.DryBulb_F, (double)this.mRelativeHumidity_fraction, this.AtmosphericPressure_psia);
            break;
        case PsychrometricInputs.GrainsAndDensity:
            this.mGrains_grainsLBM = input1;
            this.mDensity_lbmFT3 = input2;
            this.mHumidityRatio_lbmLBM = this.Grains_grainsLBM * UnitConversions.GRAINStoLBM;
            // The density input is stored first. The solver then searches for the dry bulb whose
            // moist-air density matches it at this humidity ratio and pressure.
            this.mDryBulb_F = this.CalculateDryBulbFromGrainsAndDensity(this.HumidityRatio_lbmLBM, this.Density_lbmFT3, this.AtmosphericPressure_psia);
            break;
        case PsychrometricInputs.GrainsAndEnthalpy:
            this.mGrains_grainsLBM = input1;
            this.mEnthalpy_btuLBM = input2;
            this.mHumidityRatio_lbmLBM = this.Grains_grainsLBM * UnitConversions.GRAINStoLBM;
            this.mDryBulb_F = this.Properties.GetTDryBulbFromEnthalpyAndHumRatio(this.Enthalpy_btuLBM, this.HumidityRatio_lbmLBM);
            break;

        case PsychrometricInputs.DryBulbAndDensity:
        case PsychrometricInputs.GrainsAndRelativeHumidity:
        case PsychrometricInputs.GrainsAndWetBulb:
        case PsychrometricInputs.WetBulbAndRelativeHumidity:
        case PsychrometricInputs.DewPointAndRelativeHumidity:
        case PsychrometricInputs.EnthalpyAndWetBulb:
        case PsychrometricInputs.DewPointAndWetBulb:
        case PsychrometricInputs.DewPointAndEnthalpy:
            // These pairs are named inputs but this engine has no solution for them. They fail
            // explicitly rather than falling through to the default case.
            throw new NotSupportedException("This combination of inputs is not supported by this psychrometric engine.");
        default:
            throw new NotImplementedException("Did not find a method for solving the selected inputs.");
        }
    }

    /// <summary>
    /// Verifies that the psychrometric inputs are reasonable.
    /// </summary>
    /// <param name="selectedInputs">The selected psychrometric inputs.</param>
    /// <param name="input1">The first psychrometric value.</param>
    /// <param name="input2">The second psychrometric value.</param>
    internal static void CheckPsychrometricInputs(PsychrometricInputs selectedInputs, double input1, double input2) {
        switch (selectedInputs) {
        case PsychrometricInputs.DryBulbAndGrains:
            if (input2 < 0.0) {
                throw new PsychrometricInvalidInputException($"Grains input value of {input2:f4} is below the minimum of zero.");
            }
            break;
        case PsychrometricInputs.DryBulbAndWetBulb:
            // Both values are rounded to 3 decimals before comparing, so a wet bulb equal to the
            // dry bulb within 0.001 °F (saturation) is accepted.
            if (Math.Round(input2, 3) > Math.Round(input1, 3)) {
                throw new PsychrometricInvalidInputException($"The wet bulb ({input2:f3} °F) must be less than the dry bulb ({input1:f3} °F) ");
            }
            break;
        case PsychrometricInputs.DryBulbAndRelativeHumidity:
            if (input2 < 0.0) {
                throw new PsychrometricInvalidInputException($"Relative humidity input value of {input2:f1} is below the minimum of zero.");
            }
            break;
        case PsychrometricInputs.DryBulbAndHumidityRatio:
            if (input2 < 0.0) {
                throw new PsychrometricInvalidInputException($"Humidity ratio input value of {input2:f4} is below the minimum of zero.");
            }
            break;
        case PsychrometricInputs.GrainsAndDensity:
            if (input1 < 0.0) {
                throw new PsychrometricInvalidInputException($"Grains input value of {input1:f4} is below the minimum of zero.");
            }
            break;
        case PsychrometricInputs.GrainsAndRelativeHumidity:
            if (input1 < 0.0) {
                throw new PsychrometricInvalidInputException($"Grains input value of {input1:f4} is below the minimum of zero.");
            }
            break;
        case PsychrometricInputs.GrainsAndWetBulb:
            if (input1 < 0.0) {
                throw new PsychrometricInvalidInputException($"Grains input value of {input1:f4} is below the minimum of zero.");
            }
            break;
        case PsychrometricInputs.GrainsAndEnthalpy:
            if (input1 < 0.0) {
                throw new PsychrometricInvalidInputException($"Grains input value of {input1:f4} is below the minimum of zero.");
            }
            break;
        case PsychrometricInputs.WetBulbAndRelativeHumidity:
            if (input2 < 0.0) {
                throw new PsychrometricInvalidInputException($"Relative humidity input value of {input2:f1} is below the minimum of zero.");
            }
            break;
        case PsychrometricInputs.EnthalpyAndRelativeHumidity:
            if (input2 < 0.0) {
                throw new PsychrometricInvalidInputException($"Relative humidity input value of {input2:f1} is below the minimum of zero.");
            }
            break;
        case PsychrometricInputs.DewPointAndRelativeHumidity:
            if (input2 < 0.0) {
                throw new PsychrometricInvalidInputException($"Relative humidity input value of {input2:f1} is below the minimum of zero.");
            }
            break;
        }
    }

    /// <summary>
    /// Resets the temperature, pressure, or compostion dependent properties.
    /// </summary>
    private void ResetProperties() {
        // Altitude, dry bulb and humidity ratio are not cleared. The input cases always overwrite
        // them, and the percent relative humidity is left stale, because the fraction field alone
        // controls recalculation.
        this.mAtmosphericPressure_psia = null;
        this.mDensity_lbmFT3 = null;
        this.mDewPoint_F = null;
        this.mViscosityDynamic_lbmFTHOUR = null;
        this.mEnthalpy_btuLBM = null;
        this.mGrains_grainsLBM = null;
        this.mRelativeHumidity_fraction = null;
        this.mSpecificHeat_btuLBMR = null;
        this.mConductivityThermal_btuHOURFTR = null;
        this.mWetBulb_F = null;
    }

    /// <summary>
    /// Sets the temperature-, pressure-, and composition-
    /// dependent properties to NaN.
    /// </summary>
    private void SetPropertiesNaN() {
        // Unlike the reset, this sets the base values too, so no property read can throw "not set"
        // or trigger a library call on NaN.
        this.mAtmosphericPressure_psia = double.NaN;
        this.mDensity_lbmFT3 = double.NaN;
        this.mDewPoint_F = double.NaN;
        this.mDryBulb_F = double.NaN;
        this.mViscosityDynamic_lbmFTHOUR = double.NaN;
        this.mEnthalpy_btuLBM = double.NaN;
        this.mGrains_grainsLBM = double.NaN;
        this.mHumidityRatio_lbmLBM = double.NaN;
        this.mRelativeHumidity_fraction = double.NaN;
        this.mRelativeHumidity_percent = double.NaN;
        this.mSpecificHeat_btuLBMR = double.NaN;
        this.mConductivityThermal_btuHOURFTR = double.NaN;
        this.mWetBulb_F = double.NaN;
    }

    /// <summary>
    /// Calculates the dry bulb from the humidity ratio and density.
    /// </summary>
    /// <param name="humidityRatio_lbmLBM">The humidity ratio (lbm/lbmDA).</param>
    /// <param name="density_lbmFT3">The air density (lbm/ft³).</param>
    /// <param name="pressure_psia">The atmospheric pressure (psia).</param>
    /// <returns>The dry bulb temperature.</returns>
    private double CalculateDryBulbFromGrainsAndDensity(double humidityRatio_lbmLBM, double density_lbmFT3, double pressure_psia) {
        // Absolute Minimums
        // Case 1: Findings From Testing
        // At saturation, the dry air density theoretically approaches a constant value regardless of humidity ratio value. 
        // At 50 °F dew point, the density becomes constant at 75.024 °F. So at 50 °F, density is effectively constant.
        // At 35 °F dew point, the density becomes constant at 61.882 °F. At 20 °F, the density is effectively constant.
        // Without us knowing what those minimum density values are for any humidity ratio, one would need to perform a 
        // search solution between dew point and -50 °F.
        // Case 2: No other False Convergences
        // However, looking from 20 °F dew point to -50 °F, the density never drops below 87 lbmDA/ft³. At 40 °F dew point and below,
        // the indicates a physical impossibility for finding a condition on the moist air psychrometrics curves.

        // Calculate the starting bounds
        SolverManager solver = new SolverManager(4);
        // Do this test assuming dew point as 50 °F in order to avoid searching all the way down to -50 °F.
        double dryBulb_F = this.Properties.GetTDewPointFromHumRatio(50, humidityRatio_lbmLBM, pressure_psia) + 0.001;
        // The lower search bound is kept at or above -50 °F.
        dryBulb_F = Math.Max(dryBulb_F, -50);
        // Density falls as dry bulb rises, so the density at the lower bound is the largest this
        // humidity ratio can reach. Any target above it has no solution.
        double calculatedDensity_lbmFT3 = this.Properties.GetMoistAirDensity(dryBulb_F, humidityRatio_lbmLBM, pressure_psia);
        // If the requested density is less than the density at the test point, then the solver will report a false convergence by
        // stopping at the low test point. This can be identified by checking the high density bound against the test density.
        if (density_lbmFT3 > calculatedDensity_lbmFT3)
            throw new InputOutOfRangeException("Target density is lower than the minimum for the given humidity ratio.");
        // The lower bound is seeded as the first solver point, so the guesses below have a bracket
        // to work from.
        solver.AddDataPoint(dryBulb_F, calculatedDensity_lbmFT3);

        // Calculate an estimate of the dry bulb temperature by assuming satuated air.
        double T0 = 68.8702; // Default high estimate

        // Currently the lower bound for the solver limits the high estimate, for whatever reason.
        if (T0 < dryBulb_F) {
            // The starting estimate is kept above the lower bound, so the first two solver points
            // are always distinct.
            T0 = dryBulb_F + 10;
        }

        // Solve the density given an estimate and that dry bulb and humidity ratio are known.
        for (int i = 0; i < 1000; i++) {
            double calculatedDensity = this.Properties.GetMoistAirDensity(T0, humidityRatio_lbmLBM, pressure_psia);
            // Convergence means agreement to 6 significant digits.
            if (Mathematics.RoundSignificantDigits(calculatedDensity, 6) == Mathematics.RoundSignificantDigits(density_lbmFT3, 6)) {
                return T0;
            } else {
                solver.AddDataPoint(T0, calculatedDensity);
                // Each failed guess is added as a data point before the next guess is taken, so
                // the solver refines with every density already calculated.
                T0 = solver.GetNextGuess(SolverMethod.Blend, density_lbmFT3);
                // Currently the lower bound for the solver limits the high estimate, for whatever reason.
                if (T0 < dryBulb_F) {
                    // Guesses are clamped at the lower bound, so the search never enters the
                    // region excluded above.
                    T0 = dryBulb_F;
                }
            }
        }
        // After 1000 guesses without a match, this throws, unlike the enthalpy solver, which
        // returns NaN.
        throw new PsychrometricException($"Unable to solve for dry bulb. ({humidityRatio_lbmLBM} lbm/lbm, {density_lbmFT3} lbm/ft³, {pressure_psia} psia)");
    }

    /// <summary>
    /// Calculates the dynamic viscosity of dry air at the given dry bulb, relative humidity, and atmospheric pressure.
    /// </summary>
    /// <param name="db_F">The dry bulb temperature in °F.</param>
    /// <param name="rh_percent">The relative humidity in %.</param>
    /// <param name="pressure_psia">The atmospheric pressure in psia.</param>
    /// <returns>The dynamic viscosity of air.</returns>
    /// <remarks>
    /// Regression model from the ASHRAE Handbook - Fundamentals 2021, Chapter 40, Section "Thermophysical Properties of Air at Atmospheric Pressure" (based upon Rumsey and Parmley 2020). 
    /// </remarks>
    private static double CalculateDynamicViscosity(double db_F, double rh_percent, double pressure_psia) {
        #region Variables

        double db_degF = db_F;
        // The regression expects relative humidity as a fraction, so the percent value is divided
        // by 100 here.
        double db_dl_frac = rh_percent / 100;
        double db_degF_2 = db_degF * db_degF;
        double db_degF_3 = db_degF_2 * db_degF;
        double db_dl_frac_2 = db_dl_frac * db_dl_frac;
        double db_dl_frac_3 = db_dl_frac_2 * db_dl_frac;
        double pressure_psia_2 = pressure_psia * pressure_psia;
        double pressure_psia_3 = pressure_psia_2 * pressure_psia;

        #endregion // Variables

        #region Computation

        // Compute
        return 0.0400402783
            + 7.97097505e-5 * db_degF
            - 2.02632866e-7 * db_degF_2
            - 8.38256628e-10 * db_degF_3
            - 0.000129384344 * db_dl_frac
            - 0.00174926606 * db_dl_frac_2
            - 0.000114026466 * db_dl_frac_3
            + 2.29099783e-5 * pressure_psia
            - 1.68307708e-5 * pressure_psia_2
            + 8.54135647e-7 * pressure_psia_3
            - 9.64457735e-7 * db_degF * db_dl_frac
            + 9.91915528e-6 * db_degF * db_dl_frac_2
            - 2.81046741e-6 * db_degF * pressure_psia
            + 1.14321029e-7 * db_degF * pressure_psia_2
            - 2.66962397e-8 * db_degF_2 * db_dl_frac // There is a typo in EngineeringData, so a modification was made.
            - 1.78577107e-7 * db_degF_2 * db_dl_frac_2
            + 5.79179456e-8 * db_degF_2 * pressure_psia
            - 2.31670684e-9 * db_degF_2 * pressure_psia_2
            + 1.03810875e-6 * db_dl_frac * pressure_psia
            + 6.27191855e-7 * db_dl_frac * pressure_psia_2
            + 0.000404003385 * db_dl_frac_2 * pressure_psia
            - 1.67057186e-5 * db_dl_frac_2 * pressure_psia_2;
        #endregion // Computation
    }

    /// <summary>
    /// Calculates the thermal conductivity of dry air at the given dry bulb, relative humidity, and atmospheric pressure.
    /// </summary>
    /// <param name="db_F">The dry bulb temperature in °F.</param>
    /// <param name="rh_percent">The relative humidity in %.</param>
    /// <param name="pressure_psia">The atmospheric pressure in psia.</param>
    /// <returns>The thermal conductivity of air.</returns>
    /// <remarks>
    /// Regression model from the ASHRAE Handbook - Fundamentals 2021, Chapter 40, Section "Thermophysical Properties of Air at Atmospheric Pressure" (based upon Rumsey and Parmley 2020). 
    /// </remarks>
    private static double CalculateThermalConductivity(double db_F, double rh_percent, double pressure_psia) {
        #region Variables
        double db_degF = db_F;
        // Conductivity uses the same unit conventions as viscosity: °F, a fraction for relative
        // humidity, and psia.
        double db_dl_frac = rh_percent / 100;
        double db_degF_2 = db_degF * db_degF;
        double db_dl_frac_2 = db_dl_frac * db_dl_frac;
        double pressure_psia_2 = pressure_psia * pressure_psia;
        #endregion // Variables

        #region Computation
        // Compute
        return 0.0128509104
            + 2.40582007e-5 * db_degF
            + 7.03613687e-9 * db_degF_2
            + 0.000110336144 * db_dl_frac
            - 0.00012064308 * db_dl_frac_2
            + 1.3299876e-6 * pressure_psia
            - 1.66744257e-7 * pressure_psia_2
            + 1.55945623e-6 * db_degF * db_dl_frac
            - 3.68412765e-8 * db_degF * pressure_psia
            + 1.6070317e-6 * db_dl_frac * pressure_psia;
        #endregion // Computation
    }

    /// <summary>
    /// Calculates the dry bulb from the enthalpy and relative humidity.
    /// </summary>
    /// <param name="h_btuLBM">The enthalpy (Btu/lbmDA).</param>
    /// <param name="rh_fraction">The relative humidity (fraction [0-1]).</param>
    /// <param name="pressure_psia">The atmospheric pressure (psia).</param>
    /// <returns>The dry bulb temperature (°F).</returns>
    private double CalculateDryBulbFromEnthalpyAndRelativeHumidity(double h_btuLBM, double rh_fraction, double pressure_psia) {
        // The target is rounded to 6 significant digits, the same precision used by the
        // convergence test below.
        h_btuLBM = double.Parse(Mathematics.RoundSignificantDigits(h_btuLBM, 6));
        // Start solving for dry bulb
        SolverManager solver = new SolverManager(4);
        // Calculate initial data point, 60 °F
        double dryBulb_F = 60;
        // A fixed 60 °F point is seeded before the 80 °F first guess, so the solver starts with
        // two different temperatures.
        double w = this.Properties.GetHumRatioFromRelHum(dryBulb_F, rh_fraction, pressure_psia);
        double h = this.Properties.GetMoistAirEnthalpy(dryBulb_F, w);
        solver.AddDataPoint(dryBulb_F, h);
        // Calculate initial guess for dry bulb, 80 °F
        dryBulb_F = 80;
        for (int i = 0; i < 1000; i++) {
            w = this.Properties.GetHumRatioFromRelHum(dryBulb_F, rh_fraction, pressure_psia);
            h = this.Properties.GetMoistAirEnthalpy(dryBulb_F, w);
            // The match is accepted either at 6 significant digits or when the absolute difference
            // rounds below 0.0005 Btu/lbm. The second test covers enthalpies near zero, where
            // significant digits are too strict.
            if (Mathematics.RoundSignificantDigits(h, 6) == Mathematics.RoundSignificantDigits(h_btuLBM, 6) || Math.Abs(Math.Round(h - h_btuLBM, 4)) < 0.0005) {
                return dryBulb_F;
            } else {
                solver.AddDataPoint(dryBulb_F, h);
                // This guess is not clamped, so the search range is limited only by what the
                // library accepts.
                dryBulb_F = solver.GetNextGuess(SolverMethod.Blend, h_btuLBM);
            }
        }

        // If we couldn't solve for dry bulb, then return NaN
        return double.NaN;
    }

    #endregion // Explicit Methods
}
