using QUANOTO.Platform.Domain;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Gap between interior cabinet layers: insulaiton, metal, and coil
    /// </summary>
    internal class SoundCabinetOpening
    {
        internal SoundObjectType Type = SoundObjectType.Undefined;
        internal Point3D CenterPoint;
        internal Size3D Size;
        /// <summary>
        /// This stays null until the combined level is worked out. Per-source entries are read
        /// against it afterwards.
        /// </summary>
        internal SoundPoint SoundLeaving; //each band is the total of all sources combined. After we get this, individual sources reference it to subtract contribution from individual source
        /// <summary>
        /// One entry per source, keyed by SourceID, so each source's share can be taken out of the
        /// total.
        /// </summary>
        internal List<SoundCalculatedData> SoundLeavingIndividualSources = [];
        public override string ToString()
        {
            return $"Type: {Type}, CenterPoint: {CenterPoint}, Size: {Size}";
        }
    }
}
