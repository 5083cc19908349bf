namespace QUANOTO.Domain.Enums
{
    /// <summary>
    /// Zero means no method chosen, and it is also the default value.
    /// </summary>
    public enum FanAirFlowModMethods
    {
        /// <summary>
        /// NOT SET
        /// </summary>
        NOT_SET = 0,
        /// <summary>
        /// Vary Motor Speed
        /// </summary>
        VaryMotorSpeed = 1,
        /// <summary>
        /// Vary Band Size
        /// </summary>
        VaryBandSize = 2
    }
}
