using System.Collections.Generic;
using QUANOTO.Platform.Domain;

namespace QUANOTO.Platform.Performance.Sound.DARF
{
    /// <summary>
    /// Cavity Opening:
    /// <para>Opening Domain with a Cabinet Sound Calc Enclosure </para>
    /// </summary>
    internal class SoundCabinetOpening
    {
        /// <summary> Object Type </summary>
        internal SoundObjectType Type = SoundObjectType.UNKNOWN;
        /// <summary> Center Point of Opening Cavity Sound Enclosure </summary>
        internal Point3D CenterPoint;
        /// <summary> Size of Opening Cavity Sound Enclosure </summary>
        internal Size3D Size;
        /// <summary> Sound Leaving Cavity Area </summary>
        internal SoundPoint SoundLeaving = null;

        /// <summary> The Calculated Individual Noise that is coming from the Cavity </summary>
        internal List<SoundCalculatedData> SoundLeavingIndividualSources = new List<SoundCalculatedData>();

        /// <summary> ToString </summary>
        public override string ToString()
        {
            // SoundLeaving starts as null while the per-source list starts empty. Code reading
            // SoundLeaving has to check for null before the total has been assigned.
            return string.Format("Type: {0}, CenterPoint: {1}, Size: {2}", Type, CenterPoint, Size);
        }
    }
}
