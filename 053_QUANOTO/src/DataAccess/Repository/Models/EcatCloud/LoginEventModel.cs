/*
 * Captures one login event: the user, role, status, an optional expiry, an authentication flag,
 * device, price and build versions, and an optional event time.
 */
namespace QUANOTO.DataAccess.Repository.Models.EcatCloud {
    public class LoginEventModel {
        public string UserName { get; set; }
        public string Role { get; set; }
        public string Status { get; set; }
        public DateTime? ExpireDate { get; set; }
        public bool IsAuthenticated { get; set; }
        public string Device { get; set; }
        public string PriceVersion { get; set; }
        public string BuildVersion { get; set; }
        public DateTime? EventDateTime { get; set; }
    }
}
