/*
 * Pump curve lists, including trimmed-impeller points; unlike the lists, the impeller diameter
 * percentage is read-only.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain.Interface
{
    public interface IPumpDataSet
    {
        List<IPumpPoint> DataPoints { get; set; }
        List<IPumpPoint> SystemCurve { get; set; }
        List<IPumpPoint> TrimmedImpellerDataPoints { get; set; }
        double ImpellerDiameterPercentage { get; }
    }
}
