/*
 * Holds a refrigerant coil module result: the indoor and reheat coils, per-circuit volumes and
 * capacities, and the refrigerant. Both circuit lists start empty rather than null.
 */
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain
{
  internal class ModuleRefrigerantCoilOutput : ModuleOutput
  {
    internal HeatExchangerAirToRefrigerantOutput IndoorCoil;
    internal HeatExchangerAirToRefrigerantOutput ReheatCoil;
    internal List<RefrigerationCircuitVolume> VolumesPerCircuit_in3 = new List<RefrigerationCircuitVolume>();
    internal List<RefrigerationCircuitCapacity> CapacitiesPerCircuit_btuHOUR = new List<RefrigerationCircuitCapacity>();
    internal FluidType Refrigerant;
  }
}
