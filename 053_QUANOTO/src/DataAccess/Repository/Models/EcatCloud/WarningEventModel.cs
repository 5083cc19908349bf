using System.Text.Json.Nodes;

namespace QUANOTO.DataAccess.Repository.Models.EcatCloud
{
    /// <summary>
    /// WarningEventModel class
    /// </summary>
    public class WarningEventModel
    {
        /// <summary>
        /// Gets or sets the warning message.
        /// </summary>
        public string WarningMessage { get; set; }

        /// <summary>
        /// Gets or sets the class method name
        /// </summary>
        public string ClassMethodName { get; set; }

        /// <summary>
        /// Gets or sets the price version
        /// </summary>
        public string PriceVersion { get; set; }

        /// <summary>
        /// Gets or sets the build version
        /// </summary>
        public string BuildVersion { get; set; }

        /// <summary>
        /// Gets or sets the feature string
        /// </summary>
        public string FeatureString { get; set; }

        /// <summary>
        /// Gets or sets the operating conditions
        /// </summary>
        public string OperatingConditions { get; set; }
    }
}
