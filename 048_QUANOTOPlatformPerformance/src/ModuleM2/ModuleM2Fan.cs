/*
 * Makes the shared fan module available in the M2 family without adding behavior.
 */
using QUANOTO.Platform.Performance.Module;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Performance.ModuleM2
{
    internal class ModuleM2Fan : ModuleFan
    {
        public ModuleM2Fan(PerformanceConfiguration pConfig) : base(pConfig)
        {
        }
    }
}
