using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Performance.Sound
{
    /// <summary>
    /// Contains results of the SoundService.GetCabinetSound() method to be held in UnitPerformaceMode object
    /// </summary>
    internal class SoundServiceResult
    {
        /// <summary>
        /// Sound at the discharge, return and outside openings, plus the calculation report, as
        /// produced by the chosen engine.
        /// </summary>
        internal SoundPoint OpeningSoundDischarge;
        internal SoundPoint OpeningSoundReturn;
        internal SoundPoint OpeningSoundOutside;
        internal OutputReport Report;
    }
}
