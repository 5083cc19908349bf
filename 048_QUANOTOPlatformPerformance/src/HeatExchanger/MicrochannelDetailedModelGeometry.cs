namespace QUANOTO.Platform.Performance.HeatExchanger
{
    /// <summary>
    /// Encapsulates the geometry of a <see cref="MicrochannelDetailedModel"/>.
    /// </summary>
    internal class MicrochannelDetailedModelGeometry
    {
        #region Properties

        /// <summary>
        ///Width, in mm
        /// </summary>
        public double ChannelWidth { get; set; }

        /// <summary>
        ///Height, in mm
        /// </summary>
        public double ChannelHeight { get; set; }

        /// <summary>
        ///Number of channels per tube
        /// </summary>
        public int ChannelsPerTube { get; set; }

        /// <summary>
        ///Number of tubes in the first pass
        /// </summary>
        public int TubesPass1 { get; set; }

        /// <summary>
        ///Number of tubes in the second pass
        /// </summary>
        public int TubesPass2 { get; set; }

        /// <summary>
        ///Number of tubes in the third pass
        /// </summary>
        public int TubesPass3 { get; set; }

        /// <summary>
        ///Number of tubes in the fourth pass
        /// </summary>
        public int TubesPass4 { get; set; }

        /// <summary>
        ///In inches
        /// </summary>
        public double TubeWidth { get; set; }

        /// <summary>
        ///In inches
        /// </summary>
        public double TubeLength { get; set; }
        /// <summary>
        ///In inches
        /// </summary>
        public double TubeHeight { get; set; }

        /// <summary>
        ///Number of fins per inch
        /// </summary>
        public double FinsPerInch { get; set; }

        /// <summary>
        ///Height of fin, in inches
        /// </summary>
        public double FinHeight { get; set; }

        /// <summary>
        ///Thickness of fin, in inches
        /// </summary>
        public double FinThickness { get; set; }

        /// <summary>
        ///Angle of louver, degrees
        /// </summary>
        public double LouverAngle { get; set; }

        /// <summary>
        ///Louver Pitch, in inches
        /// </summary>
        public double LouverPitch { get; set; }

        /// <summary>
        ///Louver Height, in inches
        /// </summary>
        public double LouverHeight { get; set; }
        #endregion

        #region Constructors
        /// <summary>
        /// All values default to zero; a zero TubeLength gives a zero face area and an infinite
        /// face velocity downstream.
        /// </summary>
        public MicrochannelDetailedModelGeometry()
        {
        }
        #endregion
    }
}
