namespace Galmenix.Units {
    /// <summary>
    /// Enumerates units systems.
    /// </summary>
    public enum UnitSystem {

        /// <summary>
        /// The metric system.
        /// </summary>
        Metric,

        /// <summary>
        /// The imperial system.
        /// </summary>
        Imperial

    }

}
