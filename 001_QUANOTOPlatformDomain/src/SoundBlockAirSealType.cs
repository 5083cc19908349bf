/*
 * Internal air seal kinds for a sound block; Regular aliases Empty (3).
 */
namespace QUANOTO.Platform.Domain
{
    internal enum SoundBlockAirSealType
    {
        Opening,
        Fan,
        Component,
        Empty,
        Regular = Empty,
    }
}
