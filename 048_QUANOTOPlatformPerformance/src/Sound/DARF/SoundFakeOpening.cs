/*
 * Holds a 3D center point and size as mutable fields, formatted together as text.
 */
using QUANOTO.Platform.Domain;

namespace QUANOTO.Platform.Performance.Sound.DARF
{
    internal class SoundFakeOpening
    {
        internal Point3D CenterPoint;
        internal Size3D Size;

        public override string ToString()
        {
            // Each value appears through its own string conversion.
            return $"CenterPoint: {CenterPoint}, Size: {Size}";
        }

    }
}
