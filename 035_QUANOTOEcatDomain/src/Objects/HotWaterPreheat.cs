/*
 * Describes a hot water preheat option, a heating quantity type and water temperature handling,
 * tied to unit conditions through the base class.
 */
using QUANOTO.Ecat.Domain.Enums;

namespace QUANOTO.Ecat.Domain.Objects
{
    public class HotWaterPreheat : UnitCondition
    {
        public WaterTemperatureManagement WaterTemperatureManagement { get; set; }
        public HeatQtyType HeatQtyType { get; set; }

        public HotWaterPreheat() 
        {
            WaterTemperatureManagement = new WaterTemperatureManagement();
        }
        
        /// <summary>
        /// The argument overwrites the constructor's default WaterTemperatureManagement, so null
        /// here leaves the property null.
        /// </summary>
        public static HotWaterPreheat Create(HeatQtyType heatQtyType, WaterTemperatureManagement waterTemperatureManagement, Conditions conditions)
            => new HotWaterPreheat()
            {
                HeatQtyType = heatQtyType,
                WaterTemperatureManagement = waterTemperatureManagement,
                conditions = conditions
            };
    }
}
