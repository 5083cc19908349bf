namespace Galmenix.Simulation.AirCoil {
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines the properties necessary to generate a tube grid.
    /// </summary>
    [DataContract]
    public sealed class TubeGrid {

        /// <summary>
        /// Gets or sets the grid layout used by the configuration.
        /// </summary>
        [DataMember(Name="Layout")]
        public TubeGridLayout Layout { get; set; }

        /// <summary>
        /// Gets or sets the number of independent tube banks used in the heat exchanger, which are layered behind the first tube bank.
        /// </summary>
        [DataMember(Name="Banks")]
        public Int32 Banks { get; set; }

        /// <summary>
        /// Gets or sets the number of tubes on each independent tube bank, which are arranged in a row facing the air stream.
        /// </summary>
        [DataMember(Name="Rows")]
        public Int32 Rows { get; set; }

        /// <summary>
        /// Gets or sets the transverse spacing (measured in meters) between each consecutive tube row, expressed in meters.
        /// </summary>
        [DataMember(Name="Pt")]
        public Double TransverseSpacing { get; set; }

        /// <summary>
        /// Gets or sets the longitudinal spacing (measured in meters) between each tube bank, measured in meters.
        /// </summary>
        [DataMember(Name="Pl")]
        public Double LongitudinalSpacing { get; set; }

    }
}
