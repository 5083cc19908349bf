/*
 * One telemetry event: email, time, type and detail.
 */
using System.ComponentModel.DataAnnotations;

namespace QUANOTO.DataAccess.Repository.Models.EcatCloud {
    public class TelemetryRecords {
        public int Id { get; set; }
        /// <summary>
        /// Checked only when data annotation validation runs; assigning a malformed value is not
        /// blocked.
        /// </summary>
        [EmailAddress]
        public string EmailAddress { get; set; }
        public DateTime EventDateTime { get; set; }
        public string EventDetail { get; set; }
        public string EventType { get; set; }
    }
}
