namespace QUANOTO.Calculations.Domain.Objects.Fluids
{
    /// <summary>
    /// Enumeration containing all known water types.
    /// </summary>
    public enum WaterType
    {
        /// <summary>
        /// Unassigned value.
        /// </summary>
        Unassigned = 0,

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
        /// Methanol fluid type
        /// </summary>
        Methanol = 11,

        AirToWater = 12,

        Brine = 13,

        R134a = 14,

        ChilledWater = Water,

        Glycol = PropyleneGlycol,

        DI_Water = Water,

        Ethylene_Glycol = EthyleneGlycol,

        NotEnteringWater = 15
    }
}
