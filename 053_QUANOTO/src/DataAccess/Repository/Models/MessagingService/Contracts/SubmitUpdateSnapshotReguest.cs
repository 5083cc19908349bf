/*
 * Submits a batch of snapshot update requests under one command id, timestamp and URI; the
 * sequence starts null.
 */
using QUANOTO.EcatCloud.Contracts.Request;

namespace QUANOTO.DataAccess.Repository.Models.MessagingService.Contracts {
    public class SubmitUpdateSnapshotReguest {
        #region Properties
        public Guid CommandId { get; set; }
        public DateTime TimeStamp { get; set; }
        public string URI { get; set; }
        public IEnumerable<UpdateSnapshotReguest_V2> UpdateSnapshotJobs { get; set; }
        #endregion
    }
}
