/*
 * Internal choice of fluid-side heat transfer coefficient correlation, grouped by prefix into
 * single-phase (0–1), two-phase condensation (2–3) and two-phase evaporation (4–9) entries, with
 * YunTubeDiameter at 10.
 */
namespace QUANOTO.Platform.Domain
{
    internal enum HeatTransferCoefficientCorrelationFluid //internal for the time being because we don't want customers to use them...
    {
        SinglePhase_Gnielinski,
        SinglePhase_DittusBoelter,
        TwoPhaseCondensation_LambrechtsLiebenbergBerglesMeyer,
        TwoPhaseCondensation_Shah,
        TwoPhaseEvaporation_AkhavanBehabadi,
        TwoPhaseEvaporation_GungorWinterton,
        TwoPhaseEvaporation_JungRadermacher,
        TwoPhaseEvaporation_RollmannSpindler,
        TwoPhaseEvaporation_Shah,
        TwoPhaseEvaporation_YuKoyamaMomoki,
        YunTubeDiameter,
        /// <summary>
        /// Aliases from here on resolve to the values above, so Gnielinski and
        /// Gnielinksi_SinglePhase are both 0, and Enum.ToString on such a value may return any of
        /// its names.
        /// </summary>
        Gnielinski = SinglePhase_Gnielinski,
        Gnielinksi_SinglePhase = SinglePhase_Gnielinski,
        DittusBoelter_SinglePhase = SinglePhase_DittusBoelter,
        LambrechtsLiebenbergBerglesMeyer_TwoPhaseCondensation = TwoPhaseCondensation_LambrechtsLiebenbergBerglesMeyer,
        /// <summary>
        /// ShahAndSinger2 is 2 and ShahAndSinger1 below is 3; both name condensation entries.
        /// </summary>
        ShahAndSinger2 = TwoPhaseCondensation_LambrechtsLiebenbergBerglesMeyer,
        Shah_TwoPhaseCondensation = TwoPhaseCondensation_Shah,
        ShahAndSinger1 = TwoPhaseCondensation_Shah,
        AkhavanBehabadi_TwoPhaseEvaporation = TwoPhaseEvaporation_AkhavanBehabadi,
        JungMcLindenRadermacherDidion_TwoPhaseEvaporation = TwoPhaseEvaporation_JungRadermacher,
        RollmannSpindler = TwoPhaseEvaporation_RollmannSpindler,
        RollmannSpindler_TwoPhaseEvaporation = TwoPhaseEvaporation_RollmannSpindler,
        Shah_TwoPhaseEvaporation = TwoPhaseEvaporation_Shah,
    }
}
