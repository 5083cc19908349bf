using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Serilog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;


namespace InitialConfiguration
{
    /// <summary>
    /// Updates and compares app settings values between user's
    /// old version and new one.
    /// </summary>
    public class UpdateAppSettingsDictionary
    {
        #region Attributes

        private IDictionary<string, dynamic> _userAppDict;
        private IDictionary<string, dynamic> _tempAppDict;
        private readonly ILogger _logger;
        #endregion

        /// <summary>
        /// Updates and compares app settings values between user's
        /// old version and new one.
        /// </summary>
        public UpdateAppSettingsDictionary()
        {

        }

        /// <summary>
        /// Updates and compares app settings values between user's
        /// old version and new one.
        /// </summary>
        /// <param name="userAppDict"></param>
        /// <param name="tempAppDict"></param>
        public UpdateAppSettingsDictionary(IDictionary<string, dynamic> userAppDict, IDictionary<string, dynamic> tempAppDict) : this()
        {
            _userAppDict = userAppDict;
            _tempAppDict = tempAppDict;
            _logger = Log.Logger;
        }

        /// <summary>
        /// Updates and compares app settings values between user's
        /// old version and new one.
        /// </summary>
        /// <param name="userAppSettingsStr"></param>
        /// <param name="templateAppSettingStr"></param>
        /// <param name="logger"></param>
        public UpdateAppSettingsDictionary(string userAppSettingsStr, string templateAppSettingStr, ILogger logger) : this()
        {
            // Nested sections are deserialized as JObject values, which UpdateSettingsValues
            // relies on when it casts them.
            _userAppDict = JsonConvert.DeserializeObject<IDictionary<string, dynamic>>(userAppSettingsStr);
            _tempAppDict = JsonConvert.DeserializeObject<IDictionary<string, dynamic>>(templateAppSettingStr);
            _logger = logger;
        }

        /// <summary>
        /// Deletes key-values that are not present on template app settings
        /// </summary>
        /// <param name="srcDict"></param>
        /// <param name="updDict"></param>
        private void CreateKeysToUpdate(IDictionary<string, dynamic> srcDict, IDictionary<string, dynamic> updDict)
        {
            _logger.Information("Creating keys to update started.");

            // Keys are compared without regard to case. For example, "sleeptime" in the user file
            // and "SleepTime" in the template count as the same key.
            HashSet<string> allKeys = new HashSet<string>();
            Dictionary<string, string> srcKeys = new Dictionary<string, string>();
            Dictionary<string, string> updKeys = new Dictionary<string, string>();

            // Build normalized keys for srcDict
            foreach (var k in srcDict.Keys)
            {
                // If two keys differ only in case, the later one wins the mapping.
                srcKeys[k.ToLower()] = k;
                allKeys.Add(k.ToLower());
            }

            // Build normalized keys for updDict
            foreach (var k in updDict.Keys)
            {
                updKeys[k.ToLower()] = k;
                allKeys.Add(k.ToLower());
            }

            // Process union of normalized keys
            foreach (var normKey in allKeys)
            {
                bool inSource = srcKeys.ContainsKey(normKey);
                bool inUpdate = updKeys.ContainsKey(normKey);

                // A key found in both gets the template's casing, so that copying it later
                // overwrites the template entry instead of adding a duplicate.
                if (inSource && inUpdate)
                {
                    // Normalize key casing to match updDict
                    if (srcKeys[normKey] != updKeys[normKey])
                    {
                        string origKey = srcKeys[normKey];
                        var entryValue = srcDict[origKey];
                        srcDict.Remove(origKey);
                        srcDict[updKeys[normKey]] = entryValue;
                    }
                }
                else if (inSource && !inUpdate) // remove  
                {
                    // Keys that the template no longer has are dropped. Keys found only in the
                    // template are left alone, so they keep their new defaults.
                    srcDict.Remove(srcKeys[normKey]);
                }
            }

            _logger.Information("Creating keys to update finished.");
        }

