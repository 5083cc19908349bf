/*
 * Holds the application's settings as observable properties, saves them as indented JSON to the
 * file named by Path, and keeps one process-wide instance. Most setters go through SetProperty, so
 * bound views are notified only when a value actually changes; EnableSCFM_ACFM, RunOrderRecovery
 * and UseDatabaseBrowsing instead filter or force what gets stored. The constructor creates four
 * sub-settings objects (order, window, print, sort), which are saved as nested JSON objects with
 * the rest. GetInstance and UpdateInstance manage the shared instance that GetService hands out.
 * SaveAppSettings rewrites the whole file from memory, while SetAppSettingValue patches one key in
 * the file without touching the object.
 */
using QUANOTO.Ecat.Integration;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Types;
using CommunityToolkit.Mvvm.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
namespace QUANOTO.Ecat.CoreLib.Configuration;
public class AppSettings : ObservableObject, IAppSettings
{
    #region Variables
    /// <summary>
    /// Shared instance behind GetInstance and GetService; it is null until the first GetInstance or
    /// UpdateInstance call, and it is separate from any instance built directly with new.
    /// </summary>
    private static AppSettings? _appSettings = null;
    /// <summary>
    /// File the settings are saved to and patched in; it stays null until Path is assigned, and
    /// SaveAppSettings and SetAppSettingValue pass it straight to File methods, which reject a null
    /// path.
    /// </summary>
    private string? _path = null;
    private string _quanotoFolder;
    private string _aeflocation;
    private string _aefName;
    private int _altitude = 0;
    private double _ambientDB;
    private double _ambientWB;
    private string _appVersion;
    private string _browseDatabaseLocation;
    private bool _bypassSelectErrors = false;
    /// <summary>
    /// The default cache location is built by interpolation, with a forward slash after
    /// StaticData.LocalDataPath; the copy constructor or any later assignment replaces it.
    /// </summary>
    private string _cacheDBPath = $"{StaticData.LocalDataPath}/aaoncache.db";
    private bool _configIsEmpty = false;
    private string _country;
    private string _ecat32DBPath;
    private string _ecat4Location;
    private bool _enableSCFM_ACFM;
    private bool _firstTime = false;
    private bool _isMetric = false;
    private string _jobDatabaseBackupFileLocation;
    private int _jobDatabaseBackupFrequency;
    private string _jobDatabaseBackupFrequencyType;
    private DateTime _lastJobDatabaseBackupDate;
    private string _loginName;
    private DateTimeOffset? _offlineSessionStartedUtc = null;
    private string _orderDataDBPath;
    private string _overrideDatabaseDefaultLocation;
    private string _owner;
    private string _partLoadSysbal;
    private string _programName;
    private string _regionalManager;
    private string _remotePermission;
    private string _remotePermissionAsked;
    private string _reportName;
    private string _rep1ID;
    private bool _runOrderRecovery = false;
    private string _scheduleGen;
    private bool _selectColumns = false;
    private string _serialNumber;
    private bool _splitPrerelease = false;
    private bool _showInvalidFans = false;
    private bool _showPricing = false;
    private bool _showSoundDebugReport = false;
    private int _sleepTime;
    private bool _stockUnit = false;
    private int _timesOpenedSinceLastJobDatabaseBackup = 0;
    private bool _updateSettings;
    private bool _useDatabaseBrowsing = false;
    private bool _useOrderDetailErrorColor = false;
    private bool _useHighDetailCoilModel;
    private string _userLocation;
    private bool _weights = false;
    /// <summary>
    /// Declared nullable, but both constructors fill all four, so the matching getters, which
    /// suppress null with !, return an object unless a caller later assigns null to the property.
    /// </summary>
    private IOrderSettings? _orderSettings = null;
    private IPrintSettings? _printSettings = null;
    private IWindowSettings? _windowSettings = null;
    private ISortSettings? _sortSettings = null;
    #endregion

