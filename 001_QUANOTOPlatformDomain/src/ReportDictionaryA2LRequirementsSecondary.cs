namespace QUANOTO.Platform.Domain
{
    /// <summary>
    /// Same member list as the primary A2L enum, so the values match one for one.
    /// </summary>
    public enum ReportDictionaryA2LRequirementsSecondary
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
