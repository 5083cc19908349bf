using QUANOTO.Platform.Calculation.Fluid;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Coil exchanging heat between an air stream and steam.
    /// </summary>
    internal interface IHeatExchangerAirToSteam : IHeatExchangerAir
    {
        #region Attributes
        FluidStreamPoint WaterEntering { get; set; }
        FluidStreamPoint WaterLeaving { get; set; }
        /// <summary>
        /// Settable along with the steam points, so the caller can write the condensate rate.
        /// </summary>
        double CondensateRateSteam { get; set; }
        #endregion
    }
}
