/*
 * Declares loaders that turn a file name into a ResourceLoaderResult; the SQLite variant adds a
 * statement prototype and column name.
 */
namespace QUANOTO.Platform.Domain
{
    internal interface IResourceLoader
    {
        string ResourcePath { get; set; }

        ResourceLoaderType Type { get; }

        ResourceLoaderResult Load(string filename);
    }

    internal interface ISQLiteResourceLoader : IResourceLoader
    {
        string StatementPrototype { get; set; }

        string ResourceColumnName { get; set; }
    }
}
