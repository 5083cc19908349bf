/*
 * Holds a steam coil module result that wraps one air-to-steam heat exchanger output.
 */
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain
{
  internal class ModuleSteamOutput : ModuleOutput
  {
    internal HeatExchangerAirToSteamOutput CoilSteam;
  }
}
