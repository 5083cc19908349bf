/*
 * Holds the result of an air mixer module: the mixer bank output and its total pressure drop.
 */
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain
{
  internal class ModuleAirMixerOutput : ModuleOutput
  {
    internal AirMixerBankOutput AirMixerBank;
    internal double PressureDropTotal_inwg;
  }
}
