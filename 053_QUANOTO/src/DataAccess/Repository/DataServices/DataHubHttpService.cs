using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Helpers;

namespace QUANOTO.DataAccess.Repository.DataServices
{
    /// <summary>
    /// The DataHub service: UrlHelper's DataHubApiUrl, signed in with the DataHub credentials.
    /// </summary>
    public class DataHubHttpService : EcatHttpService, IDataHubHttpService
    {
        public DataHubHttpService(HttpClient httpClient, ApiEnvironmentEnum environment)
            : this(httpClient, new UrlHelper(environment))
        {
        }

        public DataHubHttpService(HttpClient httpClient, UrlHelper urlHelper)
            : base(httpClient, urlHelper.DataHubApiUrl, urlHelper.DataHubAuthority, urlHelper.DataHubClientId, urlHelper.DataHubClientSecret, urlHelper.DataHubScopes)
        {
        }
    }
}
