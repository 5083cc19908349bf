namespace QUANOTO.Platform;

/// <summary>
/// Named conversion factors used by the air-stream flow conversions.
/// </summary>
internal static class Constants
{
    internal static class Time
    {
        /// <summary>One minute expressed in hours.</summary>
        internal const double MinAsHour = 1.0 / 60.0;
    }
}
