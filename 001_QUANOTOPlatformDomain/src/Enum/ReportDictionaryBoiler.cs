/*
 * Keys for boiler report fields: header, boiler, fluid piping and connection values come first,
 * followed by members with a Boiler prefix. None is an alias, so each name is a distinct value.
 * For example, TotalCapacity is 8 and BoilerTotalCapacity is 38. NotSet is -1, which makes
 * System1MOP (0) the default. All values are implicit, so inserting a member shifts every member
 * after it; BoilerWaterConnectionSize is currently 40.
 */
namespace QUANOTO.Platform.Domain.Enum
{
    public enum ReportDictionaryBoiler
    {
        NotSet = -1,
        //Header
        System1MOP,
        System1FLA,
        System1MCA,
        System2MOP,
        System2FLA,
        System2MCA,
        PressureReliefValve,

        //Boiler
        BoilerModel,
        TotalCapacity,
        TotalInput,

        //Fluid Piping
        FluidType,
        FluidFlowRate,
        EnteringFluidTemp,
        LeavingFluidTemp,
        PressureDrop,
        PressureDropPSI,
        FluidFreezingPoint,

        //Connections
        WaterConnectionSize,
        GasLineSize,

        Diameter,
        BuildingPD,
        LoopVolume,
        MinLoopTemperature,
        MaxLoopTemperature,
        Model,
        BoilerBuildingPD,
        BoilerEnteringFluidTemp,
        BoilerFluidFlowRate,
        BoilerFluidType,
        BoilerFreezingPt,
        BoilerGasLineSize,
        BoilerLeavingFluidTemp,
        BoilerLoopVolume,
        BoilerMaxLoopTemperature,
        BoilerMinLoopTemperature,
        BoilerPDglycol,
        BoilerPDwater,
        BoilerPressureReliefValve,
        BoilerTotalCapacity,
        BoilerTotalInput,
        BoilerWaterConnectionSize,
    }
}
