using QUANOTO.Platform.Domain;
using System;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Class holds the values for a sound attenuation component (muffler)
    /// </summary>
    internal class SoundAttenuationComponent
    {
        internal SoundObjectType Type = SoundObjectType.Undefined;
        internal Point3D CenterPoint;
        internal Size3D Size;
        /// <summary>
        /// This holds the per-band attenuation as a SoundPoint. It starts as a new default
        /// SoundPoint, so it is never null.
        /// </summary>
        internal SoundPoint Attenuation = new SoundPoint();//cups and insertion losses

        public override string ToString()
        {
            return $"Type: {Type}, CenterPoint: {CenterPoint}, Size: {Size}, Attenuation: {Attenuation}";
        }
    }
}
