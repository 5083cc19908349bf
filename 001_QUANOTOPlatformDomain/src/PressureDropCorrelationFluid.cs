namespace QUANOTO.Platform.Domain
{
    /// <summary>
    /// Internal; members are grouped by single-phase, condensation and evaporation.
    /// </summary>
    internal enum PressureDropCorrelationFluid //internal for the time being because we don't want customers to use them...
    {
        SinglePhase_DarcyWeisbach,
        SinglePhase_Blasius,
        TwoPhaseCondensation_OlivierLiebenbergThomeMeyer,
        TwoPhaseCondensation_HanLee,
        TwoPhaseEvaporation_WuWuSundenLi,
    }
}
