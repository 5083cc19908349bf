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
    /// Abstract class for calculating sound for different engine objections
    /// </summary>
    internal abstract class SoundEngine
    {
        internal FeatureString Fs;
        internal readonly PerformanceDAO Dao;
        internal readonly UnitPerformanceMode Mode;
        internal readonly PerformanceConfiguration Config;

        /// <summary>
        /// Each engine type works out its own sound result using the cooling mode picked in the
        /// constructor.
        /// </summary>
        internal abstract SoundServiceResult CalculateSound();

        protected SoundEngine(FeatureString fs, PerformanceDAO dao, List<UnitPerformanceMode> modes, PerformanceConfiguration config)
        {
            Fs = fs;
            Dao = dao;
            // The first cooling mode is taken for max fan speed. First throws if no mode is
            // cooling.
            Mode = modes.First(m => m.IsCooling);//always do this for max fan speed
            Config = config;
        }
    }
}
