/*
 * Module output holding the main air mixer bank and the pressure drop across air mixers.
 */
namespace QUANOTO.Platform.Domain.Objects
{
    public class ModuleAirMixerOutput : ModuleOutput
    {
        public AirMixerBankOutput MainAirMixer { get; set; }
        public double PressureDropAirMixers { get; set; }
    }
}
