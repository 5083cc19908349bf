using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Psychrometric;

namespace QUANOTO.Platform.Performance {

    /// <summary>
    /// Fan point that also carries the supply air stream it was computed for, along with the mode
    /// and module that produced it.
    /// </summary>
    internal sealed class FanPointAirStream : FanPoint {

        /// <remarks>
        /// Continue to track only the supply fan air stream internally, but 
        /// this may need to be extracted if using hpc fans for heating coil sizing, combustion sizing, etc.
        /// </remarks>
        internal AirStreamPoint AirStream;

        /// <remarks>Internal use only for editing the max operating point based on the OperatingMode being calculated.
        /// This allows each OperatingMode to independently edit the max operating point,
        /// even if some points are shared between them.
        /// </remarks>
        internal UnitOperationMode ModeUsedForFanSizing;

        /// <remarks>
        /// Internal use only for setting fan pressure drop based on component being operated; see parsing for more.
        /// </remarks>
        internal ModuleID ModuleId;

        /// <remarks>
        /// Speed-change/optimize algorithms operate in units based on the total static only.
        /// This allows for accurate inter-/extra-/intra-point comparisons for unrelated static pressures,
        /// while still providing an accurate final fan speed operating point.
        /// </remarks>
        internal double MinimumVavBoxStaticPressure_inwg;

        /// <summary>
        /// Internal utility for bifurcation of max operating points for determining VFD bypass eligibility.
        /// </summary>
        /// <remarks>
        /// Intended for implementation for all supply fans but likely only really necessary for the forced-flue HPCs.
        /// Defaults to <see langword="false"/>.
        /// </remarks>
        internal bool HasVFDBypass;

    }

}
