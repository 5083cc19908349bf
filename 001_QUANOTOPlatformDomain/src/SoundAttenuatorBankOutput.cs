/*
 * Holds sound attenuator bank results: entering air, the attenuator selection, total pressure drop
 * and velocity.
 */
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain;

internal class SoundAttenuatorBankOutput
{
    internal AirStreamOutput EnteringAir;
    internal SoundAttenuatorOutput SoundAttenuator;
    internal double PressureDropTotal_inwg;
    internal double Velocity_fpm;
}
