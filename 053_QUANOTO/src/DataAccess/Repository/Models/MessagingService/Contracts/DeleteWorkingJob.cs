/*
 * Uses the same three-field message shape to delete a working job.
 */
namespace QUANOTO.DataAccess.Repository.Models.MessagingService.Contracts {
    public class DeleteWorkingJob {
        #region Properties
        public Guid CommandId { get; set; }
        public DateTime TimeStamp { get; set; }
        public string URI { get; set; }
        #endregion
    }
}
