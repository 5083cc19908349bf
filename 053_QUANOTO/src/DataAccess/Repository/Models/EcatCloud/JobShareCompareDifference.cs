/*
 * All string fields default to empty, so an unset difference reports blanks rather than null for
 * both tags, both feature strings and the difference type.
 */
namespace QUANOTO.DataAccess.Repository.Models.EcatCloud {
    /// <summary>
    /// Represents a single difference between two scenario versions
    /// </summary>
    public class JobShareCompareDifference {
        public string ScenarioName { get; set; } = string.Empty;
        public string CurrentTag { get; set; } = string.Empty;
        public string CompareTag { get; set; } = string.Empty;
        public string CurrentFeatureString { get; set; } = string.Empty;
        public string CompareFeatureString { get; set; } = string.Empty;
        public string DifferenceType { get; set; } = string.Empty;
    }
}
