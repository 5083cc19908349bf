using System;

namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Filter selection for an air mixer. It has the same shape as FilterOutput, but it holds no
    /// Description field.
    /// </summary>
    public class AirMixerOutput {
        /// <summary>
        /// Filter Rating type as string 
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// Number of Filters that would be used in the air mixer
        /// </summary>
        public int Quantity { get; set; }
        /// <summary>
        /// Height (inch) of a single Filter in the filter mixer
        /// </summary>
        public double Height { get; set; }
        /// <summary>
        /// Length (inch) of a single Filter in the filter mixer
        /// </summary>
        public double Length { get; set; }
        /// <summary>
        /// Depth (inch) of the Filter in the filter mixer
        /// </summary>
        public double Depth { get; set; }
        /// <summary>
        /// Maximum Velocity Allowed in m/s
        /// </summary>
        public double MaxVelocityAllowed { get; set; }
    }
}
