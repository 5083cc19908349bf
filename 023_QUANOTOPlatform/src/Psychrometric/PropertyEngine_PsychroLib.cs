/*
 * Computes moist-air properties with PsychroLib in US customary units and caches them in the
 * nullable fields it inherits. UpdateConditions clears the derived caches, stores the altitude,
 * validates the chosen input pair, and then fixes dry bulb and humidity ratio, using library calls
 * or one of two iterative solvers. Every other property is worked out lazily on its first read
 * from dry bulb, humidity ratio and the standard-atmosphere pressure for the altitude, then kept
 * until the next UpdateConditions. A NaN input turns every property except altitude into NaN
 * instead of throwing, and input pairs without a solving path throw NotSupportedException or
 * NotImplementedException.
 */
using System;

namespace QUANOTO.Platform.Psychrometric
{
  internal class PropertyEngine_PsychroLib : PsychrometricProperties
  {
    /// <summary>
    /// Library calculator built in UnitSystem.USC, so temperatures are °F, pressures psia, humidity
    /// ratio lb/lb, enthalpy Btu/lb and density lb/ft³.
    /// </summary>
    internal readonly PsychroLib Properties;

    /// <summary>
    /// Dry bulb is never derived on read: it is set only by UpdateConditions or the copy
    /// constructor, so reading it before either has run throws.
    /// </summary>
    internal override double DryBulb_F
    {
      get
      {
        if (mDryBulb_F is null)
          throw new PsychrometricInvalidInputException("Dry bulb is not set.");
        return (double)mDryBulb_F;
      }
    }

    internal override double WetBulb_F
    {
      get
      {
        // Needs dry bulb, humidity ratio and pressure, so a read before UpdateConditions throws
        // from those getters; once computed, the value is kept until ResetProperties clears it.
        mWetBulb_F ??= Properties.GetTWetBulbFromHumRatio(DryBulb_F, HumidityRatio_lbmLBM, AtmosphericPressure_psia);
        return (double)mWetBulb_F;
      }
    }

    internal override double DewPoint_F
    {
      get
      {
        // Derived from humidity ratio, not from relative humidity, so it stays consistent
        // whichever input pair was given; the DryBulbAndDewPoint case stores the given dew point
        // directly instead.
        mDewPoint_F ??= Properties.GetTDewPointFromHumRatio(DryBulb_F, HumidityRatio_lbmLBM, AtmosphericPressure_psia);
        return (double)mDewPoint_F;
      }
    }

    /// <summary>
    /// Set at the start of each UpdateConditions, including the NaN path, and read by
    /// AtmosphericPressure_psia.
    /// </summary>
    internal override double Altitude_ft
    {
      get
      {
        if (mAltitude_ft is null)
          throw new PsychrometricInvalidInputException("Altitude is not set.");
        return (double)mAltitude_ft;
      }
    }

    /// <summary>
    /// Every supported UpdateConditions case assigns this, and most of the lazy getters read it.
    /// </summary>
    internal override double HumidityRatio_lbmLBM
    {
      get
      {
        if (mHumidityRatio_lbmLBM is null)
          throw new PsychrometricInvalidInputException("Humidity ratio is not set.");
        return (double)mHumidityRatio_lbmLBM;
      }
    }

    internal override double RelativeHumidity_percent
    {
      get
      {
        // The null check is on the fraction, which ResetProperties clears. The percent field is
        // not cleared, but it is rewritten here together with the fraction, so both stay in step,
        // e.g. fraction 0.45 gives 45.
        if (mRelativeHumidity_fraction is null)
        {
          mRelativeHumidity_fraction = Properties.GetRelHumFromHumRatio(DryBulb_F, HumidityRatio_lbmLBM, AtmosphericPressure_psia);
          mRelativeHumidity_percent = mRelativeHumidity_fraction * 100;
        }
        return (double)mRelativeHumidity_percent;
      }
    }

