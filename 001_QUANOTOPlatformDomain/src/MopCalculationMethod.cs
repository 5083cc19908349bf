namespace QUANOTO.Platform.Domain
{
    /// <summary>
    /// Internal, so it isn't reachable from other assemblies.
    /// </summary>
    internal enum MopCalculationMethod //We don't have an official class representation so we will just keep this internal for the time being
    {
        Standard,
        Updated,
        LargestCompressorPlusOthers,
        Default,
        Alternate,
    }
}
