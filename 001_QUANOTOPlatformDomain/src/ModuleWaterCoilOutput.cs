/*
 * Holds a water coil module result that wraps one air-to-water heat exchanger output.
 */
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain
{
  internal class ModuleWaterCoilOutput : ModuleOutput
  {
    internal HeatExchangerAirToWaterOutput CoilWater;
  }
}