    internal override double Enthalpy_btuLBM
    {
      get
      {
        // Depends only on dry bulb and humidity ratio, not on pressure.
        mEnthalpy_btuLBM ??= Properties.GetMoistAirEnthalpy(DryBulb_F, HumidityRatio_lbmLBM);
        return (double)mEnthalpy_btuLBM;
      }
    }

    internal override double Grains_grainsLBM
    {
      get
      {
        // Grains are the humidity ratio scaled by a unit constant, the inverse of the GRAINStoLBM
        // conversion used in UpdateConditions.
        mGrains_grainsLBM ??= HumidityRatio_lbmLBM * UnitConversionConstants.LBMtoGRAINS;
        return (double)mGrains_grainsLBM;
      }
    }

    internal override double Density_lbmFT3
    {
      get
      {
        mDensity_lbmFT3 ??= Properties.GetMoistAirDensity(DryBulb_F, HumidityRatio_lbmLBM, AtmosphericPressure_psia);
        return (double)mDensity_lbmFT3;
      }
    }

    internal override double SpecificHeat_btuLBMR
    {
      get
      {
        // PsychroLib only has a function for specific humidity. Calculate as appropriate. 
        mSpecificHeat_btuLBMR ??= 0.24
                                 + 0.444 * HumidityRatio_lbmLBM;
        return (double)mSpecificHeat_btuLBMR;
      }
    }

    internal override double AtmosphericPressure_psia
    {
      get
      {
        // Standard-atmosphere pressure for the altitude, about 14.696 psia at 0 ft.
        // ResetProperties clears this, so a new altitude takes effect on the next read.
        mAtmosphericPressure_psia ??= Properties.GetStandardAtmPressure(Altitude_ft);
        return (double)mAtmosphericPressure_psia;
}
    }

    internal override double ViscosityDynamic_lbmFTHOUR
    {
      get
      {
        // Reading this also forces relative humidity and pressure to be computed and cached.
        mViscosityDynamic_lbmFTHOUR ??= CalculateDynamicViscosity(DryBulb_F, RelativeHumidity_percent, AtmosphericPressure_psia);
        return (double)mViscosityDynamic_lbmFTHOUR;
      }
    }

    internal override double ConductivityThermal_btuHOURFTR
    {
      get
      {
        // Uses the same inputs as the viscosity fit, so it also computes relative humidity and
        // pressure if they are not cached yet.
        mConductivityThermal_btuHOURFTR ??= CalculateThermalConductivity(DryBulb_F, RelativeHumidity_percent, AtmosphericPressure_psia);
        return (double)mConductivityThermal_btuHOURFTR;
      }
    }

    internal PropertyEngine_PsychroLib()
    {
      // Each engine gets its own library instance in US customary units.
      Properties = new PsychroLib(UnitSystem.USC);
    }

    /// <summary>
    /// Copies every cached field, derived ones included, so the copy returns the same values
    /// without recomputing; this() supplies a new library instance.
    /// </summary>
    internal PropertyEngine_PsychroLib(PropertyEngine_PsychroLib properties) : this()
    {
      mAltitude_ft = properties.mAltitude_ft;
      mAtmosphericPressure_psia = properties.mAtmosphericPressure_psia;
      mConductivityThermal_btuHOURFTR = properties.mConductivityThermal_btuHOURFTR;
      mDensity_lbmFT3 = properties.mDensity_lbmFT3;
      mDewPoint_F = properties.mDewPoint_F;
      mDryBulb_F = properties.mDryBulb_F;
      mEnthalpy_btuLBM = properties.mEnthalpy_btuLBM;
      mGrains_grainsLBM = properties.mGrains_grainsLBM;
      mHumidityRatio_lbmLBM = properties.mHumidityRatio_lbmLBM;
      mRelativeHumidity_fraction = properties.mRelativeHumidity_fraction;
      mRelativeHumidity_percent = properties.mRelativeHumidity_percent;
      mSpecificHeat_btuLBMR = properties.mSpecificHeat_btuLBMR;
      mViscosityDynamic_lbmFTHOUR = properties.mViscosityDynamic_lbmFTHOUR;
      mWetBulb_F = properties.mWetBulb_F;
    }

