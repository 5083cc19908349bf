using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Objects;
using Serilog;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Class for a key slice of the unit, combinations of components that must be calculated together in order to get Lw values foe each component in the block. This class compiles all coponents from the start of 1 unit transition (AD) or cabinet end (fan, coil, PH), through any attahced transitions and final cabinet.
    /// </summary>
    internal class SoundBlock
    {
        /// <summary>
        /// Capacity is 2 because a block has one or two openings.
        /// </summary>
        internal List<SoundCabinetOpening> CabinetOpenings = new List<SoundCabinetOpening>(2);//may have 1 or 2. These connect the coil metal, cabinet insulation, and the cabinet metal. Unit top is cabinet metal with connection having 4 elements, single element 12" tall opening. If multicabinet, there is a split in tow 12" openings.
        /// <summary>
        /// A block with no source, such as the start of the unit or a cabinet end, only passes
        /// sound through.
        /// </summary>
        internal bool HasSoundSource => SoundSource != null;
        internal bool HasCabinetOpenings => CabinetOpenings.Count != 0;
        internal Size3D AirTunnelDimensions;//might be initial cabinet dimensions, but as we move down and cabinet changes dimensions, this is the total air tunnel we are navigating, start of cabinet or transition to end of cabinet or transition

        internal bool IsFirstBlock = false;
        internal bool IsLastBlock = false;

        internal SoundBlockSource? SoundSource;
        /// <summary>
        /// This is null when the block has no air seal opening.
        /// </summary>
        internal SoundFakeOpening? OpeningAirSeal;
        internal SoundAttenuationComponent? Attenuation;
        internal double PerfLinerArea_ft2;

        //access to other internal blocks: send down chain
        internal List<SoundCalculatedData> SoundInputsFromLowerLocation = [];
        internal List<SoundCalculatedData> SoundOutputsToLowerLocation = [];
        internal List<SoundCalculatedData> SoundInputsFromHigherLocation = [];
        internal List<SoundCalculatedData> SoundOutputsToHigherLocation = [];
    }
}
