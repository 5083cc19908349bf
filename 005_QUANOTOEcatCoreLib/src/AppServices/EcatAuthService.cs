/*
 * Reads the claims in the second segment of a dot-separated token into an AuthedInfo, keeps the
 * whole token with them, and turns any parse failure into InvalidOperationException.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Text.Json;
using QUANOTO.Ecat.CoreLib.Interfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using Serilog;

namespace QUANOTO.Ecat.CoreLib.AppServices;

public class EcatAuthService : ObservableObject
{
    /// <summary>
    /// Extracts user information from the provided ID/access token.
    /// </summary>
    /// <param name="accessToken"></param>
    /// <param name="serviceProvider"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentException"></exception>
    /// <exception cref="InvalidOperationException"></exception>
    public static AuthedInfo GetUserInfoFromAccessToken(string accessToken, IServiceProvider serviceProvider)
    {
        // Checked before the try block, so this ArgumentException reaches the caller unwrapped.
        if (string.IsNullOrEmpty(accessToken))
            throw new ArgumentException("ID token cannot be null or empty.", nameof(accessToken));

        try
        {
            var segments = accessToken.Split('.');
            if (segments.Length == 3 || segments.Length == 7) // JWTs have 3 segments, Akamai have 7 segments 
            {
                string payload = segments[1];
                // The payload is base64url: it is padded with '=' to a multiple of four and '-'
                // and '_' are mapped back to '+' and '/'; a 10-character payload gets (4 - 10 % 4)
                // % 4 = 2 pad characters, and a 12-character one gets none.
                var jsonBytes = Convert.FromBase64String(payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=').Replace('-', '+').Replace('_', '/'));
                using var jsonDoc = JsonDocument.Parse(Encoding.UTF8.GetString(jsonBytes));
                var root = jsonDoc.RootElement;

                // Extract display name / email from Access token
                var user = new AuthedInfo();
                if (root.TryGetProperty("sub", out var u))
                    user.UserID = u.GetString();
                if (root.TryGetProperty("unique_name", out var n))
                    user.Email = n.GetString();
                // unique_name wins; email is read only when unique_name is absent or yields null
                // or empty text.
                if (string.IsNullOrEmpty(user.Email) && root.TryGetProperty("email", out var e))
                    user.Email = e.GetString();
                if (root.TryGetProperty("name", out var nm))
                    user.DisplayName = nm.GetString();

                user.AuthenticationToken = accessToken;
                return user;
            }
        }
        catch (Exception ex)
        {
            // Any decoding, JSON or claim-type error lands here and is rethrown wrapped, with the
            // original as the inner exception.
            Log.Error(ex, "[EcatAuthService.GetUserInfoFromAccessToken] Error parsing ID/access token.");
            throw new InvalidOperationException("Failed to extract user information from ID/access token.", ex);
        }
        // Reached only when the segment count is neither 3 nor 7.
        throw new InvalidOperationException("Invalid ID/access token format.");
    }
}
