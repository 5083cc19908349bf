/*
 * Holds a sound attenuator module result: the attenuator bank and its total pressure drop.
 */
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain
{
  internal class ModuleSoundAttenuatorOutput : ModuleOutput
  {
    internal SoundAttenuatorBankOutput SoundAttenuatorBank;
    internal double PressureDropTotal_inwg;
  }
}
