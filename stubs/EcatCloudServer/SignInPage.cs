// Stand-in for the sign-in page of Entra External ID (not to be had here): a plain form asking for
// the user's e-mail, which sends the browser back to the client's redirect address with that e-mail
// as the authorization code and the state it was given. The code exchange, with its PKCE check, is
// answered by the sign-in library's stand-in (stubs/QUANOTO.Entra.ExternalID.Lib).
using System.Net;
using Microsoft.AspNetCore.WebUtilities;

namespace EcatCloudServer;

public static class SignInPage
{
    public static bool Owns(PathString path) => path.Value?.EndsWith("/oauth2/v2.0/authorize", StringComparison.OrdinalIgnoreCase) == true;

    public static void Map(WebApplication app)
    {
        // /{tenant}/oauth2/v2.0/authorize?client_id=..&response_type=code&redirect_uri=..&state=..
        // (and the PKCE challenge); the form sends the same query back with the e-mail added.
        app.MapGet("/{tenant}/oauth2/v2.0/authorize", (HttpRequest req) =>
        {
            var query = req.Query;
            var redirect = query["redirect_uri"].ToString();
            if (query["response_type"] != "code" || !Uri.IsWellFormedUriString(redirect, UriKind.Absolute))
                return Results.BadRequest();
            var email = query["email"].ToString().Trim();
            if (email.Contains('@'))
                return Results.Redirect(QueryHelpers.AddQueryString(redirect, new Dictionary<string, string?> { ["code"] = email, ["state"] = query["state"] }));
            var fields = string.Concat(query.Where(p => p.Key != "email")
                .Select(p => $"<input type=\"hidden\" name=\"{WebUtility.HtmlEncode(p.Key)}\" value=\"{WebUtility.HtmlEncode(p.Value.ToString())}\">"));
            return Results.Content("<!DOCTYPE html><html><head><title>Sign in</title></head><body><form method=\"get\">" + fields
                + "<label>E-mail <input type=\"email\" name=\"email\" required autofocus></label> <button type=\"submit\">Sign in</button></form></body></html>", "text/html");
        });
    }
}
