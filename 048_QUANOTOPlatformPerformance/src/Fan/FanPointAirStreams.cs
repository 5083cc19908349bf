/*
 * A list of air-stream fan points that can select the most demanding one.
 */
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain.Enum;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance.Fan
{
    class FanPointAirStreams : List<FanPointAirStream>
    {
        public FanPointAirStream GetMaxOperatingPoint()
        {
            // Ranks by static pressure divided by the density ratio, so 2.0 at ratio 0.8 (2.5)
            // beats 2.4 at 1.0. Ties return the later list entry, and an empty list throws.
            return this.OrderBy(f => f.StaticPressure / new FanManager().DensityRatioActualOverStandard(f.AirStream)).Last();
        }
    }
}
