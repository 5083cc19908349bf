/*
 * Runs UserConfigConverter against a temporary per-user data folder. A first run must write
 * appsettings.json from its template, and a later run must merge an older file into it.
 * ValidateJSONSchema must drop keys that differ from another key only by case. The converter reads
 * process-wide state, the XDG_DATA_HOME variable and StaticConfigData.RootDirectory. The test
 * therefore sets both before running and restores the variable afterwards, and its collection is
 * kept from running in parallel.
 */
using InitialConfiguration;
using Newtonsoft.Json.Linq;
using QUANOTO.Ecat.Conversion;
using Serilog;
using Xunit;

namespace QUANOTO.Tests.InitialConfiguration
{
    /// <summary>
    /// DisableParallelization keeps this collection from running at the same time as any other
    /// collection, and the class below joins it by the same name.
    /// </summary>
    [CollectionDefinition(nameof(UserConfigConverterTests), DisableParallelization = true)]
    public class UserConfigConverterCollection { }

    // It moves the process's local data folder, which the catalogue tests read: not beside them.
    [Collection(nameof(UserConfigConverterTests))]
    public class UserConfigConverterTests
    {
        [Fact]
        public void FirstRunCreatesSettingsFromTemplateAndUpgradeMergesUserValues()
        {
            // LocalApplicationData follows XDG_DATA_HOME here, so the user's QUANOTO folder is a temp one.
            string local = Directory.CreateTempSubdirectory("ucc").FullName;
            string saved = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", local);
            try
            {
                // With RootDirectory inside the temp folder, the settings file and the database
                // path written into it stay under that folder, as the OrderDataDBPath check shows.
                StaticConfigData.RootDirectory = Path.Combine(local, "QUANOTO");
                string settings = Path.Combine(local, "QUANOTO", "appsettings.json");

                // Wait blocks until Execute finishes, so every file write is done before the
                // settings are read.
                new UserConfigConverter().Execute().Wait();
                JObject first = JObject.Parse(File.ReadAllText(settings));
                Assert.Equal("6.0", (string)first["AppVersion"]);
                Assert.Equal(Path.Combine(local, "QUANOTO", "aaonorders.db"), (string)first["OrderDataDBPath"]);

                // An older user file: its values survive, the template's version and new keys win, stale keys go.
                File.WriteAllText(settings, "{\"OrderSettings\":{\"Debug\":true},\"WindowSettings\":{\"Width\":1920},"
                    + "\"AppVersion\":\"5.0\",\"Owner\":\"Jane\",\"Obsolete\":1}");
                // This legacy Ecat folder under the user's QUANOTO folder lets the second run be
                // seen to remove it.
                string legacy = Directory.CreateDirectory(Path.Combine(local, "QUANOTO", "Ecat")).FullName;
                // ProgramFilesX86 is empty here; its legacy folders must not resolve against the working folder.
                string relative = Directory.CreateDirectory(Path.Combine("QUANOTO", "Ecat")).FullName;
                try
                {
                    new UserConfigConverter().Execute().Wait();
                    Assert.True(Directory.Exists(relative));
                }
                finally
                {
                    // This runs in finally, so a failed assertion does not leave the folder in the
                    // working directory.
                    Directory.Delete(Path.GetFullPath("QUANOTO"), true);
                }
                Assert.False(Directory.Exists(legacy));
                JObject merged = JObject.Parse(File.ReadAllText(settings));
                // For example, AppVersion 5.0 becomes 6.0. Width stays 1920 while the missing
                // Height gets 768, and Debug stays true while the missing VCM gets false.
                Assert.Equal("6.0", (string)merged["AppVersion"]);
                Assert.Equal("Jane", (string)merged["Owner"]);
                Assert.Null(merged["Obsolete"]);
                Assert.Equal(0, (int)merged["TimesOpenedSinceLastJobDatabaseBackup"]);
                Assert.True((bool)merged["OrderSettings"]["Debug"]);
                Assert.False((bool)merged["OrderSettings"]["VCM"]);
                Assert.Equal(1920, (double)merged["WindowSettings"]["Width"]);
                Assert.Equal(768, (double)merged["WindowSettings"]["Height"]);
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", saved);
            }
        }

        [Fact]
        public void ValidateRemovesCaseDuplicateKeys()
        {
            string file = Path.Combine(Directory.CreateTempSubdirectory("vjs").FullName, "appsettings.json");
            File.WriteAllText(file, "{\"OrderSettings\":{\"VCM\":true,\"vcm\":false},\"WindowSettings\":{},\"Owner\":\"Jane\",\"owner\":\"x\"}");
            // In both pairs here the key written first is the one kept, and the check reaches
            // inside nested objects too.
            new ValidateJSONSchema(new LoggerConfiguration().CreateLogger()).ValidSchemaByFilePath(file);
            JObject fixedJson = JObject.Parse(File.ReadAllText(file));
            Assert.Equal("Jane", (string)fixedJson["Owner"]);
            Assert.Null(fixedJson["owner"]);
            Assert.True((bool)fixedJson["OrderSettings"]["VCM"]);
            Assert.Null(fixedJson["OrderSettings"]["vcm"]);
        }
    }
}
