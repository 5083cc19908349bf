/*
 * Per-circuit result record tagged with its refrigeration system: total, sensible and latent
 * capacity, airflow, and entering and leaving refrigerant states, held as two separate pairs of
 * fluid stream outputs.
 */
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects {
    public class RefrigerationCircuitOutput {
        #region Properties        
        public RefrigerationSystemId SystemID { get; set; }
        public double CapacityTotal { get; set; }
        public double CapacitySensible { get; set; }
        public double CapacityLatent { get; set; }
        public double Airflow { get; set; }
        public FluidStreamOutput EnteringRefrigerant { get; set; }
        public FluidStreamOutput LeavingRefrigerant { get; set; }
        public FluidStreamOutput EnteringRefrigerantNew { get; set; }
        public FluidStreamOutput LeavingRefrigerantNew { get; set; }
        #endregion
    }
}