        /// <summary>
        /// Updated app settings values in a dictionary and settings sub values
        /// using JSON property section
        /// </summary>
        /// <param name="settingsKey"></param>
        private void UpdateSettingsValues(string settingsKey = "")
        {
            _logger.Information("Updating settings values started.");

            if (!String.IsNullOrEmpty(settingsKey))
            {
                // This throws if either file lacks the section or holds something other than an
                // object, and the outer handler in Execute then skips the write.
                IDictionary<string, dynamic> currentAppSettings = (_userAppDict[settingsKey] as JObject).ToObject<IDictionary<string, dynamic>>();
                IDictionary<string, dynamic> tempAppSettings = (_tempAppDict[settingsKey] as JObject).ToObject<IDictionary<string, dynamic>>();

                CreateKeysToUpdate(currentAppSettings, tempAppSettings);
                foreach (var key in currentAppSettings.Keys)
                {
                    // User values overwrite template values key by key. The template's types are
                    // not enforced, so a user's string can replace a number.
                    tempAppSettings[key] = currentAppSettings[key];
                }
                // The merged section is stored back as a JObject, so later serialization writes it
                // as a nested object.
                _tempAppDict[settingsKey] = JObject.FromObject(tempAppSettings);
            }
            else
            {
                // Create Keys to Update //
                CreateKeysToUpdate(_userAppDict, _tempAppDict);

                // Update config data
                string QuanotoFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                string currentAppLocal = QuanotoFolder + "/QUANOTO/";
                foreach (var key in _userAppDict.Keys)
                {
                    // Stored paths are rebuilt for the current profile folder and not copied from
                    // the user's file.
                    if (key == "Path")
                    {
                        _tempAppDict[key] = currentAppLocal + "appsettings.json";
                        continue;
                    }
                    if (key == "OrderDataDBPath")
                    {
                        _tempAppDict[key] = currentAppLocal + "aaonorders.db";
                        continue;
                    }
                    if (key == "Ecat32DBPath")
                    {
                        _tempAppDict[key] = currentAppLocal + "aaonecat.db";
                        continue;
                    }
                    if (key == "CacheDBPath")
                    {
                        _tempAppDict[key] = currentAppLocal + "aaoncache.db";
                        continue;
                    }

                    // The version and program name always come from the new template; the two
                    // settings sections are merged key by key afterwards.
                    if (key != "AppVersion" && key != "ProgramName" && key != "OrderSettings" && key != "WindowSettings") //DO NOT These are values that MUST be updated from app_temp
                    {
                        _tempAppDict[key] = _userAppDict[key];
                    }
                }

                // Cleanup runs only on this top-level pass. Section passes never reach it.
                RunTemp372LegacyCleanup(QuanotoFolder, currentAppLocal);
            }

            _logger.Information("Updating settings values finished.");
        }

        /// <summary>
        /// Updates application settings data
        /// </summary>
        private void UpdateAppValues()
        {
            _logger.Information("Updating app values started.");

            // The top level runs first, so it copies the user's whole OrderSettings and
            // WindowSettings objects, and the section passes then merge them properly against the
            // template.
            UpdateSettingsValues("");

            _logger.Information("Updating app values finished.");
        }

        /// <summary>
        /// Updates order settings data
        /// </summary>
        private void UpdateOrderValues()
        {
            _logger.Information("Updating order values started.");

            string orderSettings = "OrderSettings";
            UpdateSettingsValues(orderSettings);

            _logger.Information("Updating order values finished.");
        }

        /// <summary>
        /// Updates window settings data
        /// </summary>
        private void UpdateWindowValues()
        {
            _logger.Information("Updating window values started.");

            string windowSettings = "WindowSettings";
            UpdateSettingsValues(windowSettings);

            _logger.Information("Updating window values finished.");
        }

        /// <summary>
        /// Writes regenerated settings data
        /// </summary>
        /// <param name="currentAppSettingsFilePath"></param>
        private void WriteAppSettingsToFile(string currentAppSettingsFilePath)
        {
            _logger.Information("Writing app settings to file started.");

            var txt = JsonConvert.SerializeObject(_tempAppDict, Newtonsoft.Json.Formatting.Indented);
            File.WriteAllText(currentAppSettingsFilePath, txt);

            _logger.Information("Writing app settings to file finished.");
        }

        /// <summary>
        /// Updates application settings data
        /// </summary>
        /// <param name="currentAppSettingsFilePath"></param>
        public void UpdateUserAppSettingsFromTemplate(string currentAppSettingsFilePath)
        {
            _logger.Information("Updating user app settings from template started.");

            UpdateAppValues();
            UpdateOrderValues();
            UpdateWindowValues();

            // Only the template dictionary is written, so keys that were removed and absent from
            // the template do not survive.
            WriteAppSettingsToFile(currentAppSettingsFilePath);

            _logger.Information("Updating user app settings from template finished.");
        }

