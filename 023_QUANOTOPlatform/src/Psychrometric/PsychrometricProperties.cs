/*
 * Base contract for a psychrometric engine: subclasses hold each property in a nullable field and
 * expose it as a non-null double in US customary units. A null field means the value has not been
 * set or computed yet, which lets a subclass compute it on first read and cache it.
 * UpdateConditions takes the input pair selector, two input values and an altitude in feet, and
 * defines the state that every getter reflects.
 */
namespace QUANOTO.Platform.Psychrometric
{
  internal abstract class PsychrometricProperties
  {
    /// <summary>
    /// Protected so subclasses can set, clear and copy these caches directly.
    /// </summary>
    protected double? mDryBulb_F;
    protected double? mWetBulb_F;
    protected double? mDewPoint_F;
    protected double? mGrains_grainsLBM;
    protected double? mAltitude_ft;
    protected double? mHumidityRatio_lbmLBM;
    /// <summary>
    /// Relative humidity is kept both as a percent and as a fraction; the subclass keeps them in
    /// step (percent = fraction × 100).
    /// </summary>
    protected double? mRelativeHumidity_percent;
    protected double? mRelativeHumidity_fraction;
    protected double? mEnthalpy_btuLBM;
    protected double? mDensity_lbmFT3;
    protected double? mSpecificHeat_btuLBMR;
    protected double? mAtmosphericPressure_psia;
    protected double? mViscosityDynamic_lbmFTHOUR;
    protected double? mConductivityThermal_btuHOURFTR;

    internal abstract double DryBulb_F { get; }
    internal abstract double WetBulb_F { get; }
    internal abstract double DewPoint_F { get; }
    internal abstract double Grains_grainsLBM { get; }
    internal abstract double Altitude_ft { get; }
    internal abstract double HumidityRatio_lbmLBM { get; }
    internal abstract double RelativeHumidity_percent { get; }
    internal abstract double Enthalpy_btuLBM { get; }
    internal abstract double Density_lbmFT3 { get; }
    internal abstract double SpecificHeat_btuLBMR { get; }
    internal abstract double AtmosphericPressure_psia { get; }
    internal abstract double ViscosityDynamic_lbmFTHOUR { get; }
    internal abstract double ConductivityThermal_btuHOURFTR { get; }

    /// <summary>
    /// input1 and input2 are read in the order the selector's name gives, e.g. DryBulbAndWetBulb
    /// takes dry bulb first.
    /// </summary>
    internal abstract void UpdateConditions(PsychrometricInputs selectedInputs, double input1, double input2, double altitude_ft);
  }
}
