/*
 * Plain data holders for a bank of air mixers: the air entering it, its air-side pressure drop and
 * velocity, and the mixers' type, count, dimensions and velocity limit.
 */
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain;

internal class AirMixerBankOutput
{
    internal AirStreamOutput EnteringAir;

    internal AirMixerOutput AirMixer;

    internal double PressureDropAirSide_inwg;

    internal double Velocity_fpm;
}

internal class AirMixerOutput
{
    internal string Type;
    internal int Quantity;

    internal double Height;
    internal double Length;
    internal double Depth;

    internal double MaxVelocityAllowed;
}
