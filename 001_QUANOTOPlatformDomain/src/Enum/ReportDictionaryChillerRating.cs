namespace QUANOTO.Platform.Domain.Enum
{
    /// <summary>
    /// Unit suffixes give the unit a value is reported in. For example, _psi and _ft hold the same
    /// pressure drop in two units.
    /// </summary>
    public enum ReportDictionaryChillerRating
    {
        NotSet = -1,
        CompressorsNameQuantity,
        FullLoadPercentage,
        UnitCapacity_Tons,
        UnitPower_kW,
        UnitPowerPerTon_kwTON,
        CompressorPower_kW,
        CompressorPowerPerTon_kwTON,
        CondenserFanPower_kW,
        BuildingPressureDrop_ft,
        WaterConnectionSizes_in,
        EnergyEfficiency_BtuWHR,
        MinimumLoopTemperature_F,
        MaximumLoopTemperature_F,
        BuildingFlowRate_GPM,
        MaximumOperatingPressure_psi,
        UnitNPLV_BtuWH,
        UnitNPLV_kwKW,
        EvaporatorModel,
        EvaporatorFluid,
        EvaporatorEnteringFluidTemp_F,
        EvaporatorLeavingFluidTemp_F,
        FluidFreezingPoint_F,
        EvaporatorFoulingFactor_hrft2fBTU,
        EvaporatorFluidPressureDrop_psi,
        EvaporatorFluidPressureDrop_ft,
        TotalFluidPressureDrop_psi,
        TotalFluidPressureDrop_ft,
        DesignFluidFlowRate_gpm,
        MinimumFluidFlowRate_gpm,
        DesignAmbientDryBulb_F,
        DesignAmbientWetBulb_F,
        /// <summary>
        /// These hold one value per refrigerant circuit, numbered from 0.
        /// </summary>
        LowAmbientControlCkt0_F,
        LowAmbientControlCkt1_F,
        RatingInformationNotes,
        ListingDataLogo,
        EERatAHRIConditions,
        IPLVatAHRIConditions,
        ChillerSectionSoftwareVersion,
        LoopVolume_gal

    }
}
