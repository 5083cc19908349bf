/*
 * Module output holding the main sound attenuator bank and the pressure drop across sound
 * attenuators.
 */
namespace QUANOTO.Platform.Domain.Objects
{
    public class ModuleSoundAttenuatorOutput : ModuleOutput
    {
        public SoundAttenuatorBankOutput MainSoundAttenuator { get; set; }
        public double PressureDropSoundAttenuators { get; set; }
    }
}
