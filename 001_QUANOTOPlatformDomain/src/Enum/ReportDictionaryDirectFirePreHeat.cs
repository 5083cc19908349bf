namespace QUANOTO.Platform.Domain.Enum
{
    /// <summary>
    /// Values start at 0 after NotSet. The acfm flow and operating capacity were added at the end.
    /// </summary>
    public enum ReportDictionaryDirectFirePreHeat
    {
        NotSet = -1,
        PreheatDescription,
        HeatingAirFlow_CFM,
        CapacityInput_MBH,
        CapacityOutput_MBH,
        EnteringAirHxDryBulb_F,
        EnteringAirHxWetBulb_F,
        LeavingAirHxDryBulb_F,
        LeavingAirHxWetBulb_F,
        LeavingAirUnitDryBulb_F,
        LeavingAirUnitWetBulb_F,
        BurnerLength_ft,
        BurnerProfileWidth_in,
        BurnerProfileHeight_in,
        Modulation,
        OperatingNote,
        PressureGasInletMinimum_psi,
        PressureGasInletMaximum_psi,
        HeatingAirFlow_acfm,
        CapacityOperating,
    }
}
