/*
 * Two constructors build the same client: one from an environment, the other from a ready
 * UrlHelper.
 */
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Helpers;

namespace QUANOTO.DataAccess.Repository.DataServices
{
    /// <summary>
    /// The CRM service: UrlHelper's BaseUrl, signed in with the CRM credentials.
    /// </summary>
    public class CrmHttpService : EcatHttpService
    {
        /// <summary>
        /// Builds a UrlHelper for the environment and hands it to the second constructor, so both
        /// paths sign in alike.
        /// </summary>
        public CrmHttpService(HttpClient httpClient, ApiEnvironmentEnum environment)
            : this(httpClient, new UrlHelper(environment))
        {
        }

        /// <summary>
        /// Passes UrlHelper's base URL, authority, client ID, secret and scopes, in that order, to
        /// the base constructor.
        /// </summary>
        public CrmHttpService(HttpClient httpClient, UrlHelper urlHelper)
            : base(httpClient, urlHelper.BaseUrl, urlHelper.ApiAuthority, urlHelper.ApiClientID, urlHelper.ApiSecret, urlHelper.ApiScopes)
        {
        }
    }
}
