namespace QUANOTO.Platform.Domain.Enum
{
    /// <summary>
    /// Values start at 0 after NotSet, in the order the fields appear.
    /// </summary>
    public enum ReportDictionaryChilledWaterCoil
    {
        NotSet = -1,
        ChilledWaterCoilFlowRate,
        ChilledWaterCoilPressureDropHeatExchanger,
        ChilledWaterCoilPressureDropTotal,
        ChilledWaterCoilEnteringTemperature,
        ChilledWaterCoilLeavingTemperature,
        ChilledWaterCoilFluidConcentration,
        ChilledWaterCoilFluidVelocity,
        MaxOperatingPressureGauge,
        ChilledWaterCoilTotalCapacity,
        ChilledWaterCoilSensibleCapacity,
        ChilledWaterCoilLatentCapacity
    }
}
