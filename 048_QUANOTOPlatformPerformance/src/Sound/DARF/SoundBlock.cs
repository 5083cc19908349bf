using System.Collections.Generic;
using System.Linq;
using QUANOTO.Platform.Domain;

namespace QUANOTO.Platform.Performance.Sound.DARF
{
    /// <summary>
    /// SoundBlock:
    /// <para>A Sound Block is typically an Unapportioned Domain Matrix.</para>
    /// <para>These will define sound sources and location bounds of the Sound Calculation Enclosures.</para>
    /// </summary>
    internal class SoundBlock
    {
        /// <summary> Source of Sound Generation within Block </summary>
        internal SoundBlockSource SoundSource = null;
        /// <summary> Block has a Sound Source </summary>
        internal bool HasSoundSource => SoundSource != null;
        /// <summary> Air Tunnel Dimensions </summary>
        internal Size3D AirTunnelDimensions = null;
        /// <summary> Cabinet Cavity Openings </summary>
        internal List<SoundCabinetOpening> CabinetOpenings = new List<SoundCabinetOpening>(2);
        /// <summary> Block has one or more Cabinet Cavity Openings </summary>
        internal bool HasCabinetOpenings => CabinetOpenings.Any();
        /// <summary> Flag designated when Block is first component </summary>
        internal bool IsFirstBlock = false;
        /// <summary> Flag designated when Block is the last component </summary>
        internal bool IsLastBlock = false;
        /// <summary> Additional Attenuation From Opening(s) / Air Seal(s) </summary>
        internal SoundFakeOpening OpeningAirSeal = null;
        /// <summary> Attenuation Data </summary>
        internal SoundAttenuationComponent Attenuation = null;
        /// <summary> Performance Liner Area for Lining component </summary>
        internal double PerfLinerArea_ft2 = 0;

        /// <summary>
        /// <para> Objects that want to send noise to this Sound Block </para>
        /// <para> Excluding Self-Generated Noise </para>
        /// </summary>
        internal List<SoundCalculatedData> SoundInputsFromLowerLocation = new List<SoundCalculatedData>();
        /// <summary> Noise that this block want to send downstream </summary>
        internal List<SoundCalculatedData> SoundOutputsToLowerLocation = new List<SoundCalculatedData>();
        /// <summary> Objects that want to send noise to this Sound Block </summary>
        internal List<SoundCalculatedData> SoundInputsFromHigherLocation = new List<SoundCalculatedData>();
        /// <summary> Noise that this block want to send upstream </summary>
        internal List<SoundCalculatedData> SoundOutputsToHigherLocation = new List<SoundCalculatedData>();
    }
}
