/*
 * Keys naming a module's inputs: two coils' fluid properties, condenser fluid, air conditions,
 * pressure drops, bypass, head pressure, line losses and refrigerant properties. Many members
 * alias an earlier member's value, so they act as one key in a switch or dictionary, and
 * converting a shared value to text yields only one of its names.
 */
namespace QUANOTO.Platform.Domain.Objects
{
    public enum ModuleInputs
    {
        /// <summary>
        /// The first 27 members take implicit values 0 to 26 in declaration order; aliases name
        /// them, so reordering renumbers the aliases too.
        /// </summary>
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
        CondenserFluidPressure,
        /// <summary>
        /// Names the modules read their inputs by; each is an alias of the key above that holds
        /// the same input (a water coil's fluid is coil 1's), so a value stored under one is read
        /// under the other.
        /// </summary>
        FluidVolumetricFlowRate = Coil1FluidFlowRate,
        FluidType = Coil1FluidType,
        FluidTemperature = Coil1FluidTemperature,
        FluidVolumetricConcentration = Coil1FluidConcentration,
        FluidPressure = Coil1FluidPressure,
        PrimaryDesiredSupplyTemperature = DesiredTemperature,
        PressureDropOutsideUnit_inwg = ExtraPressureDropOutsideOfUnit,
        PressureDropInsideUnit_inwg = ExtraPressureDropInsideOfUnit,
        OutsideAirDryBulb = AirTemperatureDryBulb,
        OutsideAirWetBulb = AirTemperatureWetBulb,
        OutsideAirAltitude = Altitude,
        DivertingAirAttemptedLeavingPrimaryMassFlow = FlowFraction,
        SuctionLinePressureLoss_psi = SuctionLineLoss,
        LoadHeadPressureDischargeLinePressureLoss_psi = DischargeLineLoss,
        HeadPressureDSP = HeadPressureSetPoint,
        LoadHeadPressureSetPoint_psi = HeadPressureSetPoint,
        LoadWaterCondenser_gpm = CondenserFluidFlowRate,
        LoadWaterCondenser_FluidType = CondenserFluidType,
        LoadWaterCondenser_Temperature_F = CondenserFluidTemperature,
        LoadWaterCondenser_Concentration = CondenserFluidConcentration,
        LoadWaterCondenser_Pressure_psig = CondenserFluidPressure,
        /// <summary>
        /// A member without an initializer takes the previous member's value plus one, so after
        /// LoadWaterCondenser_Pressure_psig (26) these seven keys run 27 to 33 and stay distinct. A
        /// new member placed after HeadPressureDSP (21) would take 22 and collide with
        /// CondenserFluidFlowRate.
        /// </summary>
        FluidStream_MaximumWaterLoopTemperature,
        HFluidPropertiesMaximumLoopTemperature_F,
        CRefrigFluidPropertiesSuperHeat_R,
        CRefrigFluidPropertiesSECT_F,
        CRefrigFluidPropertiesSCT_F,
        CRefrigFluidPropertiesRefrigType,
        CRefrigFluidPropertiesSubCooling_F,
        /// <summary>
        /// FluidStream inputs alias the condenser keys while HFluidProperties inputs alias coil 1,
        /// so the two streams are stored apart.
        /// </summary>
        FluidStream_EnteringWaterTemperature = CondenserFluidTemperature,
        FluidStream_FlowRateWaterVolume_gpm = CondenserFluidFlowRate,
        FluidStream_FluidType = CondenserFluidType,
        FluidStream_GlycolPercent_byVolume = CondenserFluidConcentration,
        HFluidPropertiesFlowRate_gpm = Coil1FluidFlowRate,
        HFluidPropertiesEnteringTemperature_F = Coil1FluidTemperature,
        HFluidPropertiesFluidType = Coil1FluidType,
        HFluidPropertiesGlycolPercent_byVolume = Coil1FluidConcentration,
    }
}
