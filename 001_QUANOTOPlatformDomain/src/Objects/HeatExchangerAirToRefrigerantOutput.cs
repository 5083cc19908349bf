using System.Collections.Generic;
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Air-to-refrigerant coil selection. Capacities are in Btu/hr, face area is in ft² and
    /// velocity is in ft/min.
    /// </summary>
    public class HeatExchangerAirToRefrigerantOutput {
        #region Internal Properties
        /// <summary>
        /// Volume of the coil itself
        /// </summary>
        internal double VolumePerCoil_in3 { get; set; }
        #endregion
        #region Properties
        /// <summary>
        /// Part Number of the selected coil
        /// </summary>
        public string CoilModel { get; set; }

        /// <summary>
        /// The quantity of indoor coils
        /// </summary>
        public int CoilQuantity { get; set; }
        /// <summary>
        /// the geometry of the coil... will be sent in a list so it can be populated as a dropdown menu
        /// </summary>
        public Dictionary<string, string> CoilGeometry { get; set; }
        /// <summary>
        /// Allow the COndensing Unit to serve its function for multiple refrigeration circuits.
        /// </summary>
        public List<RefrigerationCircuitOutput> RefrigerationCircuits { get; set; } = new List<RefrigerationCircuitOutput>();

        /// <summary>
        /// Units (BTU/hr)
        /// Total Capacity of the coil based on latent and sensible input.
        /// </summary>
        public double CapacityTotal { get; set; }
        /// <summary>
        /// Sensible Heat Capacity of the System
        /// </summary>
        public double CapacitySensible { get; set; }
        /// <summary>
        /// According to Table 3
        /// </summary>
        public double CapacityLatent { get; set; }
        /// <summary>
        /// AIR ENTERING
        /// </summary>
        public AirStreamOutput AirEntering { get; set; }
        /// <summary>
        /// Air leaving
        /// </summary>
        public AirStreamOutput AirLeaving { get; set; }

        /// <summary>
        /// (inwg)
        /// indoorcoil pressure drop that is required.
        /// </summary>
        public double PressureDropAirSide { get; set; }

        /// <summary>
        /// Refrigeration object containing refrigeration inputs and specifications.
        /// </summary>
        public FluidType Refrigerant { get; set; }

        /// <summary>
        /// (FPM)
        /// </summary>
        public double VelocityAirSide_ftMIN { get; set; }

        /// <summary>
        /// (sfm)
        /// </summary>
        public double FaceAreaCoil_ft2 { get; set; }

        /// <summary>
        /// FINS PER INCH OF THE COIL
        /// </summary>
        public double FinsPerInchCoil { get; set; }

        /// <summary>
        /// number of rows
        /// </summary>
        public double RowsCoil { get; set; }
        /// <summary>
        /// Coil effectiveness. It has no summary here.
        /// </summary>
        public double Effectiveness { get; set; }

        /// <summary>
        /// Volumes of the circuits within the coil.
        /// </summary>
        internal List<RefrigerationCircuitVolume> VolumesPerCircuit_in3 { get; set; } = new List<RefrigerationCircuitVolume>();
        #endregion
    }
}
