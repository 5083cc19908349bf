/*
 * Adds water-side results to the base heat exchanger output: entering and leaving water streams,
 * pressure drop in ft and psi, velocity and maximum pressure.
 */
namespace QUANOTO.Platform.Domain.Objects
{
    internal class HeatExchangerAirToWaterOutput : HeatExchangerAirToSomethingOutput
    {
        internal FluidStreamOutput WaterEntering;
        internal FluidStreamOutput WaterLeaving;
        internal double PressureDropWaterSide_ft;
        internal double PressureDropWaterSide_psi;
        internal double VelocityWaterSide_ftSEC;
        internal double MaxOperatingPressure_psig;
    }
}
