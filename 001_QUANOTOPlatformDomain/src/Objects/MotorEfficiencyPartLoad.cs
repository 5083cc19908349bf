namespace QUANOTO.Platform.Domain.Objects
{
    /// <summary>
    /// How fan efficiency is determined at part load? Impacts calculations and motor selection.
    /// </summary>
    public enum MotorEfficiencyPartLoad
    {
        /// <summary>
        /// Uses the efficiency at 100% speed.
        /// </summary>
        Ignore,
        /// <summary>
        /// Amca 208 methodology. Efficiency is 22% below efficiency at full flow cubed.
        /// </summary>
        Power22,
        /// <summary>
        /// Takes total efficiency of the fan and multiples by motor bracket and drive efficiency functions, which are a function of brake horsepower.
        /// </summary>
        CalculateMotorEff
    }
}