    #region Constructors
    /// <summary>
    /// Gives every new instance its own order, window, print and sort objects with default values;
    /// the copy constructor depends on these existing before it copies values into them.
    /// </summary>
    public AppSettings()
    {
        _orderSettings = new OrderSettings();
        _windowSettings = new WindowSettings();
        _printSettings = new PrintSettings();
        _sortSettings = new SortSettings();
    }
    /// <summary>
    /// Copies values one by one into the fresh sub-settings objects made by this(). The copy
    /// therefore shares no OrderSettings, WindowSettings, PrintSettings or SortSettings instance
    /// with the source. These keep their defaults rather than the source's values:
    /// EnableSCFM_ACFM, ScheduleGen, SplitPrerelease, and the Certificates, WindRatingCert and
    /// LiveLoadRatingCert print flags.
    /// </summary>
    public AppSettings(AppSettings appSettings) : this()
    {
        // Each value goes through the property setter, so the filtering setters apply to copied
        // values as well.
        Path = appSettings.Path;
        QUANOTOFolder = appSettings.QUANOTOFolder;
        AppVersion = appSettings.AppVersion;
        BypassSelectErrors = appSettings.BypassSelectErrors;
        UseHighDetailCoilModel = appSettings.UseHighDetailCoilModel;
        AEFLocation= appSettings.AEFLocation;
        AEFName = appSettings.AEFName;
        Altitude = appSettings.Altitude;
        AmbientDB = appSettings.AmbientDB;
        AmbientWB = appSettings.AmbientWB;
        BrowseDatabaseLocation = appSettings.BrowseDatabaseLocation;
        CacheDBPath = appSettings.CacheDBPath;
        ConfigIsEmpty = appSettings.ConfigIsEmpty;
        Country = appSettings.Country;
        Ecat32DBPath = appSettings.Ecat32DBPath;
        Ecat4Location = appSettings.Ecat4Location;
        FirstTime = appSettings.FirstTime;
        IsMetric = appSettings.IsMetric;
        JobDatabaseBackupFileLocation = appSettings.JobDatabaseBackupFileLocation;
        // JobDatabaseBackupFrequency always reads back 1, so the copy's backing field receives 1
        // here whatever the source was given.
        JobDatabaseBackupFrequency = appSettings.JobDatabaseBackupFrequency;
        JobDatabaseBackupFrequencyType = appSettings.JobDatabaseBackupFrequencyType;
        LastJobDatabaseBackupDate = appSettings.LastJobDatabaseBackupDate;
        LoginName  = appSettings.LoginName;
        OfflineSessionStartedUtc = appSettings.OfflineSessionStartedUtc;
        OrderDataDBPath = appSettings.OrderDataDBPath;
        OverrideDatabaseDefaultLocation = appSettings.OverrideDatabaseDefaultLocation;
        Owner = appSettings.Owner;
        PartLoadSysbal = appSettings.PartLoadSysbal;
        ProgramName = appSettings.ProgramName;
        RegionalManager = appSettings.RegionalManager;
        RemotePermission = appSettings.RemotePermission;
        RemotePermissionAsked = appSettings.RemotePermissionAsked;
        ReportName = appSettings.ReportName;
        Rep1ID = appSettings.Rep1ID;
        // RunOrderRecovery's setter stores false whatever it is passed, so the copy always ends
        // with false here.
        RunOrderRecovery = appSettings.RunOrderRecovery;
        SelectColumns = appSettings.SelectColumns;
        SerialNumber = appSettings.SerialNumber;
        ShowInvalidFans = appSettings.ShowInvalidFans;
        ShowPricing = appSettings.ShowPricing;
        ShowSoundDebugReport = appSettings.ShowSoundDebugReport;
        SleepTime = appSettings.SleepTime;
        StockUnit = appSettings.StockUnit;
        TimesOpenedSinceLastJobDatabaseBackup = appSettings.TimesOpenedSinceLastJobDatabaseBackup;
        UpdateSettings = appSettings.UpdateSettings;
        // Like RunOrderRecovery, this setter stores false for any input, so the copied value is
        // always false.
        UseDatabaseBrowsing = appSettings.UseDatabaseBrowsing;
        UseOrderDetailErrorColor = appSettings.UseOrderDetailErrorColor;
        UserLocation = appSettings.UserLocation;
        Weights = appSettings.Weights;
        OrderSettings.CELSBR = appSettings.OrderSettings.CELSBR;
        OrderSettings.DataControl = appSettings.OrderSettings.DataControl;
        OrderSettings.DCStartDate = appSettings.OrderSettings.DCStartDate;
        OrderSettings.Internal = appSettings.OrderSettings.Internal;
        OrderSettings.SBR = appSettings.OrderSettings.SBR;
        WindowSettings.LeftNavClose = appSettings.WindowSettings.LeftNavClose;
        WindowSettings.Width = appSettings.WindowSettings.Width;
        WindowSettings.Height = appSettings.WindowSettings.Height;
        WindowSettings.Top = appSettings.WindowSettings.Top;
        WindowSettings.Left = appSettings.WindowSettings.Left;
        WindowSettings.Maximized = appSettings.WindowSettings.Maximized;
        WindowSettings.ThemeMode = appSettings.WindowSettings.ThemeMode;
        WindowSettings.ErrorColor = appSettings.WindowSettings.ErrorColor;
        WindowSettings.PriceErrorColor = appSettings.WindowSettings.PriceErrorColor;
        PrintSettings.All = appSettings.PrintSettings.All;
        PrintSettings.AllUnits = appSettings.PrintSettings.AllUnits;
        PrintSettings.BaseDetail = appSettings.PrintSettings.BaseDetail;
        PrintSettings.CloseOnPrint = appSettings.PrintSettings.CloseOnPrint;
        PrintSettings.CurbDetail = appSettings.PrintSettings.CurbDetail;
        PrintSettings.CustomerQuote = appSettings.PrintSettings.CustomerQuote;
        PrintSettings.Drawings = appSettings.PrintSettings.Drawings;
        PrintSettings.OrderForm = appSettings.PrintSettings.OrderForm;
        PrintSettings.PrintToPdf = appSettings.PrintSettings.PrintToPdf;
        PrintSettings.PrintToScreen = appSettings.PrintSettings.PrintToScreen;
        PrintSettings.Pump = appSettings.PrintSettings.Pump;
        PrintSettings.Rating = appSettings.PrintSettings.Rating;
        PrintSettings.SelectedUnit = appSettings.PrintSettings.SelectedUnit;
        PrintSettings.ShowAfterPrinting = appSettings.PrintSettings.ShowAfterPrinting;
        PrintSettings.Submittal = appSettings.PrintSettings.Submittal;
        PrintSettings.Summary = appSettings.PrintSettings.Summary;
        PrintSettings.UnitDetail = appSettings.PrintSettings.UnitDetail;
        PrintSettings.Worksheet = appSettings.PrintSettings.Worksheet;
        SortSettings.PersistentSortOrder = appSettings.SortSettings.PersistentSortOrder;
        SortSettings.KeepSelectedJob = appSettings.SortSettings.KeepSelectedJob;
        SortSettings.KeepSelectedUnit = appSettings.SortSettings.KeepSelectedUnit;
        SortSettings.JobSortOrder = appSettings.SortSettings.JobSortOrder;
        SortSettings.UnitSortOrder = appSettings.SortSettings.UnitSortOrder;
    }
    #endregion

