/*
 * Describes a hot water heating option as a unit condition: airflow, water temperature handling,
 * heating quantity and circuit types, and optional performance data, all gated by the inherited
 * conditions.
 */
using System.Collections.Generic;
using QUANOTO.Ecat.Domain.Enums;

namespace QUANOTO.Ecat.Domain.Objects
{
    public class HotWaterHeat : UnitCondition
    {
        public double HeatCfm { get; set; }
        public WaterTemperatureManagement WaterTemperatureManagement { get; set; }
        /// <summary>
        /// The backing field adds no logic, so this property behaves like the auto-properties
        /// around it.
        /// </summary>
        private HeatQtyType _heatQtyType;
        public HeatQtyType HeatQtyType { 
            get => _heatQtyType; 
            set { _heatQtyType = value; } }
        public CircuitType CircuitType { get; set; }
        public IEnumerable<PerformanceData> PerformanceData { get; set; }

        public HotWaterHeat() 
        {
           WaterTemperatureManagement = new WaterTemperatureManagement();
        }


        /// <summary>
        /// The argument replaces the constructor's default WaterTemperatureManagement, so passing
        /// null leaves it null; PerformanceData is not set here and stays null.
        /// </summary>
        public static HotWaterHeat Create(double heatCfm, WaterTemperatureManagement waterTemperatureManagement, HeatQtyType heatQtyType, CircuitType circuitType, Conditions conditions)
            => new HotWaterHeat()
            {
                HeatCfm = heatCfm,
                WaterTemperatureManagement = waterTemperatureManagement,
                HeatQtyType = heatQtyType,
                CircuitType = circuitType,
                conditions = conditions
            };
    }
}
