using QUANOTO.DataAccess.Models;

namespace QUANOTO.DataAccess.Repository.Models.EcatCloud {
    /// <summary>
    /// Sign-in settings of one service (CRM, ECatCloud, External, DataHub), one row of the cache
    /// database's AuthenticationService table. Authority is the token endpoint.
    /// </summary>
    public class AuthenticationService : EntityBase {
        public string ServiceName { get; set; }
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string TenantId { get; set; }
        public string Authority { get; set; }
        public string RedirectUri { get; set; }
        public string Scope { get; set; }
    }
}
