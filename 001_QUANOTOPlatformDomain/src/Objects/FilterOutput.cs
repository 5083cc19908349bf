using System;

namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// One filter size in a bank, given by quantity and height × length × depth. Description is
    /// internal.
    /// </summary>
    public class FilterOutput {
        #region Fields
        #region Internal Fields
        /// <summary>
        /// Internal text label. It is not part of the public output.
        /// </summary>
        internal string Description;
        #endregion
        #endregion

        #region Properties
        /// <summary>
        /// Filter Rating type as string 
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// Number of Filters that would be used
        /// </summary>
        public int Quantity { get; set; }
        /// <summary>
        /// Height Dimension
        /// </summary>
        public double Height { get; set; }
        /// <summary>
        /// Length Dimension
        /// </summary>
        public double Length { get; set; }
        /// <summary>
        /// Depth (thickness) Dimension
        /// </summary>
        public double Depth { get; set; }
        /// <summary>
        /// Defines the standard velocity per filter type
        /// </summary>
        public double MaxVelocityAllowed { get; set; }
        #endregion
    }
}
