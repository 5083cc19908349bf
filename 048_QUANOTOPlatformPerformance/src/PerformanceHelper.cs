namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Conversion factors shared by the performance components.
    /// </summary>
    internal static class PerformanceHelper
    {
        /// <summary>
        /// Square feet per square inch (1 ft = 12 in).
        /// </summary>
        internal const double Ft2_per_In2 = 1.0 / 144.0;
    }
}
