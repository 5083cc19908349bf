using QUANOTO.Platform.Fluid;

namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Fluid point plus flow: mass flow in lb/hr and volumetric flow in gpm.
    /// </summary>
    public class FluidStreamOutput : FluidPointOutput {
        #region Properties
        /// <summary>
        /// Mass Flow Rates measure in lb/hr
        /// </summary>
        public double Massflow { get; set; }
        /// <summary>
        /// Volumetric Flow flow rate in gallons per minute. gpm.
        /// </summary>
        public double VolumetricFlow { get; set; }
        #endregion
        #region Constructors
        /// <summary>
        /// Specific output for a fluid in a stream. 
        /// </summary>
        internal FluidStreamOutput() : base() { }
        /// <summary>
        /// The base constructor runs first and can throw for an unsupported fluid type before the
        /// flows are set.
        /// </summary>
        internal FluidStreamOutput(FluidStreamPoint point) : base(point) {
            Massflow = point.FlowRateMass_lbmHOUR;
            VolumetricFlow = point.FlowRateVolumetric_gpm;
        }
        #endregion
    }
}
