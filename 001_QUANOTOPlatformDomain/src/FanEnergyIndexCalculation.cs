using System;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain
{
  /// <summary>
  /// Holds the inputs and intermediate values for one fan energy index calculation. NaN marks a
  /// value that has not been computed yet.
  /// </summary>
  internal class FanEnergyIndexCalculation
  {
    /// <summary>
    /// IsValid is tracked separately from FanEnergyIndex. A NaN index leaves ToString empty.
    /// </summary>
    internal bool IsValid;
    internal double FanEnergyIndex = double.NaN;

    // UI or business logic can set the standard/calculation method to use, as appropriate.
    internal FanEnergyIndexCalculationStandard? Standard;
    internal FanEnergyIndexMotorEfficiencyCalculation? MotorEfficiencyCalculation;
    internal FanEnergyIndexAirPressureBasis? AirPressureBasis;

    // This drive type must be explicitly set by the calling workflow. No assumptions should be
    // made based on other DB inputs since each brand can implement nuances of these drive types.
    // Incorrect assumptions could result in an invalid FEI.
    internal QUANOTO.Platform.Domain.Enum.FanDriveType FanDriveType;

    // Calculation intermediate values

    internal int FanQuantity = -1;  // Not used for Act127 FEI calculation; used for IBN reporting of custom calcs
    internal double FanElectricalPowerActualArray_kW = double.NaN;
    internal double FanElectricalPowerActualSingle_kW = double.NaN;
    internal double FanElectricalPowerReferenceArray_kW = double.NaN;
    internal double FanElectricalPowerReferenceSingle_kW = double.NaN;

    internal double EfficiencyMotorReference_fraction = double.NaN;
    internal double EfficiencyMotorActual_fraction = double.NaN;
    internal double EfficiencyTransmissionReference_fraction = double.NaN;
    internal double EfficiencyTransmissionActual_fraction = double.NaN;
    internal double EfficiencyVfdActual_fraction = double.NaN; // reference is always 1.0 (WC3.6.1.8.2.b.5)
    internal double MotorLoadRatio = double.NaN;

    // Manual fields not required by Act127 calculation, but required by AIA calculation

    internal double PowerFanShaftActual_bhp = double.NaN;
    internal double PowerFanShaftReference_hp = double.NaN;
    internal double PowerMotorOutputReference_hp = double.NaN;
    internal double PowerMotorOutputDefault_hp = double.NaN;
    internal double PowerMotorNameplate_hp = double.NaN;
    internal double AirDensityFanOperating_lbmFT3 = double.NaN;
    internal double AirflowSingleFan_SCFM = double.NaN;
    internal double StaticPressureFanOperating_inwg = double.NaN;

    /// <summary>
    /// This is a shallow copy. The fields are value types, so changes to the copy do not affect the
    /// original.
    /// </summary>
    internal FanEnergyIndexCalculation CopyOf()
    {
      return (FanEnergyIndexCalculation)this.MemberwiseClone();
    }

    /// <summary>
    /// Returns an empty string until an index has been computed.
    /// </summary>
    public override string ToString()
    {
      if (!double.IsNaN(FanEnergyIndex))
        return $"{Standard}, {FanEnergyIndex:f3}";

      return string.Empty;
    }
  }
}
