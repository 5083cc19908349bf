using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Base record for air-side coils. Total capacity is sensible plus latent. For example, 30 000
    /// + 10 000 = 40 000 Btu/hr.
    /// </summary>
    public class HeatExchangerAirToSomethingOutput {
        #region Properties

        /// <summary>
        /// Pressure drop selected through the inside coil
        /// </summary>
        public double PressureDropAirSide { get; set; }

        /// <summary>
        /// Latent capacity across the indoor coil (O.A latent + Return Air Latent)
        /// </summary>
        public double CapacityLatentIndoorCoil { get; set; }

        /// <summary>
        /// Sensible capacity across the inside coil (O.A Sensible + Return Air Sensible)
        /// </summary>
        public double CapacitySensibleIndoorCoil { get; set; }

        /// <summary>
        /// Total capacity across the indoor coil (Capacity Sensible + Capacity Latent)
        /// </summary>
        public double CapacityTotalIndoorCoil { get; set; }

        /// <summary>
        /// The air that entered the coil.
        /// Mixed Air Stream.
        /// </summary>
        public AirStreamOutput AirStreamEnteringIndoorHeatExhanger { get; set; }

        /// <summary>
        /// The air that leaves the coil.
        /// Leaving Air Stream.
        /// </summary>
        public AirStreamOutput AirStreamLeavingIndoorHeatExhanger { get; set; }

        /// <summary>
        /// The coils used in this coil.
        /// n sized coils
        /// </summary>
        public string CoilModel { get; set; }

        /// <summary>
        /// The quantity of coils used in this coil.
        /// </summary>
        public int CoilQuantity { get; set; }

        /// <summary>
        /// the coil inside velocity measured in FPM
        /// </summary>
        public double VelocityAirSide_ftMIN { get; set; }

        /// <summary>
        /// the coil face area of the coil measured in SQ FPM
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
        /// Defines how the heat exchanger will run while the system is in heat pump mode.
        /// </summary>
        public HeatSizingMode HeatSizingModeForHeatPump { get; set; }
        #endregion
    }
}
