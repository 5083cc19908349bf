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
        ChilledWaterCoilLatentCapacity,
        EntTemp,
        Entering_Fluid_Temperature,
        FluidFlowRate,
        Fluid_Flow_Rate,
        Fluid_Velocity,
        GlycolPercent,
        Glycol_Percentage,
        Leaving_Fluid_Temperature,
        LvgTemp,
        MaxOpPressure,
        MaximumPressure,
        PressureDrop,
        Pressure_Drop,
        Velocity,
    }
}
