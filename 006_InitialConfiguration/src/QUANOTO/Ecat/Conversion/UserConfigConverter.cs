/*
 * Prepares the user's appsettings.json in the local QUANOTO folder during setup. Execute runs on a
 * worker task. When that file is absent, it loads the AppLocal template into AppSettingsConfig,
 * points the path settings at the local folder, writes the result and checks it against a schema.
 * When the file exists, it hands the user file and the template to UpdateAppSettingsDictionary,
 * which merges them and overwrites the user file. Each step logs to installerLog.log through this
 * class's own Serilog logger, and Execute logs the final file contents whether or not a step
 * failed.
 */
using InitialConfiguration;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Serilog;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace QUANOTO.Ecat.Conversion
{
    /// <summary>
    /// Converts user config JSON file
    /// </summary>
    public class UserConfigConverter
    {
        /// <summary>
        /// Suffix appended to LocalApplicationData; it yields the same folder that
        /// StaticConfigData.RootDirectory builds.
        /// </summary>
        private readonly string RootDirectory;
        /// <summary>
        /// Target of the first-install write; CreateAppSetingsDestPath replaces any value the
        /// constructor stored before the file is written.
        /// </summary>
        private string _jsonFilePath;
        private readonly string _quanotoLocalFolderPath;
        /// <summary>
        /// AppLocal folder under the application's base directory; the appsettings.json inside it
        /// serves as the template.
        /// </summary>
        private readonly string _uccLocalFolderPath;
        /// <summary>
        /// Stays null until ReadAppSettingsJSON finds a file, and SetDBPathsInAppSettings relies on
        /// it being set.
        /// </summary>
        private AppSettingsConfig _appSettingsConfig;
        /// <summary>
        /// Separate from the global Log.Logger; it is passed to UpdateAppSettingsDictionary and
        /// ValidateJSONSchema so their messages land in the same installer log.
        /// </summary>
        private readonly ILogger _uccLogger;

        /// <summary>
        /// Converts user config JSON file
        /// </summary>
        public UserConfigConverter()
        {
            RootDirectory = "/QUANOTO";
            _quanotoLocalFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + RootDirectory;
            _uccLocalFolderPath = AppDomain.CurrentDomain.BaseDirectory + "AppLocal";

            // The size cap is 1024 * 1024 * 1024 = 1,073,741,824 bytes.
            _uccLogger = new LoggerConfiguration()
                .WriteTo.File(
                    path: _quanotoLocalFolderPath + "/installerLog.log",
                    outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}",
                    fileSizeLimitBytes: 1024L * 1024 * 1024)
                .CreateLogger();

            _uccLogger.Information("Installer logger started.");
        }

        /// <summary>
        /// Converts user config JSON file by the given file name
        /// </summary>
        /// <param name="jsonFilePath"></param>
        public UserConfigConverter(string jsonFilePath)
            : this()
        {
            // Chains to the parameterless constructor first, so the folders and the logger are
            // ready before the path is stored.
            _jsonFilePath = jsonFilePath;
        }

        /// <summary>
        /// Executes converting app settings logic
        /// </summary>
        /// <returns></returns>
        public async Task Execute()
        {
            try
            {
                // File work runs on a thread-pool task; an exception thrown inside resurfaces at
                // the await and reaches the catch below.
                await Task.Run(() =>
                {
                    if (!Directory.Exists(_quanotoLocalFolderPath))
                        Directory.CreateDirectory(_quanotoLocalFolderPath);

                    // The presence of appsettings.json in the local folder chooses the branch:
                    // absent means a first install, present means the existing file is merged with
                    // the template.
                    if (!File.Exists(_quanotoLocalFolderPath + "/appsettings.json"))
                    {
                        _uccLogger.Information("Ecat 6.0 was never installed. Processing AppSetting for Ecat6 started.");

                        // Order matters: SetAppSettingsObject sets _jsonFilePath and
                        // _appSettingsConfig, SetDBPathsInAppSettings writes the file, and only
                        // then can ValidateUserAppSettings read it.
                        SetAppSettingsObject();
                        SetDBPathsInAppSettings();
                        ValidateUserAppSettings();

                        _uccLogger.Information("Ecat 6.0 was never installed. Processing AppSetting for Ecat6 ended.");
                        return;
                    }

                    _uccLogger.Information("Ecat 6.0 was installed. Processing AppSetting for Ecat6 started.");

                    UpdateCurrentAppSettings();

                    _uccLogger.Information("Ecat 6.0 was installed. Processing AppSetting for Ecat6 ended.");
                    return;
                    
                });
            }
            catch (Exception error)
            {
                // Errors are logged and not rethrown, so the awaiting caller sees a normal
                // completion.
                _uccLogger.Error(error, "Error occurred during config conversion.");
            }
            finally
            {
                // Runs after success or failure; the file is parsed only to log its contents, and
                // a parse error here is not caught.
                if (File.Exists(_quanotoLocalFolderPath + "/appsettings.json"))
                {
                    var test = JsonConvert.DeserializeObject<JObject>(File.ReadAllText(_quanotoLocalFolderPath + "/appsettings.json"));

                    _uccLogger.Information("AppSettingsConfig: {appSettings}", test.ToString());
                }

                _uccLogger.Information("Installer logger finished.");
            }
            
        }

        /// <summary>
        /// Ensures that the created app settings file matches the correct format
        /// </summary>
        private void ValidateUserAppSettings()
        {
            string currentAppSettingsFilePath = _quanotoLocalFolderPath + "/appsettings.json";

            ValidateJSONSchema validateJSONSchema = new ValidateJSONSchema(_uccLogger);

            validateJSONSchema.ValidSchemaByFilePath(currentAppSettingsFilePath);
        }

        /// <summary>
        /// Updates appsettings.json file in temp folder to reflect
        /// properties from what user supplied.
        /// </summary>
        public void UpdateCurrentAppSettings()
        {
            _uccLogger.Information("Updating appsettings.json from user's version started.");

            // The template comes from AppLocal under the base directory, and the user's file comes
            // from the local QUANOTO folder.
            string tempAppSettingsFilePath = _uccLocalFolderPath + "/appsettings.json";
            string currentAppSettingsFilePath = _quanotoLocalFolderPath + "/appsettings.json";
            var tempAppSettingFileExists = File.Exists(tempAppSettingsFilePath);
            var currentAppSettingFileExists = File.Exists(currentAppSettingsFilePath);

            // If both files exist
            if (tempAppSettingFileExists & currentAppSettingFileExists)
            {
                // Argument order matters: the first string is treated as the user's data and the
                // second as the template, whose keys decide what survives the merge.
                string currentAppSettingsFileData = File.ReadAllText(currentAppSettingsFilePath);
                string tempAppSettingsFileData = File.ReadAllText(tempAppSettingsFilePath);

                // Both files process using dictionaries
                UpdateAppSettingsDictionary updateJSONDictionary = new UpdateAppSettingsDictionary(
                    currentAppSettingsFileData,
                    tempAppSettingsFileData,
                    _uccLogger);

                // Writes the merged template, indented, over the user's file at this path.
                updateJSONDictionary.UpdateUserAppSettingsFromTemplate(currentAppSettingsFilePath);

            }

            _uccLogger.Information("Updating appsettings.json from user's version ended.");
        }
        
        /// <summary>
        /// Sets and updates app settings object
        /// </summary>
        private void SetDBPathsInAppSettings()
        {
            // Needs SetAppSettingsObject first, because it dereferences _appSettingsConfig and
            // writes to _jsonFilePath. If no file was read, the object is null, the first
            // assignment throws, and Execute logs the error.
            _uccLogger.Information("Setting DB paths in appsettings.json started.");

            // These defaults all point inside the user's local QUANOTO folder. Reports and AEF
            // share one folder.
            _appSettingsConfig.Path = _quanotoLocalFolderPath + "/appSettings.json";
            _appSettingsConfig.OrderDataDBPath = _quanotoLocalFolderPath + "/aaonorders.db";
            _appSettingsConfig.Ecat32DBPath = _quanotoLocalFolderPath + "/aaonecat.db";
            _appSettingsConfig.CacheDBPath = _quanotoLocalFolderPath + "/aaoncache.db";

            _appSettingsConfig.AEFLocation = _quanotoLocalFolderPath + "/Reports";
            _appSettingsConfig.JobDatabaseBackupFileLocation = _quanotoLocalFolderPath + "/BackupDatabase";
            _appSettingsConfig.ReportLocation = _quanotoLocalFolderPath + "/Reports";


            // Serializing the typed object keeps only the keys AppSettingsConfig declares. A
            // template key with no matching property is dropped from the written file, and missing
            // numbers or flags are written as 0 or false.
            var txt = JsonConvert.SerializeObject(_appSettingsConfig, Newtonsoft.Json.Formatting.Indented);
            File.WriteAllText(_jsonFilePath, txt);

            _uccLogger.Information("Setting DB paths in appsettings.json ended.");
        }

        /// <summary>
        /// Sets and updates app settings object
        /// </summary>
        private void SetAppSettingsObject()
        {
            _uccLogger.Information("Reading appsettings.json started.");

            // CreateAppSetingsDestPath must run first, because ReadAppSettingsJSON looks for the
            // file at _jsonFilePath.
            CreateAppSetingsDestPath();
            ReadAppSettingsJSON();

            _uccLogger.Information("Reading appsettings.json ended.");
        }

        /// <summary>
        /// Creates path to store app settings file
        /// </summary>
        private void CreateAppSetingsDestPath()
        {
            _uccLogger.Information("Creating appsettings.json destination path started.");

            // The destination always resolves to the same folder as _quanotoLocalFolderPath,
            // because both are built from LocalApplicationData plus QUANOTO.
            _jsonFilePath = StaticConfigData.RootDirectory + "/appsettings.json";

            _uccLogger.Information("Creating appsettings.json destination path ended.");
        }


        /// <summary>
        /// Reads app settings data from given location
        /// </summary>
        /// <param name="jsonFullFilePath"></param>
        private void ReadAppSettingsJSON(string jsonFullFilePath = "")
        {
            _uccLogger.Information("Reading appsettings.json started.");

            // The empty string means no override. For example, ReadAppSettingsJSON("") keeps
            // _jsonFilePath, while ReadAppSettingsJSON("C:/x.json") replaces it before the
            // existence check.
            if (jsonFullFilePath != string.Empty)
                _jsonFilePath = jsonFullFilePath;

            // On the first-install branch, Execute has already found no file at this location, so
            // reading normally falls through to the template.
            if (File.Exists(_jsonFilePath))
            {
                string text = File.ReadAllText(_jsonFilePath);
                _appSettingsConfig = JsonConvert.DeserializeObject<AppSettingsConfig>(text);
            }
            else
            {
                // Same file as _uccLocalFolderPath plus /appsettings.json; if it is absent too,
                // _appSettingsConfig keeps its previous value.
                var tempJsonPath = AppDomain.CurrentDomain.BaseDirectory + "AppLocal/appsettings.json";
                if (File.Exists(tempJsonPath))
                {
                    var text = File.ReadAllText(tempJsonPath);
                    _appSettingsConfig = JsonConvert.DeserializeObject<AppSettingsConfig>(text);
                }
            }

            _uccLogger.Information("Reading appsettings.json ended.");
        }
    }

    /// <summary>
    /// Object for access app settings data types
    /// </summary>
    public class AppSettingsConfig
    {
        #region Attributes

        /// <summary>
        /// The JsonProperty names give the nested objects the keys OrderSettings and
        /// WindowSettings, the same keys UpdateAppSettingsDictionary merges one entry at a time.
        /// </summary>
        [JsonProperty("OrderSettings")]
        public OrderSettings OrderSettingsData { get; set; }

        [JsonProperty("WindowSettings")]
        public WindowSettings WindowSettingsData { get; set; }

        /// <summary>
        /// Rewritten on a first install by SetDBPathsInAppSettings and on an update by
        /// UpdateAppSettingsDictionary, so a user-supplied value does not survive.
        /// </summary>
        public string Path { get; set; }

        public string QUANOTOFolder { get; set; }

        public string AEFLocation { get; set; }

        public string AEFName { get; set; }

        public int Altitude { get; set; }

        public double AmbientDB { get; set; }

        public double AmbientWB { get; set; }

        /// <summary>
        /// On an update, this and ProgramName are always taken from the template, never from the
        /// user's file.
        /// </summary>
        public string AppVersion { get; set; }

        public string BrowseDatabaseLocation { get; set; }

        public bool ConfigIsEmpty { get; set; }

        public string Country { get; set; }

        /// <summary>
        /// Ecat32DBPath, CacheDBPath and OrderDataDBPath are reset to files in the local QUANOTO
        /// folder on a first install, and on an update whenever the user's file holds the key.
        /// </summary>
        public string Ecat32DBPath { get; set; }

        public string CacheDBPath { get; set; }

        public string EncryptedIVP { get; set; }

        public bool FirstTime { get; set; }

        public bool IsMetric { get; set; }

        public string IVP { get; set; }

        public string JobDatabaseBackupFileLocation { get; set; }

        public int JobDatabaseBackupFrequency { get; set; }

        public string JobDatabaseBackupFrequencyType { get; set; }

        /// <summary>
        /// A missing date deserializes to DateTime.MinValue and is written back as that value on a
        /// first install.
        /// </summary>
        public DateTime LastJobDatabaseBackupDate { get; set; }

        public string LoginName { get; set; }

        public string OrderDataDBPath { get; set; }

        public string OverrideDatabaseDefaultLocation { get; set; }

        public string Owner { get; set; }

        public string PartLoadSysbal { get; set; }

        public string ProgramName { get; set; }

        public string RegionalManager { get; set; }

        public string RemotePermission { get; set; }

        public string RemotePermissionAsked { get; set; }

        public string ReportLocation { get; set; }

        public string ReportName { get; set; }

        public string Rep1ID { get; set; }

        public bool RunOrderRecovery { get; set; }

        public string ScheduleGen { get; set; }

        public bool SelectColumns { get; set; }

        public string SerialNumber { get; set; }

        public bool ShowErrors { get; set; }

        public bool ShowPricing { get; set; }

        public int SleepTime { get; set; }

        public bool StockUnit { get; set; }

        public int TimesOpenedSinceLastJobDatabaseBackup { get; set; }

        public bool UpdateSettings { get; set; }

        public bool UseDatabaseBrowsing { get; set; }

        public string UserLocation { get; set; }

        public bool Weights { get; set; }
        #endregion

        /// <summary>
        /// Inner object properties for Order Settings
        /// </summary>
        public class OrderSettings
        {
            /// <summary>
            /// On an update these flags are merged key by key, matched without regard to case. The
            /// user's value wins for keys the template also has, user-only keys are dropped, and
            /// template-only keys keep the template value.
            /// </summary>
            public bool ACE { get; set; }

            public bool CELSBR { get; set; }

            public bool DataControl { get; set; }

            public int DCStartDate { get; set; }

            public bool Debug { get; set; }

            public bool DigitalStep { get; set; }

            public bool EXP4MF { get; set; }

            public bool HB { get; set; }

            public bool Internal { get; set; }

            public bool Lynx { get; set; }

            public bool RL_LADB { get; set; }

            public bool RP { get; set; }

            public bool SBR { get; set; }

            public bool SBRDETAIL { get; set; }

            public bool VCM { get; set; }
        }

        /// <summary>
        /// Inner object properties for Window Settings
        /// </summary>
        public class WindowSettings
        {
            /// <summary>
            /// On an update, window geometry is merged the same way as the order flags; on a first
            /// install it is copied through this typed class from whichever file
            /// ReadAppSettingsJSON loaded.
            /// </summary>
            public double Left { get; set; }

            public bool LeftNavClose { get; set; }

            public double Height { get; set; }

            public double Width { get; set; }

            public double Top { get; set; }

            public bool Maximized { get; set; }

            public int ThemeMode { get; set; }
        }
    }
}
