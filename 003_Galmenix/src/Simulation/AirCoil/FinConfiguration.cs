namespace Galmenix.Simulation.AirCoil {
    using System;

    /// <summary>
    /// Describes available fin types and geometries when using an air coil.
    /// </summary>
    public sealed class FinConfiguration {

        /// <summary>
        /// Gets or sets the fin type applied to the heat exchanger design.
        /// </summary>
        public FinType Type { get; set; }

        /// <summary>
        /// Gets or sets the fin geometry applied to the heat exchanger design.
        /// </summary>
        public FinGeometry Geometry { get; set; }

        /// <summary>
        /// Gets or sets the quantity of fins per unit length, expressed in fins per meter.
        /// </summary>
        public Double FinPitch { get; set; }

    }

}
