using System.Collections.Generic;
using System.Linq;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Performance.Sound
{
    internal abstract class SoundEngine
    {
        internal FeatureString Fs;
        internal readonly PerformanceDAO Dao;
        internal readonly UnitPerformanceMode Unit;
        internal readonly PerformanceConfiguration Config;

        protected SoundEngine(FeatureString fs, PerformanceDAO dao, List<UnitPerformanceMode> units, PerformanceConfiguration config)
        {
            Fs = fs;
            Dao = dao;
            // Sound is always taken from the cooling mode. First throws if no unit has IsCooling
            // set.
            Unit = units.First(u => u.IsCooling);
            Config = config;
        }

        /// <summary>
        /// The process of calculating those intermediate values(Supply Path sound power, Surround path sound power) before the final results can be calculated    
        /// </summary>
        internal abstract SoundServiceResult CalculateSound();
    }
}
