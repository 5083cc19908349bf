namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Damper sizing result. BladeQuantity is held as a double even though it is a count. Pressure
    /// drop is in inwg, whatever unit AirFlow uses.
    /// </summary>
    public class DamperOutput {
        #region Properties
        /// <summary>
        /// Airflow in damper (m3/s or CFM)
        /// </summary>
        public double AirFlow { get; set; }
        /// <summary>
        /// velocity of air at the opening (m/s or fpm)
        /// </summary>
        public double AirVelocity { get; set; }
        /// <summary>
        /// Length of the blade (inches)
        /// </summary>
        public double BladeLength { get; set; }
        /// <summary>
        /// Total number of blades 
        /// </summary>
        public double BladeQuantity { get; set; }
        /// <summary>
        /// Thickness of the blade (inches)
        /// </summary>
        public double BladeThickness { get; set; }
        /// <summary>
        /// width of the blade (inches)
        /// </summary>
        public double BladeWidth { get; set; }
        /// <summary>
        /// Total Free Area provided by window inside the damper (square m or square feet)
        /// </summary>
        public double FreeArea { get; set; }
        /// <summary>
        /// Pressure drop through the damper (inwg)
        /// </summary>
        public double PressureDropAirSide { get; set; }
        #endregion
    }
}
