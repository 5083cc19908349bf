/*
 * Reports an update to one job: whether it conflicted, the current version, and an optional
 * version it conflicted against.
 */
namespace QUANOTO.DataAccess.Repository.Models.EcatCloud {
    public class JobUpdateResult {
        public Guid JobGuid { get; set; }
        public bool IsConflict { get; set; }
        public int CurrentVersionNumber { get; set; }
        public int? ConflictAgainstVersion { get; set; }
        public DateTime ProcessedDate { get; set; }
        public Guid ModifiedBy { get; set; }
    }
}
