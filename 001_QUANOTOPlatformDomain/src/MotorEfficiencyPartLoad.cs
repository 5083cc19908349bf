namespace QUANOTO.Platform.Domain
{
    public enum MotorEfficiencyPartLoad
    {
        /// <summary>
        /// Ignore is zero, which makes it the default value.
        /// </summary>
        Ignore = 0,
        Power22 = 1,
        CalculateMotorEff = 2,
        /// <summary>
        /// The fan's and motor's names for the same three settings: nominal motor efficiency at
        /// full load, the 2.2-power part-load fan law, and motor efficiency from the speed ratio.
        /// </summary>
        None = Ignore,
        FullLoad = Ignore,
        PartLoad = Power22,
        Nominal = Power22,
        Operating = CalculateMotorEff,
        MotorEfficiency = CalculateMotorEff,
    }
}
