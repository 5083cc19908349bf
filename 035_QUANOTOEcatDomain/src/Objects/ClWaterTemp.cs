/*
 * Bundles WaterTemp and LWT values, fluid type, glycol amount and flow and pressure-drop figures
 * with their Conditions; the protected constructor leaves Create as the public way to build one.
 */
using QUANOTO.Ecat.Domain.Enums;

namespace QUANOTO.Ecat.Domain.Objects
{
    public class ClWaterTemp : UnitCondition
    {
        public double WaterTemp { get; set; }
        public double LWT { get; set; }
        public WaterType FluidType { get; set; }
        public double Glycol { get; set; }
        public double BuildingGpm { get; set; }
        public double BuildingPd { get; set; }
        public double Gpm { get; set; }

        protected ClWaterTemp() { }

        /// <summary>
        /// gpm comes before buildingGpm and buildingPd in the argument list, unlike the property
        /// order, so positional callers must keep that order.
        /// </summary>
        public static ClWaterTemp Create(double waterTemp, double lwt, WaterType fluidType, double glycol, double gpm, double buildingGpm, double buildingPd, Conditions conditions)
        {
            var clWaterTemp = new ClWaterTemp { WaterTemp = waterTemp, LWT = lwt, FluidType = fluidType, Glycol = glycol, Gpm = gpm, BuildingGpm = buildingGpm, BuildingPd = buildingPd, conditions = conditions };
            return clWaterTemp;
        }

    }
}
