namespace QUANOTO.Platform.Domain
{
    /// <summary>
    /// English is zero, which makes it the default value.
    /// </summary>
    public enum PerformanceValuesOutputUnitSystem
    {
        English,
        Metric,
    }
}