    #region Properties
    /// <summary>
    /// The getter suppresses the null warning with !, so it returns null until a path is assigned.
    /// </summary>
    public string Path { get => _path!; set => SetProperty(ref _path, value); }
    public string QUANOTOFolder { get => _quanotoFolder; set => SetProperty(ref _quanotoFolder, value); }

    public string AEFLocation { get => _aeflocation; set => SetProperty(ref _aeflocation, value); }

    public string AEFName { get => _aefName; set => SetProperty(ref _aefName, value); }
    public int Altitude { get => _altitude; set => SetProperty(ref _altitude, value); }
    public double AmbientDB { get => _ambientDB; set => SetProperty(ref _ambientDB, value); }
    public double AmbientWB { get => _ambientWB; set => SetProperty(ref _ambientWB, value); }
    public string AppVersion { get => _appVersion; set => SetProperty(ref _appVersion, value); }
    public string BrowseDatabaseLocation { get => _browseDatabaseLocation; set => SetProperty(ref _browseDatabaseLocation, value); }
    public bool BypassSelectErrors { get => _bypassSelectErrors; set => SetProperty(ref _bypassSelectErrors, value); }
    public string CacheDBPath { get => _cacheDBPath; set => SetProperty(ref _cacheDBPath, value); }
    public bool ConfigIsEmpty { get => _configIsEmpty; set => SetProperty(ref _configIsEmpty, value); }
    public string Country { get => _country; set=>SetProperty(ref _country, value); }
    public string Ecat32DBPath { get => _ecat32DBPath; set => SetProperty(ref _ecat32DBPath, value); }
    public string Ecat4Location { get => _ecat4Location; set => SetProperty(ref _ecat4Location, value); }
    /// <summary>
    /// Only false is ever stored: assigning true is ignored and raises no notification. Because the
    /// field starts false, the property stays false through this setter.
    /// </summary>
    public bool EnableSCFM_ACFM { get => _enableSCFM_ACFM; set { if (value == false) { SetProperty(ref _enableSCFM_ACFM, value);} } }
    public bool FirstTime { get => _firstTime; set => SetProperty(ref _firstTime, value); }
    public bool IsMetric { get => _isMetric; set => SetProperty(ref _isMetric, value); }
    public string JobDatabaseBackupFileLocation { get => _jobDatabaseBackupFileLocation; set => SetProperty(ref _jobDatabaseBackupFileLocation, value); }
    /// <summary>
    /// Reads return the constant 1. Assignments still update the backing field and notify when it
    /// changes, but callers, the copy constructor and the JSON save all see 1.
    /// </summary>
    public int JobDatabaseBackupFrequency { get => 1; set => SetProperty(ref _jobDatabaseBackupFrequency, value); }
    public string JobDatabaseBackupFrequencyType { get => _jobDatabaseBackupFrequencyType; set => SetProperty(ref _jobDatabaseBackupFrequencyType, value); }
    public DateTime LastJobDatabaseBackupDate { get => _lastJobDatabaseBackupDate; set => SetProperty(ref _lastJobDatabaseBackupDate, value); }
    public string LoginName { get => _loginName; set => SetProperty(ref _loginName, value); }
    public DateTimeOffset? OfflineSessionStartedUtc { get => _offlineSessionStartedUtc; set => SetProperty(ref _offlineSessionStartedUtc, value); }
    public string OrderDataDBPath { get => _orderDataDBPath; set => SetProperty(ref _orderDataDBPath, value); }
    public string OverrideDatabaseDefaultLocation { get => _overrideDatabaseDefaultLocation; set => SetProperty(ref _overrideDatabaseDefaultLocation, value); }
    public string Owner { get => _owner; set => SetProperty(ref _owner, value); }
    public string PartLoadSysbal { get => _partLoadSysbal; set => SetProperty(ref _partLoadSysbal, value); }
    public string ProgramName { get => _programName; set => SetProperty(ref _programName, value); }
    public string RegionalManager { get => _regionalManager; set => SetProperty(ref _regionalManager, value); }
    public string RemotePermission { get => _remotePermission; set => SetProperty(ref _remotePermission, value); }
    public string RemotePermissionAsked { get => _remotePermissionAsked; set => SetProperty(ref _remotePermissionAsked, value); }
    /// <summary>
    /// Computed on every read by plain string concatenation of the local application data folder
    /// and StaticData.RootDirectory, so any separator between the two must come from RootDirectory.
    /// With no setter or field, a saved value never feeds back into it.
    /// </summary>
    public string ReportLocation { get => Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + StaticData.RootDirectory; }
    public string ReportName { get => _reportName; set => SetProperty(ref _reportName, value); }
    public string Rep1ID { get => _rep1ID; set => SetProperty(ref _rep1ID, value); }
    /// <summary>
    /// The setter writes false directly and skips SetProperty, so any assignment leaves the value
    /// false and raises no change notification.
    /// </summary>
    public bool RunOrderRecovery { get => _runOrderRecovery; set => _runOrderRecovery = false; }
    public string ScheduleGen { get => _scheduleGen; set => SetProperty(ref _scheduleGen, value); }

