/*
 * Internal resource sources; SQLite is an alias of Sqlite, so Enum.Parse accepts either spelling.
 */
namespace QUANOTO.Platform.Domain
{
    internal enum ResourceLoaderType
    {
        Sqlite,
        Assembly,
        SQLite = Sqlite,
    }
}
