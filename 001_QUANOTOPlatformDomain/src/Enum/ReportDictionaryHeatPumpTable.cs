namespace QUANOTO.Platform.Domain.Enum
{
    /// <summary>
    /// These are list columns indexed by point. The failure marks, notes and bullets line up with
    /// those points.
    /// The reports read the same lists under their own names (the platform report's and the eCat
    /// data service's), so those names are aliases of the lists the engine writes.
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
        Capacity = CapacityTotalGrossList_MBH,
        Cop = HeatingCOPList,
        EnergyRecoveryCapacity = CapacityTotalGrossEquivalentList_MBH,
        Failures = FailureMarks,
        HeatPump = OutsideAirDryBulbList,
        HeatPumpCapacity = CapacityTotalGrossList_MBH,
        HeatPumpIntegratedCapacity = CapacityTotalGrossIntegratedList_MBH,
        HeatWheelHeatingCapacity = CapacityTotalGrossEquivalentList_MBH,
        HeatingCOP = HeatingCOPList,
        IntegratedCapacity = CapacityTotalGrossIntegratedList_MBH,
        LeavingAirDB = SystemLeavingAirDryBulbList,
        LeavingAirDryBulb = SystemLeavingAirDryBulbList,
        LeavingAirWB = SystemLeavingAirWetBulbList,
        LeavingAirWetBulb = SystemLeavingAirWetBulbList,
        MixedAirDB = MixedAirDryBulbList,
        MixedAirDryBulb = MixedAirDryBulbList,
        MixedAirWB = MixedAirWetBulbList,
        MixedAirWetBulb = MixedAirWetBulbList,
        OperatingConditionBullet = FailureNoteBullets,
        OperatingConditionError = FailureNotes,
        OutsideAirDB = OutsideAirDryBulbList,
        OutsideAirDryBulb = OutsideAirDryBulbList,
        OutsideAirWB = OutsideAirWetBulbList,
        OutsideAirWetBulb = OutsideAirWetBulbList,
        TotalCapacity = CapacityTotalGrossList_MBH,
    }
}
