namespace QUANOTO.Platform.Domain.Enum
{
    /// <summary>
    /// This enum has no NotSet, so 0 is the first listing string and a default value is a real
    /// field.
    /// </summary>
    public enum ReportDictionaryEnergyEfficiency
    {
        ListingModelString,
        ListingModelString2,
        Capacity_UnitCoolingModeRatedAHRI,
        Capacity2_UnitCoolingModeRatedAHRI,
        Capacity_UnitHeatingModeRatedAHRI,
        SEER_UnitCoolingModeRatedAHRI,
        SEER2_UnitCoolingModeRatedAHRI,
        EER_UnitCoolingModeRatedAHRI,
        EER2_UnitCoolingModeRatedAHRI,
        EER_CompressorCoolingModeAHRI,
        IEER_UnitCoolingModeRatedAHRI,
        HSPF_UnitHeatingModeAHRI,
        HSPF2_UnitHeatingModeAHRI,
        Text_AHRI,
        ListingDataLogo,

        /// <summary>
        /// Operating members report the selected point, while AHRI members report listed ratings.
        /// </summary>
        EER_UnitCoolingModeOperating,
        Power_UnitCoolingModeOperating_kW,

        Capacity_UnitCoolingModeOperating_MBH,
        EER_CondensingUnitCoolingModeOperating,

        COP_UnitHeatingModeOperating,
        Capacity_UnitHeatingModeOperating_MBH,
        Power_UnitHeatingModeOperating_kW,

        IPLVIPAHRIConditions,
        Capacity_UnitCoolingModePartLoadRatedAHRI,
        EER_UnitCoolingModePartLoadRatedAHRI,
        Capacity_UnitHeatingModePartLoadRatedAHRI,
        Capacity_UnitHeatingModeLowTempRatedAHRI,
        COP_UnitHeatingModeRatedAHRI,
        COP2_UnitHeatingModeRatedAHRI,
        COP_UnitHeatingModeLowTempRatedAHRI,
        COP_UnitHeatingModePartLoadRatedAHRI,
        DOASSupplyAirflow_SCFM,
        COPDOASConditionE,
        COPDOASConditionF,
        EATR,
        ISCOP2,
        ISMRE2,
        MRC,
        MRE,
        DOASHeatingCapacity,
        /// <summary>
        /// This ISMRE2 variant is a separate field from ISMRE2, with its own value.
        /// </summary>
        ISMRE2_70,        
        MRC_UnitCoolingModeOperating,
        ListedFor
    }
}
