namespace QUANOTO.DataAccess.Repository.Models.EcatCloud {
    /// <summary>
    /// Request to rollback a job share to a previous version
    /// </summary>
    public class JobShareRollback {
        /// <summary>
        /// The version to return to, plus who requested the rollback and why.
        /// </summary>
        public int TargetVersion { get; set; }
        public string RollbackReason { get; set; } = string.Empty;
        public Guid RollbackBy { get; set; }
    }
}
