namespace QUANOTO.Platform.Domain
{
    /// <summary>
    /// Report field keys; numbering follows declaration order, starting with Title at zero.
    /// </summary>
    public enum ReportDictionaryA2LRequirements
    {
        Title,
        HeightsEnglish,
        HeightsMetric,
        LargestCircuitCharge,
        MinimumCirculationAirflow,
        MinimumRoomArea1,
        MinimumRoomArea2,
        MinimumRoomArea3,
        MinimumRoomArea4,
        MinimumCirculationAirflowMarks,
        TableMarks,
        TableNotesEnglish,
        TableNotesMetric,
    }
}
