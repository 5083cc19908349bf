namespace QUANOTO.Calculations.Domain.Objects.Fluids
{
    /// <summary>
    /// Enumeration containing all known fluid types.
    /// </summary>
    public enum FluidType
    {
        /// <summary>
        /// Unassigned value.
        /// </summary>
        Unassigned = 0,

        /// <summary>
        /// R-22 fluid type.
        /// </summary>
        R22 = 1,

        /// <summary>
        /// R-410A fluid type.
        /// </summary>
        R410A = 2,

        /// <summary>
        /// R-134a fluid type.
        /// </summary>
        R134A = 3,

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
        R407C = 7,

        /// <summary>
        /// Water fluid type.
        /// </summary>
        Water = 8,

        /// <summary>
        /// Propylene Glycol fluid type.
        /// </summary>
        PropyleneGlycol = 9,

        /// <summary>
        /// Ethylene Glycol fluid type.
        /// </summary>
        EthyleneGlycol = 10,

        /// <summary>
        /// Methanol fluid type.
        /// </summary>
        Methanol = 11
    }
}
