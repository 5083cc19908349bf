using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Domain.Objects
{
    /// <summary>
    /// Holds the indoor-coil, reheat and compressor results shared by the air-to-air and
    /// air-to-water packages. Each subclass adds only its own outdoor-side results.
    /// </summary>
    public class RefrigerationPackageAirToSomethingOutput
    {
        /// <summary>
        /// This is an internal field rather than a property, so it is left out of the public
        /// surface shared by both subclasses.
        /// </summary>
        internal double CapacityIndoorRefrigerant_btuHOUR;

        #region Indoor Coil
        /// <summary>
        /// The air side pressure drop of air flowing through the indoor coil in inches of water.
        /// </summary>
        public double PressureDropAirSideIndoorHx { get; set; }
        /// <summary>
        /// The latent capacity of the indoor coil in btu/h.
        /// </summary>
        public double CapacityLatentIndoorCoil_btuHR { get; set; }
        /// <summary>
        /// The sensible capacity of the indoor coil in btu/h.
        /// </summary>
        public double CapacitySensibleIndoorCoil_btuHR { get; set; }
        /// <summary>
        /// The total capacity of the indoor coil in btu/h.
        /// </summary>
        public double CapacityTotalIndoorCoil_btuHR { get; set; }
        /// <summary>
        /// The circuit latent capacities of the indoor coil in btu/h.
        /// </summary>
        public List<double> CapacitiesCircuitLatentIndoorCoil_btuHR { get; set; }
        /// <summary>
        /// The circuit sensible capacities of the indoor coil in btu/h.
        /// </summary>
        public List<double> CapacitiesCircuitSensibleIndoorCoil_btuHR { get; set; }
        /// <summary>
        /// The circuit total capacities of the indoor coil in btu/h.
        /// </summary>
        public List<double> CapacitiesCircuitTotalIndoorCoil_btuHR { get; set; }
        /// <summary>
        /// The state conditions of the indoor air entering the indoor heat exchanger before conditioning.
        /// </summary>
        public AirStreamOutput AirStreamEnteringIndoorHeatExchanger { get; set; }
        /// <summary>
        /// The state conditions of the indoor air leaving the indoor heat exchanger after conditioning.
        /// </summary>
        public AirStreamOutput AirStreamLeavingIndoorHeatExchanger { get; set; }
        /// <summary>
        /// The refrigerant used in the indoor coil.
        /// </summary>
        public FluidType Refrigerant { get; set; }
        /// <summary>
        /// The air side velocity of the air flowing through the indoor coil in ft/min.
        /// </summary>
        public double VelocityAirSide_ftMIN { get; set; }
        /// <summary>
        /// The face area of the indoor coil in ft^2.
        /// </summary>
        public double FaceAreaCoil_ft2 { get; set; }
        /// <summary>
        /// The number of fins per inch of the indoor coil.
        /// </summary>
        public double FinsPerInchCoil { get; set; }
        /// <summary>
        /// The number of rows in the indoor coil.
        /// </summary>
        public double RowsCoil { get; set; }
        #endregion

        /// <summary>
        /// The heat sizing mode for the heat pump -- or another way to describe the application.
        /// </summary>
        public HeatSizingMode HeatSizingModeForHeatPump { get; set; }
        /// <summary>
        /// Capacity total at the reheat coil in BTU/HR
        /// </summary>
        public double CapacityTotalReheatCoil_btuHR { get; set; }
        /// <summary>
        /// State at air stream leaving of reheat heat exchanger
        /// </summary>
        public AirStreamOutput AirStreamLeavingReheatHeatExchanger { get; set; }
        /// <summary>
        /// Air side pressure drop (in.w.c.) from reheat coil
        /// </summary>
        public double? PressureDropAirSideReheatHx { get; set; }

        #region Compressor
        /// <summary>
        /// CompressorModulationValue and CompressorModulationFraction are two separate settable
        /// values, and nothing in this class keeps them consistent with each other.
        /// </summary>
        public double CompressorModulationValue { get; set; }
        public double CompressorModulationFraction { get; set; }
        #endregion
    }
}
