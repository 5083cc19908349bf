namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Cabinet sizing result. Units vary, metric or imperial, so the record does not say which set
    /// it uses. Each pair of a face area and a velocity should satisfy velocity = AirFlow / area in
    /// the same units. For example, 2 m3/s through 0.5 m2 gives 4 m/s.
    /// </summary>
    public class CabinetOutput {
        #region Properties
        /// <summary>
        /// Pressure drop of selected cabinet (Pa or inwg)
        /// </summary>
        public double PressureDropCabinet { get; set; }
        /// <summary>
        /// Face area of the opening (square meter or sq. feet)
        /// </summary>
        public double FaceAreaOpening { get; set; }
        /// <summary>
        /// Velocity of the opening of selected cabinet (m/s or ft/s)
        /// </summary>
        public double VelocityOpening { get; set; }
        /// <summary>
        /// Face area of the air tunnel selected cabinet (square meter or sq. feet)
        /// </summary>
        public double FaceAreaAirTunnel { get; set; }
        /// <summary>
        /// Velocity of the airtunnel of selected cabinet (m/s or ft/s)
        /// </summary>
        public double VelocityAirTunnel { get; set; }
        /// <summary>
        /// Air flow entering the cabinet (m3/s or CFM)
        /// </summary>
        public double AirFlow { get; set; }
        /// <summary>
        /// Opening or face area Width (inches or m)
        /// </summary>
        public double WidthOpening { get; set; }
        /// <summary>
        /// Opening or face area Height (inches or m)
        /// </summary>
        public double HeightOpening { get; set; }
        /// <summary>
        /// Inside Duct Area Width of the air tunnel (inches or m)
        /// </summary>
        public double WidthAirTunnel { get; set; }
        /// <summary>
        /// Inside Duct Area Height of the air tunnel (inches or m)
        /// </summary>
        public double HeightAirTunnel { get; set; }
        #endregion
    }
}
