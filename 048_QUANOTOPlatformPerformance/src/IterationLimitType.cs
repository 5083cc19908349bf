namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Which iteration loop ran out of passes; its name goes into an ExceedsIterationLimitsException's Data.
    /// </summary>
    internal enum IterationLimitType
    {
        HeadPressureControl,
        RefrigerationSystemBalance
    }
}
