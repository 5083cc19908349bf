/*
 * Message asking to delete a snapshot job, carrying a command id, timestamp and target URI.
 */
namespace QUANOTO.DataAccess.Repository.Models.MessagingService.Contracts {
    public class DeleteSnapshotJob {
        #region Properties
        public Guid CommandId { get; set; }
        public DateTime TimeStamp { get; set; }
        public string URI { get; set; }
        #endregion
    }
}
