namespace QUANOTO.Calculations.Domain.Objects.Fluids
{
    /// <summary>
    /// Enumeration of engine types that calculate fluid properties.
    /// </summary>
    public enum FluidEngineType
    {
        /// <summary>
        /// Unassigned value.
        /// </summary>
        Unassigned = 0,
        
        /// <summary>
        /// Ecat engine type.
        /// </summary>
        Ecat = 1,
        
        /// <summary>
        /// EES engine type.
        /// </summary>
        Ees = 2
    }
}
