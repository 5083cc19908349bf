using QUANOTO.Platform.Domain;

namespace QUANOTO.Platform.Performance.Sound.DARF
{
    /// <summary>
    /// Explicit Component Element for sound attenuation over a distance.
    /// </summary>
    internal class SoundAttenuationComponent
    {
        /// <summary> Object Type </summary>
        internal SoundObjectType Type = SoundObjectType.UNKNOWN;
        /// <summary> Center Point of Component </summary>
        internal Point3D CenterPoint;
        /// <summary> Size of Component </summary>
        internal Size3D Size;
        /// <summary> Calculated Attenuation Values </summary>
        internal SoundPoint Attenuation = new SoundPoint();

        /// <summary> ToString </summary>
        public override string ToString()
        {
            // Attenuation is created with the object, so it formats through its own ToString.
            // CenterPoint and Size start unset and then format as empty text, because
            // string.Format writes null arguments as empty strings.
            return string.Format("Type: {0}, CenterPoint: {1}, Size: {2}, Attenuation: {3}", Type, CenterPoint, Size, Attenuation);
        }
    }
}
