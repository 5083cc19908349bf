namespace Galmenix.Units {
    /// <summary>
    /// Describes a type that performs mathematic operations on data values given in units of measure.
    /// </summary>
    public interface IUnit {

        /// <summary>
        /// Gets the key of the unit of measure.
        /// </summary>
        string Key { get; }

        /// <summary>
        /// Gets the name of the unit of measure.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the plural name of the unit of measure.
        /// </summary>
        string PluralName { get; }

        /// <summary>
        /// Gets the symbol of the unit of measure.
        /// </summary>
        string Symbol { get; }

    }

}
