/*
 * Describes a chilled-water coil by its water temperature settings, row and fin counts, circuit
 * type and performance rows, alongside its Conditions.
 */
using QUANOTO.Ecat.Domain.Enums;
using System.Collections.Generic;

namespace QUANOTO.Ecat.Domain.Objects
{
    public class ChilledWaterCoil : UnitCondition
    {
        public WaterTemperatureManagement WaterTemperatureManagement { get; set; }
        public int Rows { get; set; }
        public int Fpi { get; set; }
        public CircuitType CircuitType { get; set; }
        public IEnumerable<PerformanceData> PerformanceData { get; set; }

        public ChilledWaterCoil()
        {
            // Keeps WaterTemperatureManagement non-null for objects built without Create;
            // PerformanceData is still left null here.
            this.WaterTemperatureManagement = new WaterTemperatureManagement();
        }

        public static ChilledWaterCoil Create(WaterTemperatureManagement wc, int rows, int fpi, CircuitType circuitType, Conditions conditions)
        {
            // The initializer runs after the constructor, so the instance made there is replaced
            // by wc, and PerformanceData starts as an empty list.
            var chilledCoil = new ChilledWaterCoil { WaterTemperatureManagement = wc, CircuitType = circuitType, conditions = conditions, Fpi = fpi, Rows = rows, PerformanceData = new List<PerformanceData>() };
            return chilledCoil;
        }
    }
}
