/*
 * Codes identifying individual validation checks, each with an explicit number, so a value does
 * not depend on where its member sits. The checks come first as minimum and maximum limits (0–31),
 * then buffer checks (32–34), then split-system line limits (35–36), and last a block of aliases
 * that resolve to those same numbers. Because an alias shares its target's value, Enum.ToString on
 * such a value may return either name, and comparing by value treats both as one check.
 */
namespace QUANOTO.Platform.Domain
{
    public enum ValidationCode
    {
        /// <summary>
        /// Because NotSet is -1, a default-initialised field reads as MinimumAirVelocity (0), not
        /// NotSet.
        /// </summary>
        NotSet                                      = -1,

        MinimumAirVelocity                          = 0,
        MaximumAirVelocity                          = 1,
        MinimumAmbientTemperature                   = 2,
        MaximumAmbientTemperature                   = 3,
        MinimumCoilVelocity                         = 4,
        MaximumCoilVelocity                         = 5,
        MaximumCondenserTemperature                 = 6,
        MaximumDischargeTemperature                 = 7,
        MaximumDischargeTemperatureDirectFirePreheat= 8,
        MaximumEnteringAirTemperature               = 9,
        MaximumEnteringAirTemperatureIndoorCoil     = 10,
        MinimumFlowRate                             = 11,
        MaximumFlowRate                             = 12,
        MinimumFluidTemperatureWaterCondenser       = 13,
        MaximumFluidTemperatureWaterCondenser       = 14,
        MinimumFluidVelocity                        = 15,
        MaximumFluidVelocity                        = 16,
        MinimumReturnAirTemperatureDirectFirePreheat= 17,
        MaximumReturnAirTemperatureDirectFirePreheat= 18,
        /// <summary>
        /// The two suction temperature checks are 19 and 20 here but 2 and 3 in ValidationType, so
        /// the two enums do not convert by number.
        /// </summary>
        MinimumSaturatedSuctionTemperature          = 19,
        MaximumSaturatedSuctionTemperature          = 20,
        MinimumSteamPressureGauge                   = 21,
        MaximumSteamPressureGauge                   = 22,
        MinimumUnitAirflow                          = 23,
        MaximumUnitAirflow                          = 24,
        MinimumAirSourceHeatPumpAmbientTemperature  = 25,
        MinimumCondenserTemperature                 = 26,
        MinimumFluidTemperatureCWCoil               = 27,
        MinimumFluidTemperatureWSECoil              = 28,
        MinimumLeavingWaterTemperatureWaterSource   = 29,
        MinimumOperatingFanEfficiency               = 30,
        MinimumOutsideAirPercentageDirectFirePreheat= 31,


        /// <summary>
        /// Of these three, only SaturatedEvaporationTemperatureFreezeBuffer (33) has no alias
        /// below.
        /// </summary>
        FluidFreezingPointBuffer                    = 32,
        SaturatedEvaporationTemperatureFreezeBuffer = 33,
        WSHPSaturatedSuctionFreezingPointBuffer     = 34,


        /// <summary>
        /// These two limits, like MinimumLeavingWaterTemperatureWaterSource and
        /// MinimumOperatingFanEfficiency above, have no alias below.
        /// </summary>
        MaximumSplitSystemLineLength_ft             = 35,
        MaximumSplitSystemVerticalLift_ft           = 36,
        /// <summary>
        /// With no explicit number, this member takes the next value after 36, which is 37.
        /// </summary>
        FAN_MIN_EFFICIENCY,


        /// <summary>
        /// The validation's own names for the checks above; each is an alias of the check it reads.
        /// </summary>
        AirToRefrigerantHeatExchanger_MinVel        = MinimumAirVelocity,
        AirToRefrigerantHeatExchanger_MaxVel        = MaximumAirVelocity,
        MinimumUnitAmbientTemperature_dF            = MinimumAmbientTemperature,
        MaximumUnitAmbientTemperature_dF            = MaximumAmbientTemperature,
        CondenserTemperature_Maximum                = MaximumCondenserTemperature,
        Heater_Discharge_Temp_Air_Max               = MaximumDischargeTemperature,
        MaxEnteringAirTemperature_forUnit           = MaximumEnteringAirTemperature,
        MaxEnteringAirTemperature_for_IndoorCoil_FA = MaximumEnteringAirTemperatureIndoorCoil,
        WaterToRefrigerantHeatExchanger_MinFR       = MinimumFlowRate,
        WaterToRefrigerantHeatExchanger_MaxFR       = MaximumFlowRate,
        /// <summary>
        /// These two entering water condenser aliases read 13 and 14, the minimum and maximum water
        /// condenser fluid temperatures.
        /// </summary>
        MinEnteringWatercondenserTemperature_forCoolingMode_FA= MinimumFluidTemperatureWaterCondenser,
        MaxEnteringWatercondenserTemperature_forCoolingMode_FA= MaximumFluidTemperatureWaterCondenser,
        AirToLiquidHeatExchanger_MinVel             = MinimumFluidVelocity,
        AirToLiquidHeatExchanger_MaxVel             = MaximumFluidVelocity,
        Minimum_Return_Air_Temperature_dF           = MinimumReturnAirTemperatureDirectFirePreheat,
        Maximum_Return_Air_Temperature_dF           = MaximumReturnAirTemperatureDirectFirePreheat,
        SaturatedSuctionTemperature_Minimum         = MinimumSaturatedSuctionTemperature,
        SaturatedSuctionTemperature_Maximum         = MaximumSaturatedSuctionTemperature,
        SelectedSteamHeatingCoilPressure_psi_Minimum= MinimumSteamPressureGauge,
        SelectedSteamHeatingCoilPressure_psi_Maximum= MaximumSteamPressureGauge,
        MinimumAirflowForUnit_SCFM                  = MinimumUnitAirflow,
        MaximumAirflowForUnit_SCFM                  = MaximumUnitAirflow,
        /// <summary>
        /// HeatingOADB_Min reads 25, the air-source heat pump ambient minimum, not
        /// MinimumAmbientTemperature (2).
        /// </summary>
        HeatingOADB_Min                             = MinimumAirSourceHeatPumpAmbientTemperature,
        CondenserTemperature_Minimum                = MinimumCondenserTemperature,
        Chilled_Minimum_FluidTemp_Coil_dF           = MinimumFluidTemperatureCWCoil,
        Chilled_Minimum_FluidTemp_Economizer_dF     = MinimumFluidTemperatureWSECoil,
        MinOutsideAirPercent_dF_Direct_Preheat      = MinimumOutsideAirPercentageDirectFirePreheat,
        /// <summary>
        /// Both Cooling_ aliases name buffer checks: this one reads 32, and
        /// Cooling_Default_SST_Minimum_WaterCooled_dF reads 34.
        /// </summary>
        Cooling_LAT_Minimum_WaterCooled_dF          = FluidFreezingPointBuffer,
        Cooling_Default_SST_Minimum_WaterCooled_dF  = WSHPSaturatedSuctionFreezingPointBuffer,
    }
}
