/*
 * Specializes the shared energy recovery module for M2, forwarding configuration, module id and
 * the air-to-air heat exchanger to the base constructor without adding behavior.
 */
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Performance.HeatExchanger;
using QUANOTO.Platform.Performance.Module;

namespace QUANOTO.Platform.Performance.ModuleM2
{
    internal class ModuleM2EnergyRecovery : ModuleEnergyRecovery
    {
        public ModuleM2EnergyRecovery(PerformanceConfiguration config, ModuleID id, IHeatExchangerAirToAir hx)
            : base(config, id, hx)
        {

        }
    }
}
