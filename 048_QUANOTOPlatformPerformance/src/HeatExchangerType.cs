namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Construction type of a heat exchanger.
    /// </summary>
    internal enum HeatExchangerType
    {
        /// <summary>
        /// The numbering starts at 1, so the default value 0 matches none of these members.
        /// </summary>
        MicroChannel = 1,
        FloodedBarrel = 2,
        BrazedPlate = 3,
        ShellAndTube = 4
    }
}
