/*
 * Mutable record of eight refrigerant values behind IDXInfo; it adds evaporating and liquid
 * temperatures to the six fields CondensingInfo carries but does not derive from it. No value is
 * checked or derived.
 */
using ValbeTra.Interface;
using Google.Protobuf.Collections;

namespace ValbeTra.JobManagerClientWrapper
{
    /// <summary>
    /// Direct expansion (DX) information.
    /// </summary>
    public record DXInfo : IDXInfo
    {
        public double CondensingTemperature { get; set; }

        public double EvaporatingTemperature { get; set; }

        public double LiquidTemperature { get; set; }

        public double MaximumRefrigerantPressureDrop { get; set; }

        public double RefrigerantPressureDrop { get; set; }

        public double RefrigerantTemperatureDrop { get; set; }

        public double SubcoolingTemperature { get; set; }

        public double SuperheatTemperature { get; set; }
    }
}
