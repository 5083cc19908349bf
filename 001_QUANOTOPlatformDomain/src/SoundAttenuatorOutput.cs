/*
 * Holds a sound attenuator's type, quantity, dimensions in inches and maximum allowed velocity.
 */
namespace QUANOTO.Platform.Domain;

internal class SoundAttenuatorOutput
{
    internal string Type;
    internal int Quantity;
    internal double Height_in;
    internal double Length_in;
    internal double Depth_in;
    internal double MaxVelocityAllowed_fpm;
}
