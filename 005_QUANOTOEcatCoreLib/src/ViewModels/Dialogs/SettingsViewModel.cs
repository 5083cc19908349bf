/*
 * Backs a settings dialog that edits the application settings in place and can undo those edits.
 * The constructor copies the current settings into _oldSettings, wires the commands, fills the
 * error-color choices from the theme service and then activates messaging so that theme changes
 * recolor those choices. Edits go straight onto AppSettings. Cancel and Reset copy the snapshotted
 * fields back, while Save persists, navigates back and broadcasts an AppSettingsUpdMessage. Saving
 * is allowed only while both the AEF and the backup folders resolve to existing directories, and
 * ColorListItem wraps one theme color so the list can be updated in place.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;

using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Configuration;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Types;

using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
    public class SettingsViewModel : DialogViewModelBase, INavigableViewModel
    {
        /// <summary>
        /// Copy of the settings taken at construction and the only source RevertChanges restores
        /// from; it is nulled on Dispose, so calling Cancel or Reset after disposal throws a
        /// NullReferenceException.
        /// </summary>
        private AppSettings? _oldSettings;
        /// <summary>
        /// Choices shown by both error-color pickers; GeneralErrorColor and PriceErrorColor hold
        /// references to items of this list, which lets UpdateColorOptions change colors without
        /// losing the selection.
        /// </summary>
        private ObservableCollection<ColorListItem> _errorColorData = [];
        private ColorListItem? _generalErrorColor;
        private ColorListItem? _pricingErrorColor;
        public ICommand ResetCmd { get; set; }
        public IRelayCommand BrowseAefLocCmd { get; set; }
        public IRelayCommand BrowseBackupLocCmd { get; set; }
        public IRelayCommand UseErrorColorCmd { get; set; }

        /// <summary>
        /// True only for internal or developer users with no account type override; any non-empty
        /// override makes it false whatever IsInternal or IsDeveloper say.
        /// </summary>
        public bool IsUserAdvanced => string.IsNullOrEmpty(User.AccountTypeOverride) && (User.IsInternal || User.IsDeveloper);

        public ColorListItem? GeneralErrorColor
        {
            get => _generalErrorColor;
            set
            {
                // SetProperty returns false when the same item is assigned again, so the setting
                // is written only on a real change; assigning null, as when no item matches,
                // stores null as the color name.
                if (SetProperty(ref _generalErrorColor, value))
                {
                    AppSettings.WindowSettings.ErrorColor = GeneralErrorColor?.OptionText;
                }
            }
        }

        public ColorListItem? PriceErrorColor
        {
            get => _pricingErrorColor;
            set
            {
                // Same rule as GeneralErrorColor, written to the PriceErrorColor window setting.
                if (SetProperty(ref _pricingErrorColor, value))
                {
                    AppSettings.WindowSettings.PriceErrorColor = PriceErrorColor?.OptionText;
                }
            }
        }

        public ObservableCollection<ColorListItem> ErrorColorData
        {
            get => _errorColorData;
            set
            {
                SetProperty(ref _errorColorData, value);
            }
        }

        public SettingsViewModel()
        {
            // The snapshot is taken before any command can touch the live settings; RevertChanges
            // copies back from it field by field.
            _oldSettings = new AppSettings(AppSettings.GetInstance());

            BrowseAefLocCmd = new RelayCommand(SetAefLoc);
            BrowseBackupLocCmd = new RelayCommand(SetBackupLoc);

            this.CancelCmd = new RelayCommand(Cancel);
            this.ResetCmd = new RelayCommand(RevertChanges);
            // Save is enabled through CanSave, which checks that both configured folders exist.
            this.SaveCmd = new RelayCommand(SaveAndNavigateBack, CanSave);
            this.UseErrorColorCmd = new RelayCommand(UpdateUseErrorColor);

            // Options are loaded before activation because setting IsActive to true runs
            // OnActivated, which subscribes to theme changes, and UpdateColorOptions can only
            // patch items already present in ErrorColorData.
            LoadColorOptions();
            this.IsActive = true;
        }

        /// <summary>
        /// Each location is accepted either as an absolute path to an existing directory or as a
        /// path relative to StaticData.LocalDataPath; for example a value of "Backups" passes only
        /// if that folder exists under LocalDataPath. An empty or null value for either location
        /// fails at once.
        /// </summary>
        public override bool CanSave()
        {
            bool aef = false;
            bool bkup = false;

            if (string.IsNullOrEmpty(AppSettings.AEFLocation) || string.IsNullOrEmpty(AppSettings.JobDatabaseBackupFileLocation))
            {
                return false;
            }

            if (Path.IsPathRooted(AppSettings.AEFLocation) && Directory.Exists(AppSettings.AEFLocation))
            {
                aef = true;
            }
            else if (!Path.IsPathRooted(AppSettings.AEFLocation) && Directory.Exists(Path.Combine(StaticData.LocalDataPath, AppSettings.AEFLocation!)))
            {
                aef = true;
            }

            if (Path.IsPathRooted(AppSettings.JobDatabaseBackupFileLocation) && Directory.Exists(AppSettings.JobDatabaseBackupFileLocation))
            {
                bkup = true;
            }
            else if (!Path.IsPathRooted(AppSettings.JobDatabaseBackupFileLocation) && Directory.Exists(Path.Combine(StaticData.LocalDataPath, AppSettings.JobDatabaseBackupFileLocation!)))
            {
                bkup = true;
            }

            return aef && bkup;
        }

        /// <summary>
        /// Unregisters from the messenger before dropping references, so no ThemeChangedMessage
        /// reaches a disposed instance; after this the snapshot and commands are gone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.IsActive = false;
                Messenger.UnregisterAll(this);
                _oldSettings = null;
                BrowseAefLocCmd = null!;
                BrowseBackupLocCmd = null!;
                ResetCmd = null!;
                SaveCmd = null!;
                UseErrorColorCmd = null!;
                ErrorColorData.Clear();
                ErrorColorData = null!;
            }

            base.Dispose(disposing);
        }
        /// <summary>
        /// Restores the snapshot before the base cancel behaviour runs, so the live settings are
        /// back at their opening values by then.
        /// </summary>
        public override void Cancel()
        {
            RevertChanges();
            base.Cancel();
        }

        /// <summary>
        /// Rebuilds the list from the current theme's error colors and reselects the stored color
        /// names by OptionText; a stored name with no match leaves the picker null, and if the
        /// picker already held an item, that null is written back to the setting.
        /// </summary>
        public void LoadColorOptions()
        {
            ErrorColorData.Clear();

            var themeService = (IThemeService)AppService.GetInstance().ServiceProvider.GetService(typeof(IThemeService))!;
            List<ColorDataItem> colorData = themeService.GetEcatTheme().GetErrorColors();

            foreach (ColorDataItem cdi in colorData)
            {
                ErrorColorData.Add(new ColorListItem(cdi));
            }

            GeneralErrorColor = ErrorColorData.FirstOrDefault(c => c.OptionText == AppSettings.WindowSettings.ErrorColor);
            PriceErrorColor = ErrorColorData.FirstOrDefault(c => c.OptionText == AppSettings.WindowSettings.PriceErrorColor);
        }

        /// <summary>
        /// The static lambda captures nothing; the recipient arrives as r, and every
        /// ThemeChangedMessage leads to UpdateColorOptions.
        /// </summary>
        protected override void OnActivated()
        {
            Messenger.Register<SettingsViewModel, ThemeChangedMessage>(
                this,
                static (r, m) =>
                {
                    r.UpdateColorOptions();
                }
            );
        }

        /// <summary>
        /// Copies each listed field back from the snapshot onto the live settings, including the
        /// nested sort, order, print and window settings; it needs the snapshot, which exists from
        /// construction until Dispose.
        /// </summary>
        public void RevertChanges()
        {
            AppSettings.AEFLocation = _oldSettings!.AEFLocation;
            AppSettings.AEFName = _oldSettings.AEFName;
            AppSettings.Altitude = _oldSettings.Altitude;
            AppSettings.AmbientDB = _oldSettings.AmbientDB;
            AppSettings.AmbientWB = _oldSettings.AmbientWB;
            AppSettings.BrowseDatabaseLocation = _oldSettings.BrowseDatabaseLocation;
            AppSettings.BypassSelectErrors = _oldSettings.BypassSelectErrors;
            AppSettings.CacheDBPath = _oldSettings.CacheDBPath;
            AppSettings.ConfigIsEmpty = _oldSettings.ConfigIsEmpty;
            AppSettings.Country = _oldSettings.Country;
            AppSettings.Ecat32DBPath = _oldSettings.Ecat32DBPath;
            AppSettings.Ecat4Location =_oldSettings.Ecat4Location;
            AppSettings.FirstTime = _oldSettings.FirstTime;
            AppSettings.IsMetric = _oldSettings.IsMetric;
            AppSettings.JobDatabaseBackupFileLocation = _oldSettings.JobDatabaseBackupFileLocation;
            AppSettings.JobDatabaseBackupFrequency = _oldSettings.JobDatabaseBackupFrequency;
            AppSettings.JobDatabaseBackupFrequencyType = _oldSettings.JobDatabaseBackupFrequencyType;
            AppSettings.LastJobDatabaseBackupDate = _oldSettings.LastJobDatabaseBackupDate;
            AppSettings.LoginName = _oldSettings.LoginName;
            AppSettings.OrderDataDBPath = _oldSettings.OrderDataDBPath;
            AppSettings.OverrideDatabaseDefaultLocation = _oldSettings.OverrideDatabaseDefaultLocation;
            AppSettings.Owner = _oldSettings.Owner;
            AppSettings.PartLoadSysbal = _oldSettings.PartLoadSysbal;
            AppSettings.ProgramName = _oldSettings.ProgramName;
            AppSettings.RegionalManager = _oldSettings.RegionalManager;
            AppSettings.RemotePermission = _oldSettings.RemotePermission;
            AppSettings.RemotePermissionAsked = _oldSettings.RemotePermissionAsked;
            AppSettings.Rep1ID =_oldSettings.Rep1ID;
            AppSettings.RunOrderRecovery = _oldSettings.RunOrderRecovery;
            AppSettings.SelectColumns = _oldSettings.SelectColumns;
            AppSettings.SerialNumber = _oldSettings.SerialNumber;
            AppSettings.ShowPricing = _oldSettings.ShowPricing;
            AppSettings.SleepTime = _oldSettings.SleepTime;
            AppSettings.StockUnit = _oldSettings.StockUnit;
            AppSettings.TimesOpenedSinceLastJobDatabaseBackup =_oldSettings.TimesOpenedSinceLastJobDatabaseBackup;
            AppSettings.UpdateSettings = _oldSettings.UpdateSettings;
            AppSettings.UseDatabaseBrowsing = _oldSettings.UseDatabaseBrowsing;
            AppSettings.UseOrderDetailErrorColor = _oldSettings.UseOrderDetailErrorColor;
            AppSettings.UserLocation = _oldSettings.UserLocation;
            AppSettings.Weights = _oldSettings.Weights;
            AppSettings.SortSettings.PersistentSortOrder = _oldSettings.SortSettings.PersistentSortOrder;
            AppSettings.SortSettings.KeepSelectedJob = _oldSettings.SortSettings.KeepSelectedJob;
            AppSettings.SortSettings.KeepSelectedUnit = _oldSettings.SortSettings.KeepSelectedUnit;
            AppSettings.SortSettings.JobSortOrder = _oldSettings.SortSettings.JobSortOrder;
            AppSettings.SortSettings.UnitSortOrder = _oldSettings.SortSettings.UnitSortOrder;
            AppSettings.OrderSettings.CELSBR = _oldSettings.OrderSettings.CELSBR;
            AppSettings.OrderSettings.DataControl = _oldSettings.OrderSettings.DataControl;
            AppSettings.OrderSettings.DCStartDate = _oldSettings.OrderSettings.DCStartDate;
            AppSettings.OrderSettings.Internal = _oldSettings.OrderSettings.Internal;
            AppSettings.OrderSettings.SBR = _oldSettings.OrderSettings.SBR;
            AppSettings.PrintSettings.CloseOnPrint = _oldSettings.PrintSettings.CloseOnPrint;
            AppSettings.PrintSettings.ShowAfterPrinting = _oldSettings.PrintSettings.ShowAfterPrinting;
            AppSettings.WindowSettings.LeftNavClose = _oldSettings.WindowSettings.LeftNavClose;
            AppSettings.WindowSettings.ThemeMode = _oldSettings.WindowSettings.ThemeMode;
            AppSettings.WindowSettings.ErrorColor = _oldSettings.WindowSettings.ErrorColor;
            AppSettings.WindowSettings.PriceErrorColor = _oldSettings.WindowSettings.PriceErrorColor;
        }

        /// <summary>
        /// Persists first, then leaves the dialog, then broadcasts the settings, so listeners
        /// receive values that have already been saved.
        /// </summary>
        public override void SaveAndNavigateBack()
        {
            AppSettings.SaveAppSettings();
            NavigationService.NavigateBack();
            Messenger.Send(new AppSettingsUpdMessage(AppSettings));
        }

        /// <summary>
        /// The current AEF location seeds the folder browser; an empty or null response leaves the
        /// setting unchanged.
        /// </summary>
        private void SetAefLoc()
        {
            var fileSystemService = (IFileSystemService)AppService.GetInstance().ServiceProvider.GetService(typeof(IFileSystemService))!;
            string response = fileSystemService.BrowseForFolder("Select The AEF Location", AppSettings.AEFLocation!);

            if (!string.IsNullOrEmpty(response))
            {
                AppSettings.AEFLocation = response;
            }
        }

        /// <summary>
        /// Same flow as SetAefLoc, applied to the job database backup folder.
        /// </summary>
        private void SetBackupLoc()
        {
            var fileSystemService = (IFileSystemService)AppService.GetInstance().ServiceProvider.GetService(typeof(IFileSystemService))!;
            string response = fileSystemService.BrowseForFolder("Select The Backup Location", AppSettings.JobDatabaseBackupFileLocation!);

            if (!string.IsNullOrEmpty(response))
            {
                AppSettings.JobDatabaseBackupFileLocation = response;
            }
        }

        /// <summary>
        /// Instead of rebuilding the list, updates the color and color string of existing items
        /// matched by OptionText, so the selected objects stay the same and the pickers keep their
        /// selection; theme colors with no matching item are ignored.
        /// </summary>
        private void UpdateColorOptions()
        {
            var themeService = (IThemeService)AppService.GetInstance().ServiceProvider.GetService(typeof(IThemeService))!;
            List<ColorDataItem> colorData = themeService.GetEcatTheme().GetErrorColors();

            foreach (ColorDataItem color in colorData)
            {
                var optionColor = ErrorColorData.FirstOrDefault(c => c.OptionText == color.OptionText);
                if (optionColor != null)
                {
                    optionColor.OptionColor = color.OptionColor;
                    optionColor.OptionColorString = color.OptionColorString;
                }
            }
        }

        /// <summary>
        /// Runs from UseErrorColorCmd; when the option is off, both pickers are set to the
        /// "TextForeground" item, and if no item has that name, both become null and null is
        /// stored.
        /// </summary>
        private void UpdateUseErrorColor()
        {
            if (!AppSettings.UseOrderDetailErrorColor)
            {
                GeneralErrorColor = ErrorColorData.FirstOrDefault(c => c.OptionText == "TextForeground");
                PriceErrorColor = ErrorColorData.FirstOrDefault(c => c.OptionText == "TextForeground");
            }
        }
    }

    /// <summary>
    /// Observable copy of a ColorDataItem; OptionText is the name stored in settings and used as
    /// the match key, while the color fields are replaced in place on theme change.
    /// </summary>
    public class ColorListItem : ObservableObject
    {
        private string? _optionText;
        private string _optionColorString = "";
        private Color _optionColor;

        public ColorListItem()
        {
        }

        public ColorListItem(ColorDataItem cdi)
        {
            OptionText = cdi.OptionText;
            OptionColor = cdi.OptionColor;
            OptionColorString = cdi.OptionColorString;
        }

        public string? OptionText
        {
            get => _optionText;
            set
            {
                SetProperty(ref _optionText, value);
            }
        }

        public string OptionColorString
        {
            get => _optionColorString;
            set
            {
                SetProperty(ref _optionColorString, value);
            }
        }

        public Color OptionColor
        {
            get => _optionColor;
            set
            {
                SetProperty(ref _optionColor, value);
            }
        }
    }
}
