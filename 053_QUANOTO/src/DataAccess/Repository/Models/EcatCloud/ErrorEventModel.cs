/*
 * Carries the details of one reported error: the message and inner message, stack trace, calling
 * method, price and build versions, feature and operating-condition strings, and an optional event
 * time.
 */
namespace QUANOTO.DataAccess.Repository.Models.EcatCloud {
    public class ErrorEventModel {
        public string ErrorMessage { get; set; }
        public string InnerErrorMessage { get; set; }
        public string ErrorStackTrace { get; set; }
        public string ClassMethodName { get; set; }
        public string PriceVersion { get; set; }
        public string BuildVersion { get; set; }
        public DateTime? EventDateTime { get; set; }
        public string FeatureString { get; set; }
        public string OperatingConditions { get; set; }
    }
}
