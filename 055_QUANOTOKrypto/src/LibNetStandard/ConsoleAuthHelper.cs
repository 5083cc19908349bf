namespace QUANOTO.Krypto.LibNetStandard.Helpers
{
    /// <summary>
    /// The password of the local SQLite databases. It is a setting: the QUANOTO_SQLITE_PASSWORD
    /// environment variable, else one made from the user and machine names, so that a database
    /// encrypted here opens for the same user on the same machine.
    /// </summary>
    public static class ConsoleAuthHelper
    {
        public static string QuanotoSqlitePassword { get; set; } =
            Environment.GetEnvironmentVariable("QUANOTO_SQLITE_PASSWORD") is { Length: > 0 } password
                ? password
                : $"{Environment.UserName}@{Environment.MachineName}";
    }
}
