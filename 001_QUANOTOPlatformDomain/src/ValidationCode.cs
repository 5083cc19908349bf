namespace QUANOTO.Platform.Domain
{
    /// <summary>
    /// Limit checks are listed in pairs, minimum then maximum.
    /// </summary>
    public enum ValidationCode
    {
        /// <summary>
        /// NotSet is minus one so that zero stays a real check, MinimumAirVelocity; explicit
        /// numbers mean values must never be reused or renumbered.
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
        /// Freezing-point buffer checks start at 32, directly after the last minimum and maximum
        /// limit.
        /// </summary>
        FluidFreezingPointBuffer                    = 32,
        SaturatedEvaporationTemperatureFreezeBuffer = 33,
        WSHPSaturatedSuctionFreezingPointBuffer     = 34,


        /// <summary>
        /// Split system line checks carry units in the name; lengths and lifts are in feet.
        /// </summary>
        MaximumSplitSystemLineLength_ft             = 35,
        MaximumSplitSystemVerticalLift_ft           = 36,
        FAN_MIN_EFFICIENCY,
    }
}
