/*
 * Checks application-settings JSON for parse errors and for property names that repeat when case
 * is ignored, and rewrites the settings file when the check fails. Each public entry point stores
 * the JSON text, a validity flag and the last error message in shared fields, then calls
 * RepairIfNotValid, which reads those fields to choose between dropping duplicate keys and
 * restoring a bundled default file. Every repair writes to _settingsFilePath, so that path has to
 * be set first, either by the path constructor or by ValidSchemaByFilePath.
 */
using QUANOTO.Ecat.Conversion;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Serilog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace InitialConfiguration
{
    public class ValidateJSONSchema
    {
        /// <summary>
        /// Set by whichever validation ran last and read by RepairIfNotValid; a later call
        /// overwrites the result of an earlier one.
        /// </summary>
        private bool _isValid = false;
        private readonly ILogger _logger;
        /// <summary>
        /// Original-case JSON text kept for duplicate removal, which must rewrite keys as the user
        /// wrote them, not the lowercased copy used for checking.
        /// </summary>
        private string _jsonStr = string.Empty;
        private string _settingsFilePath = string.Empty;
        private string _errorMessage = string.Empty;

        /// <summary>
        /// With this constructor the settings path stays empty until ValidSchemaByFilePath sets it.
        /// </summary>
        public ValidateJSONSchema(ILogger logger)
        {
            _logger = logger;
        }

        public ValidateJSONSchema(string fullFilePath)
        {
            _settingsFilePath = fullFilePath;
            // Uses the global Serilog logger, so it must be configured before this constructor
            // runs.
            _logger = Log.Logger;
        }

        public void ValidSchemaBySerialize(string serializedJSON)
        {
            _logger.Information("[ValidateJSONSchema].[ValidSchemaBySerialize] Validating JSON Schema by serialize started");

            try
            {
                // ValidSchemaByObject catches its own exceptions and runs its own repair, so
                // control comes back here normally and the flag is then set to true; the catches
                // below only see exceptions thrown from inside that method's repair step.
                ValidSchemaByObject(serializedJSON);
                _isValid = true;
            }
            catch (JsonReaderException jex)
            {
                _errorMessage = jex.Message;
                _isValid = false;
            }
            catch (Exception error)
            {
                _errorMessage = error.Message;
                _isValid = false;
            }
            finally
            {
                _jsonStr = serializedJSON;
                RepairIfNotValid();

                _logger.Information("[ValidateJSONSchema].[ValidSchemaBySerialize] Validating JSON Schema by serialize finished");
            }
        }

        public void ValidSchemaByFilePath(string jsonFilePath)
        {
            _logger.Information("[ValidateJSONSchema].[ValidSchemaByFilePath] Validating JSON Schema by file path: " + jsonFilePath + " started");

            // Stored before reading so that repairs triggered by a failed read or parse still
            // write to this file.
            _settingsFilePath = jsonFilePath;
            string serializedJSON = string.Empty;

            try
            {
                // If the read throws, serializedJSON stays empty and the IOException message is
                // what drives RepairIfNotValid.
                serializedJSON = System.IO.File.ReadAllText(jsonFilePath);
                ValidSchemaByObject(serializedJSON);
                // Runs only after the content has been checked, and rewrites a separate settings
                // file under local application data, not jsonFilePath.
                this.ValidatePath();
                _isValid = true;
            }
            catch (IOException ioex)
            {
                _errorMessage = ioex.Message;
                _isValid = false;
            }
            catch (JsonReaderException jex)
            {
                _errorMessage = jex.Message;
                _isValid = false;
            }
            catch (Exception error)
            {
                _errorMessage = error.Message;
                _isValid = false;
            }
            finally
            {
                _jsonStr = serializedJSON;
                RepairIfNotValid();

                _logger.Information("[ValidateJSONSchema].[ValidSchemaByFilePath] Validating JSON Schema by file path: " + jsonFilePath + " finished");
            }
        }

        private void ValidatePath()
        {
            var programFolder = string.Empty;

            programFolder = @"\QUANOTO";
            // The folder comes from a backslash join, while the file names below are added with
            // forward slashes.
            var localFilePath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + programFolder;

            if (File.Exists(localFilePath + "/appSettings.json"))
            {
                var settings = JsonConvert.DeserializeObject<AppSettingsConfig>(File.ReadAllText(localFilePath + "/appSettings.json"));

                // Every stored location is forced under that folder whatever the file held; the
                // database, backup and report paths all share this root.
                settings.Path = localFilePath + "/appSettings.json";
                settings.OrderDataDBPath = localFilePath + "/aaonorders.db";
                settings.Ecat32DBPath = localFilePath + "/aaonecat.db";
                settings.AEFLocation = localFilePath + "/Reports";
                settings.JobDatabaseBackupFileLocation = localFilePath + "/BackupDatabase";
                settings.ReportLocation = localFilePath + "/Reports";

                string output = Newtonsoft.Json.JsonConvert.SerializeObject(settings, Newtonsoft.Json.Formatting.Indented);
                File.WriteAllText(localFilePath + "/appSettings.json", output);
            }
        }

        public void ValidSchemaByObject(string serializedJSON)
        {
            _logger.Information("[ValidateJSONSchema].[ValidSchemaByObject] Validating JSON Schema by object started");

            try
            {
                // Lowercasing first makes "Path" and "path" collide, so
                // DuplicatePropertyNameHandling.Error rejects keys that differ only by case; the
                // lowercased object serves only as the check and is not kept.
                var appSettingsObj = DeserializeObject<AppSettingsConfig>(serializedJSON.ToLower(), new JsonSerializerSettings(),
                    DuplicatePropertyNameHandling.Error);
                _isValid = true;
            }
            catch (JsonReaderException jex)
            {
                _errorMessage = jex.Message;
                _isValid = false;
            }
            catch (Exception error)
            {
                _errorMessage = error.Message;
                _isValid = false;
            }
            finally
            {
                // Stores the untouched input rather than the lowercased copy.
                _jsonStr = serializedJSON;
                RepairIfNotValid();

                _logger.Information("[ValidateJSONSchema].[ValidSchemaByObject] Validating JSON Schema by object finished");
            }
        }

        /// <summary>
        /// Loads through JToken instead of deserializing directly because only JsonLoadSettings
        /// carries the duplicate-name rule; DateParseHandling.None keeps date-like strings as plain
        /// strings before conversion.
        /// </summary>
        private static T DeserializeObject<T>(string json, JsonSerializerSettings settings,
            DuplicatePropertyNameHandling duplicateHandling)
        {

            var serializer = JsonSerializer.CreateDefault(settings);
            using (var stringReader = new StringReader(json))
            using (var reader = new JsonTextReader(stringReader) { DateParseHandling = DateParseHandling.None })
            {
                var loadSettings = new JsonLoadSettings
                {
                    DuplicatePropertyNameHandling = duplicateHandling
                };
                return JToken.ReadFrom(reader, loadSettings).ToObject<T>(serializer);
            }
        }

        private void RemoveDuplicatesFromAppSettings()
        {
            _logger.Information("[ValidateJSONSchema].[RemoveDuplicatesFromAppSettings] Removing duplicates from AppSettings started.");

            IDictionary<string, object>? appDict;
            // Reading into a dictionary keeps keys that differ only by case as separate entries,
            // so the case duplicates survive to be removed below.
            appDict = JsonConvert.DeserializeObject<IDictionary<string, object>?>(_jsonStr);

            // The top level must have "OrderSettings" and "WindowSettings" in exactly this casing;
            // the indexer throws for a missing key.
            IDictionary<string, object> orderSettingsDict = (appDict["OrderSettings"] as JObject)
            .ToObject<IDictionary<string, object>>();

            IDictionary<string, object> winSettingsDict = (appDict["WindowSettings"] as JObject)
                .ToObject<IDictionary<string, object>>();

            RemoveDuplicates(appDict);
            RemoveDuplicates(orderSettingsDict);
            RemoveDuplicates(winSettingsDict);

            // The nested dictionaries are copies, so the cleaned versions must be put back before
            // writing.
            appDict["OrderSettings"] = JObject.FromObject(orderSettingsDict);
            appDict["WindowSettings"] = JObject.FromObject(winSettingsDict);

            WriteAppSettingsToFile(appDict);
            _logger.Information("[ValidateJSONSchema].[RemoveDuplicatesFromAppSettings] Removing duplicates from AppSettings finished.");
        }

        private void RemoveDuplicates(IDictionary<string, object> keysDict)
        {
            _logger.Information("[ValidateJSONSchema].[RemoveDuplicates] Removing duplicates started.");
            // Pairs with the HashSet below: Add returns false on a repeat, so the filter yields
            // each lowercased name from its second occurrence on.
            List<string> loweredKeys = keysDict.Keys.Select(k => k.ToLower()).ToList();

            HashSet<string> appSet = new HashSet<string>();

            // ToList runs the whole query before the loop, so removing keys does not change the
            // collection being enumerated.
            foreach (string dupKey in loweredKeys.Where(k => !appSet.Add(k)).Distinct().ToList())
            {
                // Removes the last matching key in enumeration order. For keys "Path", "path" and
                // "PATH", "path" is found repeated once after Distinct, so only "PATH" is removed
                // and "Path" and "path" stay.
                string dup = keysDict.Keys.Where(k => k.ToLower() == dupKey).Select(k => k).Last();
                keysDict.Remove(dup);
            }
            _logger.Information("[ValidateJSONSchema].[RemoveDuplicates] Removing duplicates finished.");
        }

        private void WriteAppSettingsToFile(IDictionary<string, object> appDict)
        {
            _logger.Information("[ValidateJSONSchema].[WriteAppSettingsToFile] Writing AppSettings to file started.");
            var fixedJson = JsonConvert.SerializeObject(appDict, Formatting.Indented);
            // Overwrites the whole file; an empty _settingsFilePath makes this call throw.
            File.WriteAllText(_settingsFilePath, fixedJson);

            _logger.Information("[ValidateJSONSchema].[WriteAppSettingsToFile] Writing AppSettings to file finished.");
        }

        private void RepairIfNotValid()
        {
            // Both substring checks are case-sensitive and are tried in order, so a message
            // containing both phrases restores the defaults.
            if (_isValid == false)
            {
                if (_errorMessage.Contains("unexpected character"))
                {
                    _logger.Error("[ValidateJSONSchema].[RepairIfNotValid]" + _errorMessage);
                    LoadDefaultAppSettings();
                    return;
                }

                // Duplicate-name errors from the JSON loader are the one case fixed in place;
                // every other error replaces the file with the defaults.
                if (_errorMessage.Contains("already exists"))
                {
                    _logger.Error("[ValidateJSONSchema].[RepairIfNotValid]" + _errorMessage);
                    RemoveDuplicatesFromAppSettings();
                    return;
                }

                _logger.Error("[ValidateJSONSchema].[RepairIfNotValid]" + _errorMessage);
                LoadDefaultAppSettings();
            }
        }

        private void LoadDefaultAppSettings()
        {
            try
            {
                string appSettingsJsonDir = AppDomain.CurrentDomain.BaseDirectory + "AppLocal/appsettings.json";

                FileInfo fileInfo = new FileInfo(_settingsFilePath);
                string? dir = fileInfo.DirectoryName;

                // The faulty file is kept next to the target under a fixed name; if that name
                // already exists the move throws and the defaults are not written.
                File.Move(_settingsFilePath, dir + "/" + "appsettings_needsfix.json");

                IDictionary<string, object>? appDict;
                // Defaults are read from AppLocal under the application's base directory, not from
                // the settings folder.
                appDict = JsonConvert.DeserializeObject<IDictionary<string, object>?>(File.ReadAllText(appSettingsJsonDir));

                WriteAppSettingsToFile(appDict);
                Console.WriteLine("Default App Settings Loaded.");
            }
            catch (JsonReaderException jex)
            {
                _logger.Error("[ValidateJSONSchema].[LoadDefaultAppSettings]" + jex.Message);
            }
            catch (IOException ioex)
            {
                _logger.Error("[ValidateJSONSchema].[LoadDefaultAppSettings]" + ioex.Message);
            }
            catch (Exception ex)
            {
                // Every failure is logged and swallowed, so callers cannot tell whether the
                // defaults were restored.
                _logger.Error("[ValidateJSONSchema].[LoadDefaultAppSettings]" + ex.Message);
            }
        }
    }
}
