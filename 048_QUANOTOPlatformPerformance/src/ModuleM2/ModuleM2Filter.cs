/*
 * Exposes the shared filter module as an M2 module; the constructor only forwards its
 * configuration.
 */
using QUANOTO.Platform.Performance.Module;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Performance.Fan;

namespace QUANOTO.Platform.Performance.ModuleM2
{
    internal class ModuleM2Filter : ModuleFilter
    {
        public ModuleM2Filter(PerformanceConfiguration config) : base(config)
        {
        }
    }
}
