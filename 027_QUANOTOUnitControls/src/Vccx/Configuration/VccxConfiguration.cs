using System.Xml.Serialization;

namespace QUANOTO.UnitControls.Vccx.Configuration {
    /// <summary>
    /// Class for representing a Vccx Configuration
    /// </summary>
    public class VccxConfiguration : ControlsConditions {
        /// <summary>
        /// Holds the raw Byte column value read from the configuration row.
        /// </summary>
        public string ConfigByte = string.Empty;
        /// <summary>
        /// Part numbers that will be added to parts list
        /// </summary>
        public string Parts = string.Empty;
        /// <summary>
        /// FillConfiguration never sets this field.
        /// </summary>
        public string Points = string.Empty;
    }

    /// <summary>
    /// List of Vccx Configurations
    /// </summary>
    public class VccxConfigurations : List<VccxConfiguration> { }
}
