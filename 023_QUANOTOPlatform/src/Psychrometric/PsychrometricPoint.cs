/*
 * Public face of one air state: holds a PropertyEngine_PsychroLib and the input pair, two values
 * and altitude it was last given. Constructors and UpdateConditions record the inputs and forward
 * them to the engine, which computes dry bulb and humidity ratio at once and the rest lazily. Each
 * getter reads the engine's cached US value, and SI and other variants convert that value on every
 * read without caching it. Unsupported or invalid inputs make the constructor throw.
 */
namespace QUANOTO.Platform.Psychrometric
{
  /// <summary>
  /// Represents a psychrometric point.
  /// </summary>
  internal class PsychrometricPoint
  {
    /// <summary>
    /// Owned by this point alone; each constructor creates a new engine, so points never share
    /// cached values.
    /// </summary>
    private readonly PropertyEngine_PsychroLib Properties;
    internal const double DensityStandardAir_lbmFT3 = 0.075;    // Standard air density of 0.075 lbs/ft3.
    internal const double AtmosphericPressureAtSeaLevel_psia = 14.696;    // Atmospheric pressure at sea level.

    /// <summary>
    /// The Fahrenheit and Celsius limits describe the same range: -148 °F is -100 °C and 392 °F is
    /// 200 °C.
    /// </summary>
    internal const double MinimumDryBulb_F = -148;
    internal const double MaximumDryBulb_F = 392;

    internal const double MinimumDryBulb_C = -100;
    internal const double MaximumDryBulb_C = 200;


    /// <summary>
    /// The last inputs, kept so the copy constructor can replay them into a new engine.
    /// </summary>
    PsychrometricInputs Inputs;
    double Input1;
    double Input2;
    double InputAltitude;

    internal double DryBulb_F
    {
      get
      {
        // Throws the engine's invalid-input exception if no dry bulb has been set.
        return Properties.DryBulb_F;
      }
    }
    internal double DryBulb_C
    {
      get
      {
        // Converted on each read; the conversions themselves are not cached.
        return UnitConversions.Convert_FtoC(Properties.DryBulb_F);
      }
    }
    internal double DryBulb_K
    {
      get
      {
        return UnitConversions.Convert_FtoK(Properties.DryBulb_F);
      }
    }
    internal double DryBulb_R
    {
      get
      {
        return UnitConversions.Convert_FtoR(Properties.DryBulb_F);
      }
    }
    internal double WetBulb_F
    {
      get
      {
        // The first read triggers the library's wet bulb solve, and later reads use the engine's
        // cache.
        return Properties.WetBulb_F;
      }
    }
    internal double WetBulb_C
    {
      get
      {
        return UnitConversions.Convert_FtoC(Properties.WetBulb_F);
      }
    }
    internal double WetBulb_K
    {
      get
      {
        return UnitConversions.Convert_FtoK(Properties.WetBulb_F);
      }
    }
    internal double WetBulb_R
    {
      get
      {
        return UnitConversions.Convert_FtoR(Properties.WetBulb_F);
      }
    }

    internal double DewPoint_F
    {
      get
      {
        return Properties.DewPoint_F;
      }
    }
    internal double DewPoint_C
    {
      get
      {
        return UnitConversions.Convert_FtoC(Properties.DewPoint_F);
      }
    }
    internal double DewPoint_K
    {
      get
      {
        return UnitConversions.Convert_FtoK(Properties.DewPoint_F);
      }
    }
    internal double DewPoint_R
    {
      get
      {
        return UnitConversions.Convert_FtoR(Properties.DewPoint_F);
      }
    }

    internal double Grains_grainsLBM
    {
      get
      {
        return Properties.Grains_grainsLBM;
      }
    }

    internal double Altitude_ft
    {
      get
      {
        // The altitude exactly as given, in feet, even when the other properties are NaN.
        return Properties.Altitude_ft;
      }
    }
    internal double Altitude_m
    {
      get
      {
        return UnitConversions.Convert_FTtoM(Properties.Altitude_ft);
      }
    }

    internal double HumidityRatio_lbmLBM
    {
      get
      {
        // Set directly or derived during UpdateConditions; most other engine properties are
        // computed from it.
        return Properties.HumidityRatio_lbmLBM;
      }
    }
    internal double RelativeHumidity_percent
    {
      get
      {
        return Properties.RelativeHumidity_percent;
      }
    }

