namespace QUANOTO.Platform.Domain.Objects {
    /// <summary>
    /// Result of the connection sizing for one refrigeration system. The sizes are held as strings,
    /// so callers cannot do arithmetic on them without parsing.
    /// </summary>
    public class ConnectionSizesRefrigerationPiping {
        #region Properties
        /// <summary>
        /// Which refrigeration system is returned
        /// </summary>
        public int SystemNumber { get; set; }
        /// <summary>
        /// Calculated Suction Connection Size in inches
        /// </summary>
        public string SuctionConnectionSize { get; set; }
        /// <summary>
        /// Calculated Liquid Connection Size in inches
        /// </summary>
        public string LiquidConnectionSize { get; set; }
        /// <summary>
        /// Calculated HGB Connection Size in inches
        /// </summary>
        public string HGBConnectionSize { get; set; }
        /// <summary>
        /// Calculated Reheat Connection Size in inches
        /// </summary>
        public string ReheatConnectionSize { get; set; }
        #endregion
    }
}
