/*
 * Holds energy recovery results for two air streams. It keeps capacities for normal and defrost
 * operation, the effectiveness values, the recovery ratios, EATR, OACF and purge angle. It also
 * keeps net supply and exhaust airflows in standard and actual units, each stream's entering,
 * leaving and defrost-leaving air, both air-side pressure drops, the device types and two text
 * notes.
 */
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain;

internal class EnergyRecoveryOutput
{
    internal string Model;
    internal string SoftwareVersion;
    internal double CapacityTotal_btuHOUR;
    internal double CapacitySensible_btuHOUR;
    internal double CapacityLatent_btuHOUR;
    internal double CapacityTotalDefrost_btuHOUR;
    internal double CapacitySensibleDefrost_btuHOUR;
    internal double CapacityLatentDefrost_btuHOUR;
    internal int Quantity;
    /// <summary>
    /// These two ratios start as NaN rather than 0, so an unset ratio cannot pass for a real zero.
    /// Any comparison with NaN is false, so test them with double.IsNaN.
    /// </summary>
    internal double EnthalpyRecoveryRatio = double.NaN;
    internal double SensibleEnergyRecoveryRatio = double.NaN;
    internal double EffectivenessTotal;
    internal double EffectivenessSensible;
    internal double EffectivenessLatent;
    internal double EATR;
    internal double OACF;
    internal double PurgeAngle_degree;
    internal double RatedAirflow_cfm;
    internal double NetSupplyAirflow_SCFM;
    internal double NetSupplyAirflow_ACFM;
    internal double NetExhaustAirflow_SCFM;
    internal double NetExhaustAirflow_ACFM;
    internal AirStreamOutput AirStream1Entering;
    internal AirStreamOutput AirStream1Leaving;
    internal AirStreamOutput AirStream1LeavingDefrost;
    internal AirStreamOutput AirStream2Entering;
    internal AirStreamOutput AirStream2Leaving;
    internal AirStreamOutput AirStream2LeavingDefrost;
    internal double PressureDropAirSide1;
    internal double PressureDropAirSide2;
    internal EnergyRecoveryType HeatTransferType;
    internal EnergyRecoveryVentilatorType ExchangerType;
    internal string CertificationNote_AHRI1060;
    internal string DesignConsiderationText;
}
