using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataVerseApiShare.Enums;

namespace QUANOTO.DataVerseApiShare.Helpers
{
    /// <summary>
    /// QUANOTO.DataAccess's UrlHelper, built from this client's environment enum.
    /// </summary>
    public class UrlHelper : QUANOTO.DataAccess.Repository.Helpers.UrlHelper
    {
        public UrlHelper(ApiEnviromentEnum environment) : base((ApiEnvironmentEnum)(int)environment)
        {
        }
    }
}
