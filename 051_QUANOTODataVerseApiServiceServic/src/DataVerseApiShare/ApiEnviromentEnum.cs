namespace QUANOTO.DataVerseApiShare.Enums
{
    /// <summary>
    /// The CRM environment; the same members and values as QUANOTO.DataAccess's ApiEnvironmentEnum.
    /// </summary>
    public enum ApiEnviromentEnum
    {
        dev,
        prod,
        Production,
        Prod = prod
    }
}
