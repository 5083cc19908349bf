/*
 * Submits one telemetry record wrapped with a command id, timestamp and URI; the record itself is
 * a TelemetryRecords instance.
 */
using QUANOTO.DataAccess.Repository.Models.EcatCloud;

namespace QUANOTO.DataAccess.Repository.Models.MessagingService.Contracts {
    public class SubmitTelemetry {
        #region Properties
        public Guid CommandId { get; set; }
        public DateTime TimeStamp { get; set; }
        public string URI { get; set; }
        public TelemetryRecords Telemetry { get; set; }
        #endregion
    }
}
