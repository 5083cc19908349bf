namespace QUANOTO.Calculations.Domain.Objects.Fluids
{
    /// <summary>
    /// Enumeration containing possible fluid states.
    /// </summary>
    public enum FluidState
    {
        /// <summary>
        /// Unassigned value.
        /// </summary>
        Unassigned = 0,

        /// <summary>
        /// Liquid only state.
        /// </summary>
        Liquid = 1,

        /// <summary>
        /// Saturated state - phase changing.
        /// </summary>
        Saturated = 2,

        /// <summary>
        /// Vapor only state.
        /// </summary>
        Vapor = 3,

        /// <summary>
        /// Glycol state
        /// </summary>
        Glycol = 4
    }
}