        /// <summary>
        /// Moves the legacy token cache and removes folders left by an older release
        /// </summary>
        /// <param name="applocal"></param>
        /// <param name="aaonlocal"></param>
        private void RunTemp372LegacyCleanup(string applocal, string aaonlocal)
        {
            // Cleanup failures become warnings, so they never stop the merged settings from being
            // written.
            try
            {
                _logger.Information("TEMP_372_LEGACY_CLEANUP started.");

                // The token cache is copied before the folders are deleted, because the legacy
                // cache sits inside the QUANOTO\Ecat folder that is removed next.
                MoveLegacyEcatTokenCache(aaonlocal);
                CleanupLegacy372Folders(applocal);

                _logger.Information("TEMP_372_LEGACY_CLEANUP finished.");
            }
            catch (Exception error)
            {
                _logger.Warning(error, "TEMP_372_LEGACY_CLEANUP failed.");
            }
        }

        /// <summary>
        /// Copies the legacy token cache into the current folder when it is not there yet
        /// </summary>
        /// <param name="aaonlocal"></param>
        private void MoveLegacyEcatTokenCache(string aaonlocal)
        {
            try
            {
                string legacyTokenCachePath = Path.Combine(aaonlocal, "Ecat", "ecat-token-cache.json");
                string currentTokenCachePath = Path.Combine(aaonlocal, "ecat-token-cache.json");

                if (!File.Exists(legacyTokenCachePath))
                    return;

                // An existing current cache is never overwritten. The legacy copy stays in place
                // until its folder is deleted.
                if (File.Exists(currentTokenCachePath))
                    return;

                Directory.CreateDirectory(aaonlocal);
                File.Copy(legacyTokenCachePath, currentTokenCachePath, false);

                _logger.Information("TEMP_372_LEGACY_CLEANUP copied token cache from {LegacyTokenCachePath} to {CurrentTokenCachePath}", legacyTokenCachePath, currentTokenCachePath);
            }
            catch (Exception error)
            {
                _logger.Warning(error, "TEMP_372_LEGACY_CLEANUP token cache move failed.");
            }
        }

        /// <summary>
        /// Removes legacy application folders
        /// </summary>
        /// <param name="applocal"></param>
        private void CleanupLegacy372Folders(string applocal)
        {
            string programFilesX86 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);

            string[] legacyFolders = new string[]
            {
                Path.Combine(applocal, "QUANOTO", "Ecat"),
                Path.Combine(applocal, "QUANOTO", "WebView2"),
                Path.Combine(applocal, "QUANOTO-UAT", "Ecat"),
                Path.Combine(applocal, "QUANOTO-UAT", "WebView2"),
                Path.Combine(programFilesX86, "QUANOTO", "Ecat"),
                Path.Combine(programFilesX86, "QUANOTO", "WebView2")
            };

            // Each folder is attempted on its own, so one locked or denied folder does not stop
            // the others.
            foreach (var folderPath in legacyFolders)
            {
                TryDeleteLegacyDirectory(folderPath);
            }
        }

        /// <summary>
        /// Deletes a legacy folder, clearing read-only flags first
        /// </summary>
        /// <param name="folderPath"></param>
        private void TryDeleteLegacyDirectory(string folderPath)
        {
            try
            {
                if (!Path.IsPathRooted(folderPath) || !Directory.Exists(folderPath))
                    return;

                DirectoryInfo directory = new DirectoryInfo(folderPath);

                // Directory.Delete fails on read-only files, so those flags are cleared first.
                foreach (var file in directory.GetFiles("*", SearchOption.AllDirectories))
                {
                    if (file.IsReadOnly)
                        file.IsReadOnly = false;
                }

                foreach (var subDirectory in directory.GetDirectories("*", SearchOption.AllDirectories))
                {
                    if ((subDirectory.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                        subDirectory.Attributes &= ~FileAttributes.ReadOnly;
                }

                if ((directory.Attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    directory.Attributes &= ~FileAttributes.ReadOnly;

                // A recursive delete removes the folder and everything under it.
                directory.Delete(true);

                _logger.Information("TEMP_372_LEGACY_CLEANUP deleted legacy folder {FolderPath}", folderPath);
            }
            catch (UnauthorizedAccessException error)
            {
                _logger.Warning(error, "TEMP_372_LEGACY_CLEANUP access denied deleting legacy folder {FolderPath}", folderPath);
            }
            catch (IOException error)
            {
                _logger.Warning(error, "TEMP_372_LEGACY_CLEANUP folder locked or in use {FolderPath}", folderPath);
            }
            catch (Exception error)
            {
                _logger.Warning(error, "TEMP_372_LEGACY_CLEANUP failed deleting legacy folder {FolderPath}", folderPath);
            }
        }
    }
}
