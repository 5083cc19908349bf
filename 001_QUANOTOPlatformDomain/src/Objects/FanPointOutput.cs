using QUANOTO.Platform.Domain.Interface;

namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// One point on a fan curve: airflow in cfm, BHP, efficiency, RPM and static pressure in inwg.
    /// </summary>
    public class FanPointOutput {
        #region Fields
        #region Internal Fields
        /// <summary>
        /// Internal constant for efficiency calculation. Do not change it without matching the code
        /// that uses it.
        /// </summary>
        internal const double EfficiencyConversionFactor = 0.00015764635876235484;
        #endregion
        #endregion
        #region Properties
        /// <summary>
        /// Airflow at the flow condition (cfm)
        /// </summary>
        public double Airflow { get; set; }
        /// <summary>
        /// Fan power (BHP)
        /// </summary>
        public double BrakeHorsepower { get; set; }
        /// <summary>
        /// Fan Efficiency(%)
        /// </summary>
        public double Efficiency { get; set; }
        /// <summary>
        /// Fan Rotations per minute (RPM)
        /// Fan Speed (1/min/rev)
        /// </summary>
        public double RPM { get; set; }
        /// <summary>
        /// Fan Static Pressure (inwg)
        /// </summary>
        public double StaticPressure { get; set; }
        #endregion
    }
}
