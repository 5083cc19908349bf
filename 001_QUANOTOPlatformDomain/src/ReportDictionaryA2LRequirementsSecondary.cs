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
        Columns_Heights_ft,
        Columns_Heights_m,
        Columns_MaxCharge_oz,
        Columns_MinAir_Qmin,
        Columns_MinAir_cfm,
        Columns_MinArea_H1interp1_ft2,
        Columns_MinArea_H1interp2_ft2,
        Columns_MinArea_H2interp1_ft2,
        Columns_MinArea_H2interp2_ft2,
        Footer_MinAir_Notes,
        Footer_MinAir_Qmin,
        Footer_MinAir_ResistanceHeating_Notes,
    }
}
