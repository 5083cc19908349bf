/*
 * Provides the shared diverting-air module for M2, only passing its configuration to the base
 * constructor.
 */
using QUANOTO.Platform.Performance.Module;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Performance.ModuleM2
{
    internal class ModuleM2DivertingAir : ModuleDivertingAir
    {
        public ModuleM2DivertingAir(PerformanceConfiguration pConfig) : base(pConfig)
        {
        }
    }
}
