using System.IO;

namespace QUANOTO.Ecat.CoreLib;

/// <summary>
/// Licence texts of third-party components, read from the licence files installed beside the
/// application; a missing file gives an empty text.
/// </summary>
public static class ThirdPartyLicenseData
{
    public static string BestFitViewerLicense => Read("BestFitViewerLicense.txt");

    private static string Read(string fileName)
    {
        string path = Path.Combine(AppContext.BaseDirectory, fileName);
        return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
    }
}
