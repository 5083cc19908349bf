/*
 * Describes a heat exchanger with a water side: a settable entering fluid point, a read-only
 * leaving point, water pressure drop in psi and feet, and the water flow face area.
 */
using QUANOTO.Platform.Calculation.Fluid;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Evaporator or condenser coil.
    /// </summary>
    internal interface IHeatExchangerWater : IHeatExchanger
    {
        #region Attributes
        FluidStreamPoint WaterEntering { get; set; }
        FluidStreamPoint WaterLeaving { get; }
        double PressureDropWaterSide_psi { get; }
        double PressureDropWaterSide_ft { get; }
        double WaterFlowFaceArea_ft2 { get; }
        #endregion
    }
}