    internal double Enthalpy_btuLBM
    {
      get
      {
        return Properties.Enthalpy_btuLBM;
      }
    }
    internal double Enthalpy_jKG
    {
      get
      {
        return UnitConversions.Convert_BTULBMtoJKG(Properties.Enthalpy_btuLBM);
      }
    }

    internal double Density_lbmFT3
    {
      get
      {
        return Properties.Density_lbmFT3;
      }
    }
    internal double Density_kgM3
    {
      get
      {
        return UnitConversions.Convert_LBMFT3toKGM3(Properties.Density_lbmFT3);
      }
    }

    internal double SpecificHeat_btuLBMR
    {
      get
      {
        return Properties.SpecificHeat_btuLBMR;
      }
    }
    internal double SpecificHeat_jKGK
    {
      get
      {
        return UnitConversions.Convert_BTULBMRtoJKGK(Properties.SpecificHeat_btuLBMR);
      }
    }

    internal double AtmosphericPressure_psia
    {
      get
      {
        // Standard-atmosphere pressure derived lazily from the altitude.
        return Properties.AtmosphericPressure_psia;
      }
    }
    internal double AtmosphericPressure_Pa
    {
      get
      {
        return UnitConversions.Convert_PSItoPA(Properties.AtmosphericPressure_psia);
      }
    }
    internal double AtmosphericPressure_kPa
    {
      get
      {
        return UnitConversions.Convert_PSItoKPA(Properties.AtmosphericPressure_psia);
      }
    }
    internal double AtmosphericPressure_MPa
    {
      get
      {
        return UnitConversions.Convert_PSItoMPA(Properties.AtmosphericPressure_psia);
      }
    }

    internal double ViscosityDynamic_lbmFTHOUR
    {
      get
      {
        // Reading this also makes the engine cache relative humidity and pressure.
        return Properties.ViscosityDynamic_lbmFTHOUR;
      }
    }
    internal double ViscosityDynamic_Pas
    {
      get
      {
        return UnitConversions.Convert_LBMFTHOURtoPAS(Properties.ViscosityDynamic_lbmFTHOUR);
      }
    }

    internal double ConductivityThermal_btuHOURFTR
    {
      get
      {
        return Properties.ConductivityThermal_btuHOURFTR;
      }
    }
    internal double ConductivityThermal_wMK
    {
      get
      {
        return UnitConversions.Convert_BTUHOURFTRtoWMK(Properties.ConductivityThermal_btuHOURFTR);
      }
    }

    /// <summary>
    /// Ratio of pressure at current altitude to pressure at sea level (≈1.0 at sea level) , used for adjusting coil capacities and BHP.
    /// </summary>
    internal double AltitudeAdjustmentRatio { get { return AtmosphericPressure_psia / AtmosphericPressureAtSeaLevel_psia; } }

    /// <summary>
    /// Creates a copy of a psychrometric point.
    /// </summary>
    /// <param name="other">Point to copy.</param>
    internal PsychrometricPoint(PsychrometricPoint other)
    {
      // The copy builds a new engine and recomputes from the stored inputs rather than copying the
      // other engine's caches, so iterative solves run again.
      Properties = new PropertyEngine_PsychroLib();

      UpdateConditions(other.Inputs, other.Input1, other.Input2, other.InputAltitude);
    }

    /// <summary>
    /// Creates a new psychrometric point with the given inputs.
    /// </summary>
    internal PsychrometricPoint(PsychrometricInputs inputs, double input1, double input2, double altitude_ft = 0)
    {
      Properties = new PropertyEngine_PsychroLib();
      // The altitude defaults to 0 ft, which gives sea-level standard pressure.
      UpdateConditions(inputs, input1, input2, altitude_ft);
    }

    #region Methods
    /// <summary>
    /// Updates the conditions of the psychrometric point with the given inputs.
    /// </summary>
    internal virtual void UpdateConditions(PsychrometricInputs inputs, double input1, double input2, double altitude_ft)
    {
      // The inputs are stored before the engine runs, so a later copy replays exactly this
      // request.
      Inputs = inputs;
      Input1 = input1;
      Input2 = input2;
      InputAltitude = altitude_ft;
      // Exceptions from validation or unsupported pairs come from this call.
      Properties.UpdateConditions(inputs, input1, input2, altitude_ft);
    }
    #endregion

    #region Overrides
    
    public override string ToString()
    {
      // Reading the wet bulb here forces its lazy calculation, and a NaN point prints NaN for both
      // values.
      return $"Dry Bulb: {DryBulb_F:f2} °F, Wet Bulb {WetBulb_F:f2} °F";
    }
    #endregion
  }
}
