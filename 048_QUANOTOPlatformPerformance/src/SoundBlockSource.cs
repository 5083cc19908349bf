using QUANOTO.Platform.Domain;
using System;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Source in a Sound Block. Coils are two sources (up and downstream), fans have downstream only. Start of unit and ends of cabinets have none.
    /// </summary>
    internal class SoundBlockSource
    {
        internal SoundObjectType Type = SoundObjectType.Undefined;
        internal Point3D CenterPoint;
        internal Size3D Size;
        /// <summary>
        /// A fan leaves this at its default, because fans only have a downstream source.
        /// </summary>
        internal SoundPoint UpstreamSource = new SoundPoint();
        internal SoundPoint DownstreamSource = new SoundPoint();
        public override string ToString()
        {
            return $"Type: {Type}, CenterPoint: {CenterPoint}, Size: {Size}";
        }
    }
}