    public bool SelectColumns { get => _selectColumns; set => SetProperty(ref _selectColumns, value); }
    public string SerialNumber { get => _serialNumber; set => SetProperty(ref _serialNumber, value); }
    public bool SplitPrerelease { get => _splitPrerelease; set => SetProperty(ref _splitPrerelease, value); }
    public bool ShowInvalidFans { get => _showInvalidFans; set => SetProperty(ref _showInvalidFans, value); } 
    public bool ShowPricing { get => _showPricing; set => SetProperty(ref _showPricing, value); }
    public bool ShowSoundDebugReport { get => _showSoundDebugReport; set => SetProperty(ref _showSoundDebugReport, value); }
    public int SleepTime { get => _sleepTime; set => SetProperty(ref _sleepTime, value); }
    public bool StockUnit { get => _stockUnit; set => SetProperty(ref _stockUnit, value); }
    public int TimesOpenedSinceLastJobDatabaseBackup { get => _timesOpenedSinceLastJobDatabaseBackup; set => SetProperty(ref _timesOpenedSinceLastJobDatabaseBackup, value); }
    public bool UpdateSettings { get => _updateSettings; set => SetProperty(ref _updateSettings, value); }
    /// <summary>
    /// Same pattern as RunOrderRecovery: any assignment stores false without notifying.
    /// </summary>
    public bool UseDatabaseBrowsing { get => _useDatabaseBrowsing; set => _useDatabaseBrowsing = false; }
    public bool UseOrderDetailErrorColor { get => _useOrderDetailErrorColor; set => SetProperty(ref _useOrderDetailErrorColor, value); }
    public bool UseHighDetailCoilModel { get => _useHighDetailCoilModel; set => SetProperty(ref _useHighDetailCoilModel, value); }
    public string UserLocation  { get => _userLocation; set => SetProperty(ref _userLocation, value); }
    public bool Weights { get => _weights; set => SetProperty(ref _weights, value); }
    /// <summary>
    /// Assigning here swaps the whole sub-settings instance and notifies on this property; the copy
    /// constructor instead writes into the existing objects.
    /// </summary>
    public IOrderSettings OrderSettings { get => _orderSettings!; set => SetProperty(ref _orderSettings, value); }
    public IPrintSettings PrintSettings { get => _printSettings!; set => SetProperty(ref _printSettings, value); }
    public IWindowSettings WindowSettings { get => _windowSettings!; set => SetProperty(ref _windowSettings, value); }
    public ISortSettings SortSettings { get => _sortSettings!; set => SetProperty(ref _sortSettings, value); }
    #endregion

