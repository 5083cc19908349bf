using System.Collections.Generic;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Refrigerant coil module holding an indoor coil, an optional reheat coil, and their shared
    /// refrigerant.
    /// </summary>
    public class ModuleRefrigerantCoilOutput : ModuleOutput {
        #region Properties
        public HeatExchangerAirToRefrigerantOutput IndoorCoil { get; set; }
        public HeatExchangerAirToRefrigerantOutput ReheatCoil { get; set; }
        /// <summary>
        /// This should match the Refrigerant set on each coil. Nothing here enforces that.
        /// </summary>
        public FluidType Refrigerant { get; set; }
        /// <summary>
        /// Volumes per circuit of the selected refrigerant coil.
        /// </summary>
        internal List<RefrigerationCircuitVolume> VolumesPerCircuit_in3 { get; set; } = new List<RefrigerationCircuitVolume>();

        /// <summary>
        /// Capacities of the circuits within the coil.
        /// </summary>
        internal List<RefrigerationCircuitCapacity> CapacitiesPerCircuit_btuHR { get; set; } = new List<RefrigerationCircuitCapacity>();
        #endregion
    }
}
