/*
 * Mutable record of three steam values behind ISteamInfo; all start at zero and are stored without
 * checks.
 */
using ValbeTra.Interface;
using Google.Protobuf.Collections;

namespace ValbeTra.JobManagerClientWrapper
{
    /// <summary>
    /// Steam information.
    /// </summary>
    public record SteamInfo : ISteamInfo
    {
        public double SteamPressure { get; set; }

        public double SteamQuantity { get; set; }

        public double SteamTemperature { get; set; }
    }
}
