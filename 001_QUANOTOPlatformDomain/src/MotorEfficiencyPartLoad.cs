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
    }
}
