/*
 * Adds water-side data to an air-side coil: entering and leaving fluid points, water velocity,
 * maximum operating pressure, and water pressure drop in feet and in psi, all settable.
 */
using QUANOTO.Platform.Calculation.Fluid;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Coil exchanging heat between an air stream and water.
    /// </summary>
    internal interface IHeatExchangerAirToWater : IHeatExchangerAir
    {
        #region Attributes
        /// <summary>
        /// The two pressure-drop units are separate properties, and nothing in this interface keeps
        /// them consistent with each other.
        /// </summary>
        double PressureDropWaterSide_ft { get; set; }
        double PressureDropWaterSide_psi { get; set; }
        FluidStreamPoint WaterEntering { get; set; }
        FluidStreamPoint WaterLeaving { get; set; }
        double VelocityWaterSide_ftSEC { get; set; }
        double MaxOperatingPressure_psig { get; set; }
        #endregion
    }
}