    internal override void UpdateConditions(PsychrometricInputs selectedInputs, double input1, double input2, double altitude_ft)
    {
      // Derived values from the previous state must go first, otherwise lazy getters would return
      // stale numbers for the new inputs.
      ResetProperties();
      // Altitude must be stored before the switch, because several cases read
      // AtmosphericPressure_psia, which derives lazily from it.
      mAltitude_ft = altitude_ft;

      // NaN in either input gives an all-NaN state so that reads return NaN instead of throwing or
      // calling the library with NaN.
      if (double.IsNaN(input1) || double.IsNaN(input2))
      {
        SetPropertiesNaN();
        return;
      }

      // Check for impossible inputs.
      CheckPsychrometricInputs(selectedInputs, input1, input2);

      switch (selectedInputs)
      {
        case PsychrometricInputs.DryBulbAndDewPoint:
          mDryBulb_F = input1;
          mDewPoint_F = input2;
          // The dew point is stored as given and the humidity ratio is solved from it at the
          // altitude's pressure, which this getter computes lazily here.
          mHumidityRatio_lbmLBM = Properties.GetHumRatioFromTDewPoint(DewPoint_F, AtmosphericPressure_psia);

          break;
        case PsychrometricInputs.DryBulbAndEnthalpy:
          mDryBulb_F = input1;
          mEnthalpy_btuLBM = input2;
          // The enthalpy and dry bulb relation in PsychroLib takes no pressure, so altitude does
          // not affect this case.
          mHumidityRatio_lbmLBM = Properties.GetHumRatioFromEnthalpyAndTDryBulb(Enthalpy_btuLBM, DryBulb_F);

          break;
        case PsychrometricInputs.DryBulbAndGrains:
          mDryBulb_F = input1;
          mGrains_grainsLBM = input2;
          // Grains are converted straight to a humidity ratio; no library call is needed.
          mHumidityRatio_lbmLBM = Grains_grainsLBM * UnitConversionConstants.GRAINStoLBM;

          break;
        case PsychrometricInputs.DryBulbAndHumidityRatio:
          mDryBulb_F = input1;
          mHumidityRatio_lbmLBM = input2;

          break;
        case PsychrometricInputs.DryBulbAndRelativeHumidity:
          mDryBulb_F = input1;
          // The input is in percent, e.g. 50 becomes a fraction of 0.5. Both fields are stored so
          // the getter does not recompute them.
          mRelativeHumidity_fraction = input2 / 100;
          mRelativeHumidity_percent = input2;
          mHumidityRatio_lbmLBM = Properties.GetHumRatioFromRelHum(DryBulb_F, (double)mRelativeHumidity_fraction, AtmosphericPressure_psia);

          break;
        case PsychrometricInputs.DryBulbAndWetBulb:
          mDryBulb_F = input1;
          mWetBulb_F = input2;
          // The wet bulb was checked against the dry bulb in CheckPsychrometricInputs before this
          // solve.
          mHumidityRatio_lbmLBM = Properties.GetHumRatioFromTWetBulb(DryBulb_F, WetBulb_F, AtmosphericPressure_psia);

          break;
        case PsychrometricInputs.EnthalpyAndHumidityRatio:
          mEnthalpy_btuLBM = input1;
          mHumidityRatio_lbmLBM = input2;
          // Here dry bulb is the unknown, solved in closed form from enthalpy and humidity ratio.
          mDryBulb_F = Properties.GetTDryBulbFromEnthalpyAndHumRatio(Enthalpy_btuLBM, HumidityRatio_lbmLBM);

          break;
        case PsychrometricInputs.EnthalpyAndRelativeHumidity:
          mEnthalpy_btuLBM = input1;
          mRelativeHumidity_fraction = input2 / 100;
          mRelativeHumidity_percent = input2;
          // No direct library call exists for this pair, so the dry bulb is found iteratively and
          // may come back NaN if the solver does not converge; the humidity ratio is then taken
          // from relative humidity at that dry bulb.
          mDryBulb_F = CalculateDryBulbFromEnthalpyAndRelativeHumidity(Enthalpy_btuLBM, (double)mRelativeHumidity_fraction, AtmosphericPressure_psia);
          mHumidityRatio_lbmLBM = Properties.GetHumRatioFromRelHum(DryBulb_F, (double)mRelativeHumidity_fraction, AtmosphericPressure_psia);

          break;
        case PsychrometricInputs.GrainsAndDensity:
          mGrains_grainsLBM = input1;
          mDensity_lbmFT3 = input2;
          mHumidityRatio_lbmLBM = Grains_grainsLBM * UnitConversionConstants.GRAINStoLBM;
          // Density is stored as given and the dry bulb is found by the iterative solver, which
          // throws if the density cannot be reached.
          mDryBulb_F = CalculateDryBulbFromGrainsAndDensity(HumidityRatio_lbmLBM, Density_lbmFT3, AtmosphericPressure_psia);

          break;
        case PsychrometricInputs.GrainsAndEnthalpy:
          mGrains_grainsLBM = input1;
          mEnthalpy_btuLBM = input2;
          mHumidityRatio_lbmLBM = Grains_grainsLBM * UnitConversionConstants.GRAINStoLBM;
          // Same closed form as EnthalpyAndHumidityRatio once grains are converted to a humidity
          // ratio.
          mDryBulb_F = Properties.GetTDryBulbFromEnthalpyAndHumRatio(Enthalpy_btuLBM, HumidityRatio_lbmLBM);

          break;
        default:
          // The listed pairs are known combinations that this engine rejects with
          // NotSupportedException; any other enum value means no case exists at all.
          if (selectedInputs == PsychrometricInputs.DryBulbAndDensity ||
              selectedInputs == PsychrometricInputs.GrainsAndRelativeHumidity ||
              selectedInputs == PsychrometricInputs.GrainsAndWetBulb ||
              selectedInputs == PsychrometricInputs.WetBulbAndRelativeHumidity ||
              selectedInputs == PsychrometricInputs.DewPointAndRelativeHumidity ||
              selectedInputs == PsychrometricInputs.EnthalpyAndWetBulb ||
              selectedInputs == PsychrometricInputs.DewPointAndWetBulb ||
              selectedInputs == PsychrometricInputs.DewPointAndEnthalpy
              )
          {
            throw new NotSupportedException($"This combination of inputs is not supported by this psychrometric engine.");
          }
          else
          {
            throw new NotImplementedException($"Did not find a method for solving the selected inputs.");
          }
      }
    }

