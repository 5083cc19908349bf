/*
 * Adds entering and leaving water streams and a condensate rate to the shared indoor coil results.
 */
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain;

internal class HeatExchangerAirToSteamOutput : HeatExchangerAirToSomethingOutput
{
    internal FluidStreamOutput WaterEntering;
    internal FluidStreamOutput WaterLeaving;
    internal double CondensateRate;
}
