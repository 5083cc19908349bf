/*
 * Keys for heat pump report fields. The primary members count from Description at 0 to WSHPMessage
 * at 14, after NotSet at -1. Each later name is an alias with the value of one primary, so a
 * value-keyed lookup treats OATempDB, OaTemperatureDryBulbF and OutsideAirDryBulb as one key, 4.
 */
namespace QUANOTO.Platform.Domain.Enum
{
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
        // The names the reports read for values the engine writes under another member.
        EnteringAirTempDB = EnteringAirDryBulb,
        EnteringAirTempWB = EnteringAirWetBulb,
        EnteringAirTemperatureDryBulbF = EnteringAirDryBulb,
        EnteringAirTemperatureWetBulbF = EnteringAirWetBulb,
        FanTemperatureRise = FanTempRise,
        /// <summary>
        /// HeatCapacity and TotalHeatCapacity are 1, the same as TotalCapacity, while
        /// TotalIntegratedCapacity is 2. TotalEquivalentCapacity (3) has no alias.
        /// </summary>
        HeatCapacity = TotalCapacity,
        HeatPumpNote = WSHPMessage,
        HeatingAirflow = HeatingCFM,
        LeavingAirTempDB = LeavingAirDryBulb,
        LeavingAirTempWB = LeavingAirWetBulb,
        LeavingAirTemperatureDryBulbF = LeavingAirDryBulb,
        LeavingAirTemperatureWetBulbF = LeavingAirWetBulb,
        OATempDB = OutsideAirDryBulb,
        OATempWB = OutsideAirWetBulb,
        OaTemperatureDryBulbF = OutsideAirDryBulb,
        OaTemperatureWetBulbF = OutsideAirWetBulb,
        PrimaryHeatType = Description,
        RATempDB = ReturnAirDryBulb,
        RATempWB = ReturnAirWetBulb,
        RaTemperatureDryBulbF = ReturnAirDryBulb,
        RaTemperatureWetBulbF = ReturnAirWetBulb,
        TotalHeatCapacity = TotalCapacity,
        TotalIntegratedCapacity = CapacityTotalIntegrated,
    }
}
