using System.Collections.Generic;
using QUANOTO.Platform.Domain.Enum;
namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Water-to-refrigerant heat exchanger result. Fluid pressure drop is given in both psi and ft.
    /// </summary>
    public class HeatExchangerWaterToRefrigerantOutput {
        #region Constructors
        /// <summary>
        /// Starts with an empty circuit list, so RefrigerationCircuits is never null after
        /// construction. CoilGeometry is still null.
        /// </summary>
        public HeatExchangerWaterToRefrigerantOutput() {
            RefrigerationCircuits = new List<RefrigerationCircuitOutput>();
        }
        #endregion
        #region Properties
        /// <summary>
        /// Heat Exchanger AHRI Selections
        /// </summary>
        public string HeatExchangerModel { get; set; }
        /// <summary>
        /// Allow the COndensing Unit to serve its function for multiple refrigeration circuits.
        /// </summary>
        public List<RefrigerationCircuitOutput> RefrigerationCircuits { get; set; }
        /// <summary>
        /// Total Capacity of the coil based on latent and sensible input.
        /// </summary>
        public double CapacityTotal { get; set; }
        /// <summary>
        /// Sensible heat capacity of the system
        /// </summary>
        public double CapacitySensible { get; set; }
        /// <summary>
        /// latent heat capacity of system
        /// </summary>
        public double CapacityLatent { get; set; }

        /// <summary>
        /// Heat Exchanger Fluid Pressure Drop (psi)
        /// </summary>
        public double FluidPressureDrop_psi { get; set; }
        /// <summary>
        /// Fluid Inside Heat Exchanger Entering Point
        /// </summary>
        public FluidStreamOutput FluidEntering { get; set; }

        /// <summary>
        /// Fluid inside Heat Exchange Leaving Point
        /// </summary>
        public FluidStreamOutput FluidLeaving { get; set; }

        /// <summary>
        /// The geometry of the coil... will be sent in a list so it can be populated as a dropdown menu
        /// </summary>
        public Dictionary<string, string> CoilGeometry { get; set; }
        /// <summary>
        /// Heat Exchanger Fluid Pressure Drop (ft)
        /// </summary>
        public double FluidPressureDrop_ft { get; set; }
        #endregion
    }
}
