namespace QUANOTO.Platform.Domain.Enum
{
    /// <summary>
    /// Each member carries the operating mode it belongs to, so lookups by mode read the attribute
    /// rather than the name suffix. NotSet is -1 so the first real condition keeps value 0.
    /// </summary>
    public enum OperatingConditionName
    {
        /// <summary>
        /// NotSet has no mode attribute, so code reading the attribute must allow for it being
        /// absent.
        /// </summary>
        NotSet = -1,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        OutsideAirFlowRateCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        OutsideAirFlowRateCooling_acfm,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        OutsideAirDryBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        OutsideAirWetBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        ReturnAirFlowRateCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        ReturnAirFlowRateCooling_acfm,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        ReturnAirDryBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        ReturnAirWetBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        MixedAirFlowRateCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        MixedAirFlowRateCooling_acfm,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        MixedAirDryBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        MixedAirWetBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        OutsideAirFlowRateHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        OutsideAirFlowRateHeating_acfm,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        OutsideAirDryBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        OutsideAirWetBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        ReturnAirFlowRateHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        ReturnAirFlowRateHeating_acfm,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        ReturnAirDryBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        ReturnAirWetBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        MixedAirFlowRateHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        MixedAirFlowRateHeating_acfm,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        MixedAirDryBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        MixedAirWetBulbHeating,
        /// <summary>
        /// The design air point members come after the outside, return and mixed groups. New
        /// members belong at the end so stored numeric values keep their meaning.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        DesignAirPointFlowRateCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        DesignAirPointFlowRateCooling_acfm,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        DesignAirPointDryBulbCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        DesignAirPointWetBulbCooling,

        [OperatingModeAttribute(UnitOperationMode.Heating)]
        DesignAirPointFlowRateHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        DesignAirPointFlowRateHeating_acfm,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        DesignAirPointDryBulbHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        DesignAirPointWetBulbHeating,

        /// <summary>
        /// Static pressures alternate cooling and heating, so the mode attribute, not the position,
        /// tells them apart.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        StaticPressureSupplyExternalCooling,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        StaticPressureSupplyExternalHeating,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        StaticPressureReturnExternalCooling,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        StaticPressureReturnExternalHeating,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        StaticPressureDirtyFilterCooling,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        StaticPressureDirtyFilterHeating,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        ChilledWaterGPM,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        ChilledWaterEWT,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        ChilledWaterGlycolPercent,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        WatersideEconomizerGPM,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        WatersideEconomizerEWT,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        WatersideEconomizerGlycolPercent,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        SuctionTemperature,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        WaterHXCoolingGPM,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        WaterHXHeatingGPM,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        WaterHXCoolingEWT,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        WaterHXHeatingEWT,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        WaterHXHeatingEADB,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        SteamHeatPSI,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        SteamPreHeatPSI,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        ElectricPreHeatDesiredLAT,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        ElectricHeatDesiredLATHeating,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        GasHeatDesiredLATHeating,
        /// <summary>
        /// These two are named for heating but are tagged Cooling. Their names end in Cooling, so
        /// the tag follows the suffix.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        ElectricHeatDesiredLATCooling,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        GasHeatDesiredLATCooling,
        /// <summary>
        /// This glycol percent is tagged Cooling, while the hot water glycol members below are
        /// tagged Heating.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        WaterHXGlycolPercent,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HotWaterGlycolPercent,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HotWaterPreHeatGlycolPercent,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HotWaterEWT,
        [OperatingModeAttribute(UnitOperationMode.Heating)]
        HotWaterPreHeatEWT,
        /// <summary>
        /// The bypass percentages are tagged Cooling only, so they have no heating counterparts.
        /// </summary>
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        ReturnAirBypassPercent,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        MixedAirBypassPercent,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        ChillerGPM,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        ChillerEWT,
        [OperatingModeAttribute(UnitOperationMode.Cooling)]
        LineLossTemperature
    }
}
