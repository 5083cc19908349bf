/*
 * Has the same shape as the error event without the error fields: one info message with its
 * context and an optional timestamp.
 */
namespace QUANOTO.DataAccess.Repository.Models.EcatCloud {
    public class InfoEventModel {
        public string InfoMessage { get; set; }
        public string ClassMethodName { get; set; }
        public string PriceVersion { get; set; }
        public string BuildVersion { get; set; }
        public DateTime? EventDateTime { get; set; }
        public string FeatureString { get; set; }
        public string OperatingConditions { get; set; }
    }
}
