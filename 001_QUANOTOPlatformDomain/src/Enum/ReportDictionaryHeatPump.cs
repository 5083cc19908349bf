namespace QUANOTO.Platform.Domain.Enum
{
    /// <summary>
    /// Values start at 0 after NotSet. WSHPMessage holds text, not a number.
    /// </summary>
    public enum ReportDictionaryHeatPump
    {
        NotSet = -1,
        Description,
        TotalCapacity,
        CapacityTotalIntegrated,
        TotalEquivalentCapacity,
        OutsideAirDryBulb,
        OutsideAirWetBulb,
        ReturnAirDryBulb,
        ReturnAirWetBulb,
        EnteringAirDryBulb,
        EnteringAirWetBulb,
        LeavingAirDryBulb,
        LeavingAirWetBulb,
        FanTempRise,
        HeatingCFM,
        WSHPMessage,
        EnteringAirTempDB,
        EnteringAirTempWB,
        EnteringAirTemperatureDryBulbF,
        EnteringAirTemperatureWetBulbF,
        FanTemperatureRise,
        HeatCapacity,
        HeatPumpNote,
        HeatingAirflow,
        LeavingAirTempDB,
        LeavingAirTempWB,
        LeavingAirTemperatureDryBulbF,
        LeavingAirTemperatureWetBulbF,
        OATempDB,
        OATempWB,
        OaTemperatureDryBulbF,
        OaTemperatureWetBulbF,
        PrimaryHeatType,
        RATempDB,
        RATempWB,
        RaTemperatureDryBulbF,
        RaTemperatureWetBulbF,
        TotalHeatCapacity,
        TotalIntegratedCapacity,
    }
}
