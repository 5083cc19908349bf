namespace QUANOTO.Calculations.Domain.Objects.Fluids
{
    /// <summary>
    /// Enumeration containing all known compressible fluid types.
    /// </summary>
    public enum CompressibleFluidType
    {
        /// <summary>
        /// Unassigned value.
        /// </summary>
        Unassigned = 0,

        /// <summary>
        /// R22 fluid type.
        /// </summary>
        R22 = 1,

        /// <summary>
        /// R410A fluid type.
        /// </summary>
        R410A = 2,

        /// <summary>
        /// R134a fluid type.
        /// </summary>
        R134a = 3,

        /// <summary>
        /// Air fluid type.
        /// </summary>
        Air = 4,

        /// <summary>
        /// R12 fluid type.
        /// </summary>
        R12 = 5,

        /// <summary>
        /// R404A fluid type.
        /// </summary>
        R404A = 6,

        /// <summary>
        /// R407C fluid type.
        /// </summary>
        R407C = 7
    }
}
