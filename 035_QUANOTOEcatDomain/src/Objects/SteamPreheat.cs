/*
 * Steam preheat option with a quantity type, a pressure and optional performance data; having no
 * constructor of its own, it gets a public parameterless one.
 */
using System.Collections.Generic;
using QUANOTO.Ecat.Domain.Enums;

namespace QUANOTO.Ecat.Domain.Objects
{
    public class SteamPreheat : UnitCondition
    {
        public HeatQtyType HeatQtyType { get; set; }
        public double Pressure { get; set; }
        public IEnumerable<PerformanceData> PerformanceData { get; set; }
        /// <summary>
        /// Create leaves PerformanceData null.
        /// </summary>
        public static SteamPreheat Create(HeatQtyType heatQtyType, double pressure, Conditions conditions)
            => new SteamPreheat()
            {
                HeatQtyType = heatQtyType,
                Pressure = pressure,
                conditions = conditions
            };
    }
}
