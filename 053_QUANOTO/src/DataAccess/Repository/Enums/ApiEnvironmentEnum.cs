namespace QUANOTO.DataAccess.Repository.Enums
{
    /// <summary>
    /// The environment whose service URLs UrlHelper loads; the member name is matched, ignoring
    /// case, against Environment.EnvironmentName in the cache database.
    /// </summary>
    public enum ApiEnvironmentEnum
    {
        dev,
        prod,
        Production,
        Prod = prod
    }
}
