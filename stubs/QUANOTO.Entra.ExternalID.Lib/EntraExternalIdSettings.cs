// Stand-in for the sign-in library's own settings: how long the tokens it issues live. The client
// (id, tenant, redirect address, scopes) comes from the program's "External" sign-in settings in the
// cache database (UrlHelper).
using System;

namespace QUANOTO.Entra.ExternalID.Lib
{
    public static class EntraExternalIdSettings
    {
        public static TimeSpan TokenLifetime { get; set; } = TimeSpan.FromHours(1);
    }
}
