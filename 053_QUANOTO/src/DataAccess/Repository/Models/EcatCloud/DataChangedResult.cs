/*
 * Describes one data change as text plus its modification timestamp.
 */
namespace QUANOTO.DataAccess.Repository.Models.EcatCloud {
    public class DataChangedResult {
        public string Description { get; set; } = string.Empty;
        public DateTime ModifiedDate { get; set; }
    }
}
