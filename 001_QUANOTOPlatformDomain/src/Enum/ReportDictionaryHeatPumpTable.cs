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
        FailureNoteBullets
    }
}
