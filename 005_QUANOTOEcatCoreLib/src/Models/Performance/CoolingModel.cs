namespace QUANOTO.Ecat.CoreLib.Models.Performance
{
    /// <summary>
    /// Represents a cooling performance value with a descriptive name,
    /// gross units, and net values.
    /// </summary>
    public class CoolingModel
    {
        /// <summary>
        /// The descriptive name of the cooling performance metric
        /// (e.g., "Total Capacity").
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The cooling capacity in gross units.
        /// </summary>
        public string GrossValue { get; set; }

        /// <summary>
        /// The cooling capacity in net units.
        /// </summary>
        public string NetValue { get; set; }

        public CoolingModel()
        {
            
        }

        public CoolingModel(string name, string grossValue, string netValue)
        {
            Name = name;
            // Null gross or net values become empty strings, but the parameterless constructor
            // leaves all three properties null.
            GrossValue = grossValue ?? "";
            NetValue = netValue ?? "";
        }
    }
}
