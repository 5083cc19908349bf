namespace QUANOTO.Platform.Domain
{
    /// <summary>
    /// Sqlite is zero, which makes it the default value.
    /// </summary>
    public enum PerformanceDbType
    {
        /// <summary>
        /// Sqlite
        /// </summary>
        Sqlite,
        /// <summary>
        /// SqlServer
        /// </summary>
        SqlServer,
        /// <summary>
        /// The shipped SQLite database at Static.PerformanceDbFileLocation
        /// </summary>
        Production,
    }
}
