/*
 * Internal choice of fluid-side pressure drop correlation: single-phase 0–1, condensation 2–3,
 * evaporation 4, and VdiFriction 5.
 */
namespace QUANOTO.Platform.Domain
{
    internal enum PressureDropCorrelationFluid //internal for the time being because we don't want customers to use them...
    {
        SinglePhase_DarcyWeisbach,
        SinglePhase_Blasius,
        TwoPhaseCondensation_OlivierLiebenbergThomeMeyer,
        TwoPhaseCondensation_HanLee,
        TwoPhaseEvaporation_WuWuSundenLi,
        VdiFriction,
        /// <summary>
        /// The aliases below share those values: Haaland_DarcyWeisbach is the same 0 as
        /// DarcyWeisbach, and ShahAndSinger2 and FrictionalMultiplier name the two condensation
        /// entries, 2 and 3.
        /// </summary>
        DarcyWeisbach = SinglePhase_DarcyWeisbach,
        Haaland_DarcyWeisbach = SinglePhase_DarcyWeisbach,
        OlivierLiebenbergThomeMeyer_TwoPhaseCondensation = TwoPhaseCondensation_OlivierLiebenbergThomeMeyer,
        ShahAndSinger2 = TwoPhaseCondensation_OlivierLiebenbergThomeMeyer,
        HanLee_TwoPhaseCondensation = TwoPhaseCondensation_HanLee,
        FrictionalMultiplier = TwoPhaseCondensation_HanLee,
        WuWuSundenLi_TwoPhaseEvaporation = TwoPhaseEvaporation_WuWuSundenLi,
        WuAndWu = TwoPhaseEvaporation_WuWuSundenLi,
    }
}
