/*
 * Mutable record of six condensing-side values behind ICondensingInfo, with no computation or
 * checks; every property starts at zero, and record equality compares all six.
 */
using ValbeTra.Interface;
using Google.Protobuf.Collections;

namespace ValbeTra.JobManagerClientWrapper
{
    /// <summary>
    /// Condensing information.
    /// </summary>
    public record CondensingInfo : ICondensingInfo
    {
        public double CondensingTemperature { get; set; }

        public double MaximumRefrigerantPressureDrop { get; set; }

        public double RefrigerantPressureDrop { get; set; }

        public double RefrigerantTemperatureDrop { get; set; }

        public double SubcoolingTemperature { get; set; }

        public double SuperheatTemperature { get; set; }
    }
}
