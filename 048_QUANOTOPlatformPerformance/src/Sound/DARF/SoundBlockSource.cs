using QUANOTO.Platform.Domain;

namespace QUANOTO.Platform.Performance.Sound.DARF
{
    /// <summary>
    /// SoundBlockSource:
    /// <para>A Block Sound Source are elements, like a fan, that generate sound.</para>
    /// <para>This Class specifically designates if objects is upstream or downstream of the Air Tunnel.</para>
    /// </summary>
    internal class SoundBlockSource
    {
        /// <summary> Source Object Type </summary>
        internal SoundObjectType Type = SoundObjectType.UNKNOWN;
        /// <summary> Center Point of Object Component </summary>
        internal Point3D CenterPoint;
        /// <summary> Size of Object Component </summary>
        internal Size3D Size;
        /// <summary> Calculated Upstream Source </summary>
        internal SoundPoint UpstreamSource = new SoundPoint();
        /// <summary> Calculated Downstream Source </summary>
        internal SoundPoint DownstreamSource = new SoundPoint();

        /// <summary> ToString </summary>
        public override string ToString()
        {
            // The upstream and downstream levels are left out of this text. Both start as empty
            // SoundPoint objects, so neither is ever null unless code replaces it.
            return string.Format("Type: {0}, CenterPoint: {1}, Size: {2}", Type, CenterPoint, Size);
        }
    }
}
