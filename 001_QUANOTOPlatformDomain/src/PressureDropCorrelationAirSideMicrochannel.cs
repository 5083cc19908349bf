namespace QUANOTO.Platform.Domain
{
    /// <summary>
    /// Internal, with one microchannel correlation.
    /// </summary>
    internal enum PressureDropCorrelationAirSideMicrochannel //internal for the time being because we don't want customers to use them...
    {
        Louvered_KimBullard,
        KimBullard2011 = Louvered_KimBullard,
    }
}
