namespace QUANOTO.Platform.Domain.Enum
{
    /// <summary>
    /// Values are implicit, with the first at 0 as noted. Members added later, such as circuits 7
    /// and 8, were placed at the end so earlier values stay put.
    /// </summary>
    public enum ReportDictionaryCoolingSectionAirHandler
    {
        /// <summary>
        /// Gross and net pairs share a quantity but are separate fields. Do not merge them.
        /// </summary>
        UnitCapacityTotalGross,//0
        UnitCapacityTotalNet,
        UnitCapacitySensibleGross,
        UnitCapacitySensibleNet,
        UnitLatentCapacity,
        UnitEquivalentTotalCapacityGross,
        UnitEquivalentTotalCapacityNet,
        UnitRelativeHumidityPercent,
        /// <summary>
        /// Circuit capacities 1 to 6 are here, and circuits 7 and 8 come near the end of the list.
        /// Readers that loop over circuits cannot assume the values are contiguous.
        /// </summary>
        Circuit1CapacityTotalGross,
        Circuit2CapacityTotalGross,
        Circuit3CapacityTotalGross,
        Circuit4CapacityTotalGross,
        Circuit5CapacityTotalGross,
        Circuit6CapacityTotalGross,
        SupplyFanQuantity,
        SupplyFanName,
        SupplyFanOperatingBHPSingleFan,
        SupplyFanPosition,
        SupplyFanWheelWidth,
        SupplyFanBandSize,
        SupplyFanOperatingRPM,
        SupplyFanOperatingRPMLow,
        SupplyFanOperatingRPMMed,
        SupplyFanOperatingRPMHigh,
        CoolingCoilFaceArea,
        CoolingCoilRows,
        CoolingCoilFinsPerInch,
        CoolingCoilVelocityAirSide,
        CoolingCoilAirFlowRate,
        EnergyRecoveryCapacityTotal,
        ReturnFanQuantity,
        ReturnFanName,
        ReturnFanOperatingBHPSingleFan,
        ReturnFanOperatingRPM,
        ReturnFanWheelWidth,
        ReturnFanBandSize,
        ReturnFanBladePitch,
        ExhaustFanQuantity,
        ExhaustFanName,
        ExhaustFanOperatingBHPSingleFan,
        ExhaustFanOperatingRPM,
        ExhaustFanWheelWidth,
        ExhaustFanBandSize,
        ExhaustFanBladePitch,
        EnergyRecoveryQuantity,
        EnergyRecoveryModel,
        DigitalCompressorCapacityRatio,
        MixedAirDryBulb,
        MixedAirWetBulb,
        CoolingCoilEnteringDryBulb,
        CoolingCoilEnteringWetBulb,
        CoolingCoilLeavingDryBulb,
        CoolingCoilLeavingWetBulb,
        UnitLeavingAirDryBulb,
        UnitLeavingAirWetBulb,
        /// <summary>
        /// This is the acfm form of CoolingCoilAirFlowRate, kept apart from it.
        /// </summary>
        CoolingCoilAirFlowRate_acfm,
        SupplyFanOperatingVFDFrequency,
        ReturnFanOperatingVFDFrequency,
        ExhaustFanOperatingVFDFrequency,
        SupplyFanStyle,
        ReturnFanStyle,
        ExhaustFanStyle,
        SupplyFanBladeQuantity,
        ReturnFanBladeQuantity,
        ExhaustFanBladeQuantity,
        SupplyFanDiameter,
        ReturnFanDiameter,
        ExhaustFanDiameter,
        SupplyFanFanEnergyIndex,
        ReturnFanFanEnergyIndex,
        ExhaustFanFanEnergyIndex,
        SupplyFanDriveType,
        ReturnFanDriveType,
        ExhaustFanDriveType,
        /// <summary>
        /// Condenser fan indices 1 to 6 are here, and 7 and 8 come at the end.
        /// </summary>
        CondenserFan1FanEnergyIndex,
        CondenserFan2FanEnergyIndex,
        CondenserFan3FanEnergyIndex,
        CondenserFan4FanEnergyIndex,
        CondenserFan5FanEnergyIndex,
        CondenserFan6FanEnergyIndex,
        MixedAirBypassPercent,
        ReturnAirBypassPercent,
        /// <summary>
        /// These were added at the end so the numbering above is unchanged.
        /// </summary>
        Circuit7CapacityTotalGross,
        Circuit8CapacityTotalGross,
        CondenserFan7FanEnergyIndex,
        CondenserFan8FanEnergyIndex
    }
}
