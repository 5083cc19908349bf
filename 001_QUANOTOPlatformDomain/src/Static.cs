using System.Reflection;
using Newtonsoft.Json;
using Serilog;
using ZstdSharp;

namespace QUANOTO.Platform.Domain;

/// <summary>
/// Process-wide settings and helpers of the platform: where the performance database and the
/// drawing files are, the application version, the platform logger and small shared helpers.
/// The host program sets the locations at start; by default they sit next to the program.
/// </summary>
public static class Static
{
    /// <summary>
    /// Full path of the performance database (QUANOTO.PerformanceData.sqlite).
    /// </summary>
    public static string PerformanceDbFileLocation { get; set; } = Path.Combine(AppContext.BaseDirectory, "QUANOTO.PerformanceData.sqlite");

    /// <summary>
    /// Folder that holds the drawing databases (or their DrawingFiles sub-folder).
    /// </summary>
    public static string DrawingFilesDirectoryLocation { get; set; } = AppContext.BaseDirectory;

    /// <summary>
    /// Version of the running application, printed on reports; the entry assembly's by default.
    /// </summary>
    public static string Version { get; set; } = GetAssemblyVersion(Assembly.GetEntryAssembly() ?? typeof(Static).Assembly);

    /// <summary>
    /// True when the host program is the eCat desktop application.
    /// </summary>
    public static bool IsRunningFromEcat { get; set; } = Assembly.GetEntryAssembly()?.GetName().Name?.StartsWith("QUANOTO.Ecat", StringComparison.Ordinal) == true;

    public static string UserLocalAppData => Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

    public static string WindowsFonts => Environment.GetFolderPath(Environment.SpecialFolder.Fonts);

    public static readonly HashSet<char> InvalidFileNameChars = new(Path.GetInvalidFileNameChars());

    /// <summary>
    /// The platform's logger; null until a host creates one, and every caller allows for that.
    /// </summary>
    public static ILogger Logger { get; set; }

    /// <summary>
    /// A logger writing to name.log in the folder, rolled daily.
    /// </summary>
    public static ILogger CreateLogger(string directory, string name)
    {
        Directory.CreateDirectory(directory);
        return new LoggerConfiguration()
            .MinimumLevel.Debug()
            .WriteTo.File(Path.Combine(directory, name + ".log"), rollingInterval: RollingInterval.Day, retainedFileCountLimit: 7)
            .CreateLogger();
    }

    /// <summary>
    /// Major.Minor.Build.Revision of the assembly.
    /// </summary>
    public static string GetAssemblyVersion(Assembly assembly)
    {
        Version v = assembly.GetName().Version ?? new Version(0, 0, 0, 0);
        return $"{v.Major}.{v.Minor}.{v.Build}.{v.Revision}";
    }

    /// <summary>
    /// Major.Minor.Build.Revision of the assembly file of that name in the program's folder.
    /// </summary>
    public static string GetAssemblyVersion(string assemblyFileName)
    {
        Version v = AssemblyName.GetAssemblyName(Path.Combine(AppContext.BaseDirectory, assemblyFileName)).Version ?? new Version(0, 0, 0, 0);
        return $"{v.Major}.{v.Minor}.{v.Build}.{v.Revision}";
    }

    /// <summary>
    /// Reads JSON written by Json.NET, including members marked [JsonProperty] that are not public.
    /// </summary>
    public static T Deserialize<T>(string json)
    {
        return JsonConvert.DeserializeObject<T>(json);
    }

    /// <summary>
    /// Unpacks a Zstandard-compressed blob, as the drawing databases store their files.
    /// </summary>
    public static byte[] ZstdDecompress(byte[] compressed)
    {
        using var decompressor = new Decompressor();
        return decompressor.Unwrap(compressed).ToArray();
    }
}
