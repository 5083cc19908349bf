/*
 * Input bundle for a fan energy index calculation. Every property is nullable and init-only, so
 * values are set once in an object initializer, and any value left unset stays null for the
 * consumer to handle. Suffixes name the units, and the efficiencies are given as fractions.
 */
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain;

internal class FanEnergyIndexCalculatorInput
{
    #region Properties
    internal FanEnergyIndexCalculationStandard? Standard { get; init; }
    internal FanDriveType? FanDrive { get; init; }
    internal int? FanQuantity { get; init; }
    internal FanEnergyIndexAirPressureBasis? AirPressureBasis { get; init; }
    internal double? AirPressure_inwg { get; init; }
    internal double? AirDensity_lbmFT3 { get; init; }
    internal double? AirflowSingleFan_cfm { get; init; }
    internal double? PowerFanShaftActual_bhp { get; init; }
    internal double? EfficiencyMotorActual_fraction { get; init; }
    internal double? EfficiencyTransmissionActual_fraction { get; init; }
    internal double? EfficiencyControllerActual_fraction { get; init; }
    #endregion
}
