using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance {

    /// <summary>
    /// Collection of candidate supply fan operating points for one unit.
    /// </summary>
    internal sealed class FanPointAirStreams : List<FanPointAirStream> {

        /// <summary>
        /// The supply fan operating point with the maximum static pressure per unit density (for water gauge)<br />
        /// I.e., the "most fan horsepower".
        /// </summary>
        /// <returns>The max fan operating point (based on static pressure)</returns>
        internal FanPointAirStream GetMaxOperatingPoint() 
            => this.OrderBy(f => f.StaticPressure_inwg / FanManager.DensityRatioActualOverStandard(f.AirStream)).Last();

    }

}
