
/*
 * Base for loaders that each implement Load for a file name, carrying a resource path and a fixed
 * loader type.
 */
namespace QUANOTO.Platform.Domain
{
  internal abstract class ResourceLoader
  {
    // :: Set instance in the service constructors ::
    protected string mResourcePath;
    internal readonly ResourceLoaderType Type;

    #region methods

    internal abstract ResourceLoaderResult Load(string filename);

    #endregion methods

    #region properties

    internal virtual string ResourcePath
    {
      get { return mResourcePath; }
      set { mResourcePath = value; }
    }

    #endregion properties

    #region constructors

    protected ResourceLoader(string resourcePath, ResourceLoaderType type)
    {
      // Assigns through the virtual property, so a subclass override of the setter runs here,
      // before the subclass constructor body.
      ResourcePath = resourcePath;
      Type = type;
    }

    protected ResourceLoader(ResourceLoaderType type)
    {
      Type = type;
    }

    #endregion constructors
  }
}
