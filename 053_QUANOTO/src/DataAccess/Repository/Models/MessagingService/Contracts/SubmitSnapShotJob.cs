/*
 * Submits one forecasting snapshot job along with the shared command id, timestamp and URI fields.
 */
using QUANOTO.EcatCloud.Application.Models;

namespace QUANOTO.DataAccess.Repository.Models.MessagingService.Contracts {
    public class SubmitSnapShotJob {
        #region Properties
        public Guid CommandId { get; set; }
        public DateTime TimeStamp { get; set; }
        public string URI { get; set; }
        public ForecastingSnapshotJob SnapshotJob { get; set; }
        #endregion
    }
}