    #region Methods
    /// <summary>
    /// Creates a default instance on first use and returns that same object on later calls until
    /// UpdateInstance replaces it. The default has no Path, so it cannot be saved until one is set.
    /// </summary>
    public static AppSettings GetInstance()
    {
        if (_appSettings == null)
        {
            _appSettings = new AppSettings();
        }
        return _appSettings;
    }
    /// <summary>
    /// Answers only for IAppSettings, and with the shared instance rather than this object. Calling
    /// it on a copy made with the copy constructor therefore still yields the shared one; any other
    /// type gives null.
    /// </summary>
    public object? GetService(Type serviceType)
    {
        if (serviceType == typeof(IAppSettings))
        {
            return GetInstance();
        }
        return null;
    }
    /// <summary>
    /// Swaps the shared instance. Callers that already got the previous object from GetInstance or
    /// GetService keep that object, and passing null makes the next GetInstance build a new
    /// default.
    /// </summary>
    public static void UpdateInstance(AppSettings settings)
    {
        _appSettings = settings;
    }
    /// <summary>
    /// Serializes the public properties as indented JSON and overwrites the whole file at Path.
    /// This includes the computed ReportLocation, Path itself and the four nested settings objects.
    /// </summary>
    public void SaveAppSettings()
    {
        string json = JsonConvert.SerializeObject(this, Formatting.Indented);

        // write JSON directly to a file
        File.WriteAllText(_path!, json);
    }
    public void SetAppSettingValue(string key, string value)
    {
        // Parses the file currently at Path, not this object's values; a missing file makes the
        // read throw before anything is written.
        dynamic jsonObj = JsonConvert.DeserializeObject<JObject>(File.ReadAllText(_path!))!;

        // Replaces the top-level property named key, or adds it if it is absent; the value is
        // always written as a JSON string, even for keys that hold numbers or booleans.
        jsonObj[key] = value;

        string output = JsonConvert.SerializeObject(jsonObj, Formatting.Indented);

        // Only the file changes and this object's properties keep their old values, so a later
        // SaveAppSettings rewrites the file from memory and drops the patch.
        File.WriteAllText(_path!, output);
    }
    #endregion
}