    /// <summary>
    /// Checks only ranges: negative grains, humidity ratio or relative humidity, and a wet bulb
    /// above the dry bulb. Pairs with no case here pass unchecked, and some checked pairs, such as
    /// GrainsAndWetBulb, are then rejected by UpdateConditions as unsupported.
    /// </summary>
    internal static void CheckPsychrometricInputs(PsychrometricInputs selectedInputs, double input1, double input2)
    {
      switch (selectedInputs)
      {
        case PsychrometricInputs.DryBulbAndGrains:
          if (input2 < 0)
            throw new PsychrometricInvalidInputException($"Grains input value of {input2:f4} is below the minimum of zero.");
          break;
        case PsychrometricInputs.DryBulbAndWetBulb:
          // Both temperatures are rounded to 3 decimals first, so equal values pass (saturation),
          // and so does a wet bulb higher by less than 0.0005, e.g. 70.0004 against 70.0.
          if (Math.Round(input2, 3) > Math.Round(input1, 3))
            throw new PsychrometricInvalidInputException($"The wet bulb ({input2:f3} °F) must be less than the dry bulb ({input1:f3} °F) ");
          break;
        case PsychrometricInputs.DryBulbAndRelativeHumidity:
          if (input2 < 0)
            throw new PsychrometricInvalidInputException($"Relative humidity input value of {input2:f1} is below the minimum of zero.");
          break;
        case PsychrometricInputs.DryBulbAndHumidityRatio:
          if (input2 < 0)
            throw new PsychrometricInvalidInputException($"Humidity ratio input value of {input2:f4} is below the minimum of zero.");
          break;
        case PsychrometricInputs.GrainsAndDensity:
          if (input1 < 0)
            throw new PsychrometricInvalidInputException($"Grains input value of {input1:f4} is below the minimum of zero.");
          break;
        case PsychrometricInputs.GrainsAndRelativeHumidity:
          if (input1 < 0)
            throw new PsychrometricInvalidInputException($"Grains input value of {input1:f4} is below the minimum of zero.");
          break;
        case PsychrometricInputs.GrainsAndWetBulb:
          if (input1 < 0)
            throw new PsychrometricInvalidInputException($"Grains input value of {input1:f4} is below the minimum of zero.");
          break;
        case PsychrometricInputs.GrainsAndEnthalpy:
          if (input1 < 0)
            throw new PsychrometricInvalidInputException($"Grains input value of {input1:f4} is below the minimum of zero.");
          break;
        case PsychrometricInputs.WetBulbAndRelativeHumidity:
          if (input2 < 0)
            throw new PsychrometricInvalidInputException($"Relative humidity input value of {input2:f1} is below the minimum of zero.");
          break;
        case PsychrometricInputs.EnthalpyAndRelativeHumidity:
          if (input2 < 0)
            throw new PsychrometricInvalidInputException($"Relative humidity input value of {input2:f1} is below the minimum of zero.");
          break;
        case PsychrometricInputs.DewPointAndRelativeHumidity:
          if (input2 < 0)
            throw new PsychrometricInvalidInputException($"Relative humidity input value of {input2:f1} is below the minimum of zero.");
          break;
      }
    }

