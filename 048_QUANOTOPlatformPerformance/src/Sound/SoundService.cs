/*
 * Routes a cabinet sound calculation to one of two sound engines, each built from the same feature
 * string, data access object, unit modes and configuration, and returns that engine's result.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Performance.Sound.DARF;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance.Sound
{
    /// <summary>
    /// Provides methods that align performance-to-sound and performance-to-unit connections.
    /// </summary>
    internal class SoundService
    {
        #region Cabinet Sound
        internal static SoundServiceResult GetCabinetSound(FeatureString fs, List<UnitPerformanceMode> units, PerformanceDAO dao, PerformanceConfiguration config)
        {
            // Only a Rooftop2 feature string with Gen "RZ", or Gen "RN" and Series "E", takes the
            // DARF path; Gen "RN" with any other series falls through to E4.
            if (fs is Rooftop2UnitFeatureString rt2 && (fs.Gen == "RZ" || (fs.Gen == "RN" && rt2.Series == "E")))
            {
                return new DARF.SoundEngine(fs, dao, units, config).CalculateSound();
            }

            // Default result
            return new E4.SoundEngine(fs, dao, units, config).CalculateSound();
        }

        #endregion
    }
}
