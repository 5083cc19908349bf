/*
 * Sound block air seal kinds; Opening is 0, the default value.
 */
namespace QUANOTO.Platform.Performance.Sound.DARF
{
    internal enum SoundBlockAirSealType
    {
        Opening = 0,
        Fan = 1,
        Component = 2,
        Empty = 3,
    }
}
