/*
 * Gets an app-only access token from Azure AD for a chosen environment's API, using the client ID,
 * secret, tenant, redirect URI and scopes supplied by UrlHelper.
 */
using QUANOTO.DataVerseApiShare.Enums;
using QUANOTO.DataVerseApiShare.Helpers;
using Microsoft.Identity.Client;

namespace QUANOTO.DataVerseApiService.Services
{
    public static class AuthService
    {
        internal static AuthenticationResult GetTokenForApi(ApiEnviromentEnum apiEnviroment)
        {
            UrlHelper urlHelper = new(apiEnviroment);

            var app = ConfidentialClientApplicationBuilder
                .Create(urlHelper.ApiClientID)
                .WithClientSecret(urlHelper.ApiSecret)
                .WithTenantId(urlHelper.TenantID)
                .WithRedirectUri(urlHelper.RedirectUrl)
                .WithAuthority(AzureCloudInstance.AzurePublic, AadAuthorityAudience.AzureAdMyOrg)
                .Build();

            // Blocks until MSAL returns a token. A failure surfaces as an AggregateException in
            // the service constructor that requested the token.
            AuthenticationResult authenticationResult = app.AcquireTokenForClient(urlHelper.ApiScopes)
                .ExecuteAsync().Result;

            return authenticationResult;


        }
    }
}
