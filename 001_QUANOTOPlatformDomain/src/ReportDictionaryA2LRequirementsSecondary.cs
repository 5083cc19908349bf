/*
 * Keys for a second A2L requirements report, with the same members and positional values as
 * ReportDictionaryA2LRequirements, so a given key name has one number in both types.
 */
namespace QUANOTO.Platform.Domain
{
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
        Model,
        Columns_Heights_ft,
        Columns_Heights_m,
        Columns_MaxCharge_oz,
        Columns_MinAir_Qmin,
        Columns_MinArea_H1interp1_ft2,
        Columns_MinArea_H1interp2_ft2,
        Columns_MinArea_H2interp1_ft2,
        Columns_MinArea_H2interp2_ft2,
        Footer_MinAir_Notes,
        Footer_MinAir_Qmin,
        Footer_MinAir_ResistanceHeating_Notes,
        // The names the reports read for values the engine writes under another member.
        ChargeOfLargestCircuit = Columns_MaxCharge_oz,
        /// <summary>
        /// MinimumRoomAreaTitle1 to 4 below read heading and footer keys 15, 14, 24 and 22, not
        /// MinimumRoomArea1 to 4 (5–8).
        /// </summary>
        MinimumCirculationAirflowNote = Columns_MinAir_Qmin,
        MinimumRoomAreaR1234YF = Columns_MinArea_H2interp1_ft2,
        MinimumRoomAreaR290 = Columns_MinArea_H2interp2_ft2,
        MinimumRoomAreaR32 = Columns_MinArea_H1interp2_ft2,
        MinimumRoomAreaR454B = Columns_MinArea_H1interp1_ft2,
        MinimumRoomAreaTitle1 = Columns_Heights_m,
        MinimumRoomAreaTitle2 = Columns_Heights_ft,
        MinimumRoomAreaTitle3 = Footer_MinAir_ResistanceHeating_Notes,
        MinimumRoomAreaTitle4 = Footer_MinAir_Notes,
        /// <summary>
        /// Notes reads Footer_MinAir_Qmin (23), while MinimumCirculationAirflowNote above reads
        /// Columns_MinAir_Qmin (17), so the two are separate keys.
        /// </summary>
        Notes = Footer_MinAir_Qmin,
        Columns_MinAir_cfm = MinimumCirculationAirflow,
    }
}