    /// <summary>
    /// Clears only the cached derived values. Dry bulb, humidity ratio, relative humidity percent
    /// and altitude are left alone because UpdateConditions rewrites them, and the relative
    /// humidity getter keys off the fraction.
    /// </summary>
    private void ResetProperties()
    {
      mAtmosphericPressure_psia = null;
      mDensity_lbmFT3 = null;
      mDewPoint_F = null;
      mViscosityDynamic_lbmFTHOUR = null;
      mEnthalpy_btuLBM = null;
      mGrains_grainsLBM = null;
      mRelativeHumidity_fraction = null;
      mSpecificHeat_btuLBMR = null;
      mConductivityThermal_btuHOURFTR = null;
      mWetBulb_F = null;
    }

    /// <summary>
    /// Every value except altitude becomes NaN, so all getters return NaN instead of throwing on
    /// null.
    /// </summary>
    private void SetPropertiesNaN()
    {
      mAtmosphericPressure_psia = double.NaN;
      mDensity_lbmFT3 = double.NaN;
      mDewPoint_F = double.NaN;
      mDryBulb_F = double.NaN;
      mViscosityDynamic_lbmFTHOUR = double.NaN;
      mEnthalpy_btuLBM = double.NaN;
      mGrains_grainsLBM = double.NaN;
      mHumidityRatio_lbmLBM = double.NaN;
      mRelativeHumidity_fraction = double.NaN;
      mRelativeHumidity_percent = double.NaN;
      mSpecificHeat_btuLBMR = double.NaN;
      mConductivityThermal_btuHOURFTR = double.NaN;
      mWetBulb_F = double.NaN;
    }

