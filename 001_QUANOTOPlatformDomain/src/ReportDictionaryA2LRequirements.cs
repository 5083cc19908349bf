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
        ChargeOfLargestCircuit,
        MinimumCirculationAirflowNote,
        MinimumRoomAreaR1234YF,
        MinimumRoomAreaR290,
        MinimumRoomAreaR32,
        MinimumRoomAreaR454B,
        MinimumRoomAreaTitle1,
        MinimumRoomAreaTitle2,
        MinimumRoomAreaTitle3,
        MinimumRoomAreaTitle4,
        Model,
        Notes,
    }
}
