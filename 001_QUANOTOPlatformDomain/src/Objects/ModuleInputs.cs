namespace QUANOTO.Platform.Domain.Objects
{
    /// <summary>
    /// Input keys for a module. There is no explicit numbering, so the value of each key is its
    /// position in the list. Coil 1, coil 2 and the condenser each use the same five fluid fields:
    /// flow rate, type, temperature, concentration and pressure.
    /// </summary>
    public enum ModuleInputs
    {
        Coil1FluidFlowRate,
        Coil1FluidType,
        Coil1FluidTemperature,
        Coil1FluidConcentration,
        Coil1FluidPressure,
        Coil2FluidFlowRate,
        Coil2FluidType,
        Coil2FluidTemperature,
        Coil2FluidConcentration,
        Coil2FluidPressure,
        DesiredTemperature,
        /// <summary>
        /// Bypass is given both as a fraction and as an amount.
        /// </summary>
        BypassFraction,
        BypassAmount,
        ExtraPressureDropOutsideOfUnit,
        ExtraPressureDropInsideOfUnit,
        AirTemperatureDryBulb,
        AirTemperatureWetBulb,
        Altitude,
        FlowFraction,
        SuctionLineLoss,
        DischargeLineLoss,
        HeadPressureSetPoint,
        CondenserFluidFlowRate,
        CondenserFluidType,
        CondenserFluidTemperature,
        CondenserFluidConcentration,
        CondenserFluidPressure
    }
}