    /// <summary>
    /// Solves for the dry bulb that gives a target density at a fixed humidity ratio and pressure.
    /// It bounds the search at the dew point, seeds the solver with that point, and then refines a
    /// guess by linear interpolation for up to 1000 iterations.
    /// </summary>
    private double CalculateDryBulbFromGrainsAndDensity(double humidityRatio_lbmLBM, double density_lbmFT3, double pressure_psia)
    {
      SolverManager manager = new SolverManager(4); // Will never be more than 4 points. 

      // Get the minimum density for the given humidity ratio. The psychrometric engine's range for dew point is -50 to 212 °F.
      // The minimum density is therefore the density at -50 °F.
      // This will be adjusted for the altitude of the unit, if there is one.
      var dewpointMinTemp_F = -50;
      
      // Subtract epsilon from the calculated dewpoint - for small humidity ratios it can calculate a value slightly lower than -50, which will result in an exception.
      double dewPoint_F = Properties.GetTDewPointFromHumRatio(50, humidityRatio_lbmLBM, pressure_psia) + 0.001;
      // The floor keeps the lower bound inside the range of the dew point the library accepts.
      dewPoint_F = Math.Max(dewPoint_F, dewpointMinTemp_F); // Enforce minimum

      // Density falls as dry bulb rises at fixed humidity ratio, so the density at the dew point
      // is the largest this humidity ratio can reach, and any target above it cannot be solved.
      double minDensity_lbmFT3 = Properties.GetMoistAirDensity(dewPoint_F, humidityRatio_lbmLBM, pressure_psia);
      if (density_lbmFT3 > minDensity_lbmFT3)
        throw new InputOutOfRangeException("Target density is lower than the minimum for the given humidity ratio.");

      // Seeding with the bound gives the interpolation a second point once the first guess is
      // added.
      manager.AddDataPoint(dewPoint_F, minDensity_lbmFT3);

      // Start with a guess in the middle.
      double db = 68.8702;
      // The first guess must lie above the dew point, so very humid inputs start 10 °F above it.
      if (db < dewPoint_F)
        db = dewPoint_F + 10;

      for (var i = 0; i < 1000; i++)
      {
        var testDensity = Properties.GetMoistAirDensity(db, humidityRatio_lbmLBM, pressure_psia);
        // Convergence means both densities agree once rounded to six significant digits.
        if (Mathematics.RoundSignificantDigits(testDensity, 6) == Mathematics.RoundSignificantDigits(density_lbmFT3, 6))
          return db;
        manager.AddDataPoint(db, testDensity);
        db = manager.GetNextGuess(SolverMethod.LinearInterpolation, density_lbmFT3);
        // Interpolation can overshoot below the bound; clamping keeps each density evaluation at
        // or above the dew point.
        if (db < dewPoint_F)
          db = dewPoint_F; // Prevent trying to solve density below the dewpoint
      }

      // Reached only after 1000 guesses without a six-digit match.
      throw new PsychrometricException($"Unable to solve for dry bulb. ({humidityRatio_lbmLBM} lbm/lbm, {density_lbmFT3} lbm/ft³, {pressure_psia} psia)");
    }

    /// <summary>
    /// Fitted cubic polynomial in dry bulb (°F), relative humidity as a fraction, and pressure
    /// (psia), with cross terms. The caller passes percent, which is divided by 100 here.
    /// </summary>
    private static double CalculateDynamicViscosity(double db_F, double rh_percent, double pressure_psia)
    {
      var db_x = db_F;
      var rh_x = rh_percent / 100.0;
      double db_x2 = db_x * db_x, db_x3 = db_x2 * db_x;
      double rh_x2 = rh_x * rh_x, rh_x3 = rh_x2 * rh_x;
      double p_x2 = pressure_psia * pressure_psia, p_x3 = p_x2 * pressure_psia;
      var c = 0.0400402783 + 7.97097505E-05 * db_x - 2.02632866E-07 * db_x2 - 8.38256628E-10 * db_x3 - 0.000129384344 * rh_x - 0.00174926606 * rh_x2 - 0.000114026466 * rh_x3 + 2.29099783E-05 * pressure_psia - 1.68307708E-05 * p_x2 + 8.54135647E-07 * p_x3 - 9.64457735E-07 * db_x * rh_x + 9.91915528E-06 * db_x * rh_x2 - 2.81046741E-06 * db_x * pressure_psia + 1.14321029E-07 * db_x * p_x2 - 2.66962397E-08 * db_x2 * rh_x - 1.78577107E-07 * db_x2 * rh_x2 + 5.79179456E-08 * db_x2 * pressure_psia - 2.31670684E-09 * db_x2 * p_x2 + 1.03810875E-06 * rh_x * pressure_psia + 6.27191855E-07 * rh_x * p_x2 + 0.000404003385 * rh_x2 * pressure_psia - 1.67057186E-05 * rh_x2 * p_x2;
      return c;
    }

