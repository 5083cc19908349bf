namespace QUANOTO.Platform.Domain.Enum
{
    /// <summary>
    /// These are list columns indexed by point. The failure marks, notes and bullets line up with
    /// those points.
    /// </summary>
    public enum ReportDictionaryHeatPumpTable
    {
        OutsideAirDryBulbList,
        OutsideAirWetBulbList,
        MixedAirDryBulbList,
        MixedAirWetBulbList,
        SystemLeavingAirDryBulbList,
        SystemLeavingAirWetBulbList,
        CapacityTotalGrossList_MBH,
        CapacityTotalGrossIntegratedList_MBH,
        CapacityTotalGrossEquivalentList_MBH,
        HeatingCOPList,
        FailureMarks,
        FailureNotes,
        FailureNoteBullets,
        Capacity,
        Cop,
        EnergyRecoveryCapacity,
        Failures,
        HeatPump,
        HeatPumpCapacity,
        HeatPumpIntegratedCapacity,
        HeatWheelHeatingCapacity,
        HeatingCOP,
        IntegratedCapacity,
        LeavingAirDB,
        LeavingAirDryBulb,
        LeavingAirWB,
        LeavingAirWetBulb,
        MixedAirDB,
        MixedAirDryBulb,
        MixedAirWB,
        MixedAirWetBulb,
        OperatingConditionBullet,
        OperatingConditionError,
        OutsideAirDB,
        OutsideAirDryBulb,
        OutsideAirWB,
        OutsideAirWetBulb,
        TotalCapacity,
    }
}
