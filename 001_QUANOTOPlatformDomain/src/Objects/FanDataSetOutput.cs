using System.Collections.Generic;

namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Fan performance curve at one RPM and one inlet air state. StallLine and SystemCurve are
    /// internal and stay null until filled.
    /// </summary>
    public class FanDataSetOutput {
        #region Fields
        #region Internal Fields
        /// <summary>
        /// Curve to calculate the stall line
        /// </summary>
        internal List<FanPointOutput> StallLine;
        /// <summary>
        /// Curve to calculate the system curve
        /// </summary>
        internal List<FanPointOutput> SystemCurve;
        /// <summary>
        /// Lowest-airflow point before the fan stalls, and the static pressure with the duct
        /// blocked.
        /// </summary>
        internal FanPointOutput MinimumAirflowBeforeStall;
        internal double BlockedDuctMaxStaticPressure_inwg;
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Point of maximum airflow on the curve, at zero static pressure or free delivery.
        /// </summary>
        public FanPointOutput AirflowFreeDeliveryPoint { get; set; }
        public PsychrometricPointOutput AirInlet { get; set; }
        /// <summary>
        /// Points spaced along the system curve that will be used to automatically calculate the turn down outside of the specified range of these data points
        /// </summary>
        public List<FanPointOutput> DataPoints { get; set; }
        /// <summary>
        /// The calculate speed the fan is rotating when these points are achievable
        /// </summary>
        public double RPM { get; set; }
        /// <summary>
        /// The maximum pressure base point used for accurate linear interpolation due to difficulty in interpolating at a desired static pressure
        /// </summary>
        public FanPointOutput StaticPressureBaseMaxPoint { get; set; }
        #endregion
    }
}
