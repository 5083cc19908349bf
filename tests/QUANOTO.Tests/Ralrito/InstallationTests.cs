/*
 * Checks that the installation counts as valid only when both programs exist under the data folder
 * with the exact pinned file and product versions. The test points XDG_DATA_HOME at a fresh
 * temporary folder, writes small assemblies carrying version attributes at the program paths, and
 * afterwards restores the variable and deletes the folder.
 */
using System.Reflection;
using System.Reflection.Emit;
using Install = QUANOTO.Ecat.Integration.Ralrito;
using Xunit;

namespace QUANOTO.Tests.Ralrito;

/// <summary>
/// The environment variable is process-wide, so this collection turns off parallel runs. Other
/// tests then never see the temporary folder.
/// </summary>
[CollectionDefinition(nameof(InstallationTests), DisableParallelization = true)]
public class InstallationCollection { }

/// <summary>
/// The installation check reads the file versions of the two programs under the user's
/// programs folder (pointed at a temporary folder here); the starts fail without the programs.
/// </summary>
[Collection(nameof(InstallationTests))]
public class InstallationTests
{
    /// <summary>Writes an assembly carrying the given file and product versions.</summary>
    private static void WriteProgram(string path, string fileVersion, string productVersion)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        // Saves a real assembly file with the given version attributes, so the check reads
        // versions from disk as it would from an installed program.
        var builder = new PersistedAssemblyBuilder(new AssemblyName(Path.GetFileNameWithoutExtension(path)), typeof(object).Assembly);
        builder.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyFileVersionAttribute).GetConstructor([typeof(string)])!, [fileVersion]));
        builder.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyInformationalVersionAttribute).GetConstructor([typeof(string)])!, [productVersion]));
        builder.DefineDynamicModule("main");
        builder.Save(path);
    }

    [Fact]
    public void InstallationIsValidOnlyWithPinnedVersions()
    {
        var home = Directory.CreateTempSubdirectory("ralrito-home").FullName;
        var saved = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", home);
        try
        {
            // The root path follows XDG_DATA_HOME, which shows the redirect took effect before
            // anything else is checked.
            Assert.StartsWith(home, Install.GetRalritoRootPath());
            Assert.False(Install.IsValidRalritoInstallation());
            Assert.False(Install.InitialRalritoService());
            Assert.False(Install.InitializeWinTads());

            WriteProgram(Install.GetWintadsPath(), Install.WINTADS_FILE_VERSION, Install.WINTADS_PRODUCT_VERSION);
            // One program alone, even at its pinned versions, is not enough.
            Assert.False(Install.IsValidRalritoInstallation());

            // The file version is right but the product version is not, so validity must still
            // fail. Both versions have to match.
            WriteProgram(Install.GetRalritoServicePath(), Install.RALRITO_SERVICE_FILE_VERSION, "1.0.0");
            Assert.False(Install.IsValidRalritoInstallation());

            WriteProgram(Install.GetRalritoServicePath(), Install.RALRITO_SERVICE_FILE_VERSION, Install.RALRITO_SERVICE_PRODUCT_VERSION);
            Assert.True(Install.IsValidRalritoInstallation());
            Assert.True(Install.IsValid);
        }
        finally
        {
            // Setting the saved value back removes the variable if it was unset before.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", saved);
            Directory.Delete(home, true);
        }
    }
}
