/*
 * Describes a steam heating option: water temperature handling, airflow, steam pressure, heating
 * quantity and circuit types, and optional performance data, gated by the inherited unit
 * conditions.
 */
using System.Collections.Generic;
using QUANOTO.Ecat.Domain.Enums;

namespace QUANOTO.Ecat.Domain.Objects
{
    public class SteamHeat : UnitCondition
    {
        public WaterTemperatureManagement WaterTemperatureManagement { get; set; }
        public double HeatCfm { get; set; }
        public double Pressure { get; set; }
        public HeatQtyType HeatQtyType { get; set; }
        public CircuitType CircuitType { get; set; }
        public IEnumerable<PerformanceData> PerformanceData { get; set; }

        public SteamHeat() 
        {
            WaterTemperatureManagement = new WaterTemperatureManagement();
        }
        /// <summary>
        /// The wc argument replaces the constructor's default WaterTemperatureManagement, so null
        /// leaves it null; PerformanceData is left unset.
        /// </summary>
        public static SteamHeat Create(WaterTemperatureManagement wc, double heatCfm, double pressure, HeatQtyType heatQtyType, CircuitType circuitType, Conditions conditions)
            => new SteamHeat()
            {
                WaterTemperatureManagement = wc,
                HeatCfm = heatCfm,
                Pressure = pressure,                
                HeatQtyType = heatQtyType,
                CircuitType = circuitType,
                conditions = conditions
            };
    }
}
