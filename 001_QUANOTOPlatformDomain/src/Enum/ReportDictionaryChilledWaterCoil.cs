/*
 * Keys for chilled water coil report fields. The eleven primary members count from 0 to 10 after
 * NotSet at -1, and the later names are aliases sharing their values. For example, EntTemp and
 * Entering_Fluid_Temperature are both 3, like ChilledWaterCoilEnteringTemperature. ToString on
 * such a value may return any of its names. PressureDrop and Pressure_Drop resolve to the total
 * drop (2), not the heat-exchanger drop (1).
 */
namespace QUANOTO.Platform.Domain.Enum
{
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
        // The names the reports read for values the engine writes under another member.
        EntTemp = ChilledWaterCoilEnteringTemperature,
        Entering_Fluid_Temperature = ChilledWaterCoilEnteringTemperature,
        FluidFlowRate = ChilledWaterCoilFlowRate,
        Fluid_Flow_Rate = ChilledWaterCoilFlowRate,
        Fluid_Velocity = ChilledWaterCoilFluidVelocity,
        GlycolPercent = ChilledWaterCoilFluidConcentration,
        Glycol_Percentage = ChilledWaterCoilFluidConcentration,
        Leaving_Fluid_Temperature = ChilledWaterCoilLeavingTemperature,
        LvgTemp = ChilledWaterCoilLeavingTemperature,
        MaxOpPressure = MaxOperatingPressureGauge,
        MaximumPressure = MaxOperatingPressureGauge,
        PressureDrop = ChilledWaterCoilPressureDropTotal,
        Pressure_Drop = ChilledWaterCoilPressureDropTotal,
        Velocity = ChilledWaterCoilFluidVelocity,
    }
}
