namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Base class for all heat exchangers.
    /// </summary>
    internal interface IHeatExchanger : IComponent
    {
        #region Attributes
        string Model { get; }
        /// <summary>
        /// Total, sensible and latent capacities are all in Btu per hour.
        /// </summary>
        double CapacityTotal_btuHOUR { get; }
        double CapacitySensible_btuHOUR { get; }
        double CapacityLatent_btuHOUR { get; }
        #endregion
    }
}
