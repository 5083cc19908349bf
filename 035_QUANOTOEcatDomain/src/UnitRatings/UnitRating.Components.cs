using System.Collections.Generic;

namespace QUANOTO.UnitRatings
{
    public partial class UnitRating
    {
        /// <summary>
        /// The air pressure drops along the unit's air path, one entry per part.
        /// </summary>
        public List<AirPressureDrop> AirPressureDrops { get; set; } = new List<AirPressureDrop>();

        /// <summary>
        /// The performance at each fan speed, for units rated at each of their fan speeds (WSHP).
        /// </summary>
        public List<UnitPerformanceForStagedFans> UnitPerformanceNumbersForStagedFansList { get; set; } = new List<UnitPerformanceForStagedFans>();
    }
}
