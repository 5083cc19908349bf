namespace QUANOTO.Platform.Domain.Enum
{
    /// <summary>
    /// Numbering starts at 1, so 0 is no member. A default value matches nothing.
    /// </summary>
    public enum ReportDictionaryEnergyRecovery
    {
        Type = 1,
        Model,
        Quantity,

        /// <summary>
        /// Summer and winter groups mirror each other. The winter groups add defrost members, so
        /// the two seasons do not line up by offset.
        /// </summary>
        SummerOutsideAirBypassAirFlow,
        SummerOutsideAirFlow,
        SummerOutsideAirDB,
        SummerOutsideAirWB,
        /// <summary>
        /// Humidity ratio values are in grains, alongside DB and WB for the same stream.
        /// </summary>
        SummerOutsideAirHumidityRatio_Grains,        

        SummerHeatwheelInputDB,
        SummerHeatwheelInputWB,
        SummerHeatwheelOutputDB,
        SummerHeatwheelOutputWB,

        SummerSupplyAirFlow,
        SummerSupplyAirDB,
        SummerSupplyAirWB,
        SummerSupplyAirHumidityRatio_Grains,
        SummerMixedAirFlow,
        SummerMixedAirDB,
        SummerMixedAirWB,
        SummerMixedAirHumidityRatio_Grains,
        SummerReturnAirFlow,
        SummerReturnAirDB,
        SummerReturnAirWB,
        SummerReturnAirHumidityRatio_Grains,

        SummerSpaceReturnAirFlow,
        SummerExhaustAirBypassAirFlow,
        SummerExhaustAirFlow,
        SummerExhaustAirDB,
        SummerExhaustAirWB,
        SummerExhaustAirHumidityRatio_Grains,

        SummerCoolingCapacityTotal_MBH,
        SummerCoolingCapacitySensible_MBH,
        SummerCoolingCapacityLatent_MBH,

        SummerHeatingCapacityTotal_MBH,
        SummerHeatingCapacitySensible_MBH,
        SummerHeatingCapacityLatent_MBH,

        
        /// <summary>
        /// Effectiveness members follow the capacity triplets in total, sensible, latent order.
        /// </summary>
        SummerCapacityEffectivenessTotal,
        SummerCapacityEffectivenessSensible,
        SummerCapacityEffectivenessLatent,

        WinterOutsideAirBypassAirFlow,
        WinterOutsideAirFlow,
        WinterOutsideAirDB,
        WinterOutsideAirWB,
        WinterOutsideAirHumidityRatio_Grains,

        WinterHeatwheelInputDB,
        WinterHeatwheelInputWB,
        /// <summary>
        /// Defrost members appear only in winter.
        /// </summary>
        WinterHeatwheelInputDefrostDB,
        WinterHeatwheelInputDefrostWB,
        WinterHeatwheelOutputDB,
        WinterHeatwheelOutputWB,

        WinterSupplyAirFlow,
        WinterSupplyAirDB,
        WinterSupplyAirWB,
        WinterSupplyAirHumidityRatio_Grains,
        WinterSupplyAirDefrostDB,
        WinterSupplyAirDefrostWB,
        WinterSupplyAirDefrostHumidityRatio_Grains,
        WinterMixedAirFlow,
        WinterMixedAirDB,
        WinterMixedAirWB,
        WinterMixedAirHumidityRatio_Grains,
        WinterMixedAirDefrostDB,
        WinterMixedAirDefrostWB,
        WinterMixedAirDefrostHumidityRatio_Grains,
        WinterReturnAirFlow,
        WinterReturnAirDB,
        WinterReturnAirWB,
        WinterReturnAirHumidityRatio_Grains,

        WinterSpaceReturnAirFlow,
        WinterExhaustAirBypassAirFlow,
        WinterExhaustAirFlow,
        WinterExhaustAirDB,
        WinterExhaustAirWB,
        WinterExhaustAirHumidityRatio_Grains,

        WinterCoolingCapacityTotal_MBH,
        WinterCoolingCapacitySensible_MBH,
        WinterCoolingCapacityLatent_MBH,
        WinterCoolingCapacityDefrostTotal_MBH,
        WinterCoolingCapacityDefrostSensible_MBH,
        WinterCoolingCapacityDefrostLatent_MBH,

        WinterHeatingCapacityTotal_MBH,
        WinterHeatingCapacitySensible_MBH,
        WinterHeatingCapacityLatent_MBH,
        WinterHeatingCapacityDefrostTotal_MBH,
        WinterHeatingCapacityDefrostSensible_MBH,
        WinterHeatingCapacityDefrostLatent_MBH,

        
        WinterCapacityEffectivenessTotal,
        WinterCapacityEffectivenessSensible,
        WinterCapacityEffectivenessLatent,

        Message,
        SummerEATR,
        WinterEATR,

        SummerOACF,
        WinterOACF,
        RatedAirflowSCFM,
        PurgeAngle,
        SoftwareVersion,

        PressureDropSupply_inH20,
        PressureDropExhaust_inH20,

        SummerNetSupplyAirflowSCFM,
        WinterNetSupplyAirflowSCFM,

        AHRI1060Certified,
        AHRI1060Message,

        /// <summary>
        /// The acfm twins were appended as a block instead of sitting next to their scfm members.
        /// Pair them by name, not by value.
        /// </summary>
        SummerOutsideAirBypassAirFlow_acfm,
        SummerOutsideAirFlow_acfm,
        SummerSupplyAirFlow_acfm,
        SummerMixedAirFlow_acfm,
        SummerReturnAirFlow_acfm,
        SummerSpaceReturnAirFlow_acfm,
        SummerExhaustAirBypassAirFlow_acfm,
        SummerExhaustAirFlow_acfm,
        WinterOutsideAirBypassAirFlow_acfm,
        WinterOutsideAirFlow_acfm,
        WinterSupplyAirFlow_acfm,
        WinterMixedAirFlow_acfm,
        WinterReturnAirFlow_acfm,
        WinterSpaceReturnAirFlow_acfm,
        WinterExhaustAirBypassAirFlow_acfm,
        WinterExhaustAirFlow_acfm,
        SummerNetSupplyAirflow_acfm,
        WinterNetSupplyAirflow_acfm,
        SummerNetExhaustAirflow_scfm,
        WinterNetExhaustAirflow_scfm,
        SummerNetExhaustAirflow_acfm,
        WinterNetExhaustAirflow_acfm,
        SummerDesignConsiderationText,
        WinterDesignConsiderationText,
        SummerEnthalpyRecoveryRatio,
        SummerSensibleEnergyRecoveryRatio,
        /// <summary>
        /// This alias shares its value with the member above. Parsing the number back to a name
        /// returns only one of the two, and a dictionary keyed on both throws on duplicates.
        /// </summary>
        SummerSensibleRecoveryRatio = SummerSensibleEnergyRecoveryRatio,
        WinterEnthalpyRecoveryRatio,
        WinterSensibleEnergyRecoveryRatio,
        /// <summary>
        /// This is the winter alias, with the same shared-value rule as the summer one.
        /// </summary>
        WinterSensibleRecoveryRatio = WinterSensibleEnergyRecoveryRatio,
    }
}