    /// <summary>
    /// Fitted quadratic in dry bulb, relative humidity fraction and pressure, with pairwise cross
    /// terms; like the viscosity fit, it takes relative humidity in percent.
    /// </summary>
    private static double CalculateThermalConductivity(double db_F, double rh_percent, double pressure_psia)
    {
      var db_x = db_F;
      var rh_x = rh_percent / 100.0;
      var db_x2 = db_x * db_x;
      var rh_x2 = rh_x * rh_x;
      var p_x2 = pressure_psia * pressure_psia;
      return (0.0128509104 + 2.40582007E-05 * db_x + 7.03613687E-09 * db_x2 + 0.000110336144 * rh_x - 0.00012064308 * rh_x2 + 1.3299876E-06 * pressure_psia - 1.66744257E-07 * p_x2 + 1.55945623E-06 * db_x * rh_x - 3.68412765E-08 * db_x * pressure_psia + 1.6070317E-06 * rh_x * pressure_psia);
    }

    private double CalculateDryBulbFromEnthalpyAndRelativeHumidity(double h_btuLBM, double rh_fraction, double pressure_psia)
    {
      // Rounding the input to 6 signficiant digits prevents nearly identical inputs from calculating different
      // temperatures. This might happen if the enthalpy calculated is slightly higher or 
      // lower than the actual enthalpy at a given dry bulb. 
      h_btuLBM = double.Parse(Mathematics.RoundSignificantDigits(h_btuLBM, 6));

      // Set up the initial conditions and values.
      SolverManager manager = new(4); // Will never be more than 4 (x, y) points.

      // The first solver point is the enthalpy at 60 °F and the given relative humidity; 80 °F
      // then becomes the first guess, so interpolation starts from two points.
      double dryBulb_F = 60;
      double humRatio = Properties.GetHumRatioFromRelHum(dryBulb_F, rh_fraction, pressure_psia);
      double enthalpy_btuLBM = Properties.GetMoistAirEnthalpy(dryBulb_F, humRatio);

      manager.AddDataPoint(dryBulb_F, enthalpy_btuLBM);

      // Start with a guess near one extreme of the simulation conditions.
      dryBulb_F = 80.0;

      // Iterate up to a maximum number of times.
      for (var iteration = 0; iteration < 1000; iteration++)
      {
        // Calculate some properties and add the dry bulb, enthalpy pair to the solver.
        humRatio = Properties.GetHumRatioFromRelHum(dryBulb_F, rh_fraction, pressure_psia);
        // Enthalpy rises with dry bulb at fixed relative humidity, which lets the interpolation
        // between points move toward the target.
        enthalpy_btuLBM = Properties.GetMoistAirEnthalpy(dryBulb_F, humRatio);

        // If the enthalpy result is close enough, return.
        if (Mathematics.RoundSignificantDigits(enthalpy_btuLBM, 6) == Mathematics.RoundSignificantDigits(h_btuLBM, 6))
          return dryBulb_F;
        // Second acceptance test on the absolute difference, e.g. 28.12349 against 28.1238 differs
        // by -0.00031, which rounds to -0.0003 and is accepted.
        if (Math.Abs(Math.Round(enthalpy_btuLBM - h_btuLBM, 4)) < 0.0005)
          return dryBulb_F;

        // Add the point to the solver to get the next guess.
        manager.AddDataPoint(dryBulb_F, enthalpy_btuLBM);
        // The solver returns the dry bulb interpolated from its stored points for the target
        // enthalpy.
        dryBulb_F = manager.GetNextGuess(SolverMethod.LinearInterpolation, h_btuLBM);
      }
      // Unlike the density solver, non-convergence returns NaN instead of throwing, and
      // UpdateConditions stores it as the dry bulb.
      return double.NaN;
    }
  }
}
