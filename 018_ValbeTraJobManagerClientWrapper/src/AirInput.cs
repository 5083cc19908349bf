/*
 * Mutable record carrying three air-state values behind IAirInput; two instances are equal when
 * all three values match.
 */
using ValbeTra.Interface;
using Google.Protobuf.Collections;

namespace ValbeTra.JobManagerClientWrapper
{
    /// <summary>
    /// Air input.
    /// </summary>
    public record AirInput : IAirInput
    {
        public double DryBulbTemperature { get; set; }

        public double WetBulbTemperature { get; set; }

        public double RelativeHumidity { get; set; }
    }
}
