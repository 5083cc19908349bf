/*
 * Reports a rollback of one job: the version restored, the version replaced, and the resulting
 * current version number, with the reason, time and actor.
 */
namespace QUANOTO.DataAccess.Repository.Models.EcatCloud {
    public class JobRollbackResult {
        public Guid JobGuid { get; set; }
        public int RolledBackToVersion { get; set; }
        public int RolledBackFromVersion { get; set; }
        public int CurrentVersionNumber { get; set; }
        public string RollbackReason { get; set; }
        public DateTime ProcessedDate { get; set; }
        public Guid ModifiedBy { get; set; }
    }
}
