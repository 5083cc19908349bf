namespace QUANOTO.Platform.Domain
{
    /// <summary>
    /// English is zero, which makes it the default value.
    /// </summary>
    public enum PerformanceValuesOutputUnitSystem
    {
        English,
        Metric,
        Unlabeled_Internal,
        // Other names the report code uses for the same two systems.
        US = English,
        IP = English,
        USCustomary = English,
        SI = Metric,
    }
}
