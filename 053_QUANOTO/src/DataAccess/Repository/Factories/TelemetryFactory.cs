using QUANOTO.DataAccess.Repository.Models.EcatCloud;

namespace QUANOTO.DataAccess.Repository.Factories
{
    /// <summary>
    /// Builds the telemetry records sent to the eCat cloud; without an event time the record is
    /// stamped now (UTC).
    /// </summary>
    public static class TelemetryFactory
    {
        public static TelemetryRecords Create(string emailAddress, string eventType, string eventDetail, DateTime? eventDateTime)
            => new TelemetryRecords
            {
                EmailAddress = emailAddress,
                EventType = eventType,
                EventDetail = eventDetail,
                EventDateTime = eventDateTime ?? DateTime.UtcNow
            };
    }
}
