/*
 * Submits one forecasting working job with the shared command id, timestamp and URI.
 */
using QUANOTO.EcatCloud.Application.Models;

namespace QUANOTO.DataAccess.Repository.Models.MessagingService.Contracts {
    public class SubmitWorkingJob {
        #region Properties
        public Guid CommandId { get; set; }
        public DateTime TimeStamp { get; set; }
        public string URI { get; set; }
        public ForecastingWorkingJob WorkingJob { get; set; }
        #endregion
    }
}
