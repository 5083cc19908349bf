/*
 * Runs the dialog in which the user picks a unit family to add, and builds the matching edit view
 * model. The constructor reads which families have preset configurations and which Ralrito unit
 * types exist. The button commands either toggle a list of presets for a family or start a
 * background build. DoSelectUnitWork runs on a BackgroundWorker and leaves its outcome in shared
 * fields: _selectedViewModel on success, _snackbarUpdate text on failure, or an exception in the
 * worker result. WorkCompleted then turns an exception into a Result and calls OK unless Cancel
 * ran first. Save later sends either a UnitAddMessage or a SnackbarUpdateMessage. SetData is
 * expected to supply the altitude before a build, since every built unit copies it.
 */
using QUANOTO.DataAccess.Repository.Models.UnitData;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.Models.Ecat32Db;
using ValbeTra.Interface;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Messages.Types;
using QUANOTO.Ecat.CoreLib.ViewModels.Units;
using QUANOTO.Ecat.Types;
using QUANOTO.Domain.Types;
using QUANOTO.Platform.Domain.Exceptions;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Messaging.Messages;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net.Sockets;
using System.Windows.Media.TextFormatting;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Unit.Services.Enums;
using QUANOTO.Unit.Services.Models;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
    /// <summary>
    /// UnitTypeId, SelectedFS and _altitude persist across clicks, so one instance can run several
    /// builds, and each build reads whatever those members hold when the worker starts.
    /// </summary>
    public class SelectUnitViewModel : DialogViewModelBase, INavigableViewModel
    {
        /// <summary>
        /// Failure paths in the build write their text into this one instance, which is created
        /// only in the constructor. Text from an earlier failed build stays until a later failure
        /// overwrites it, and Save sends it whenever no view model was produced.
        /// </summary>
        private SnackbarUpdate _snackbarUpdate;
        /// <summary>
        /// Set by a successful build. It is read and then cleared by Save, and cleared by Cancel
        /// and by a cancelled completion, so a stale view model is not sent twice.
        /// </summary>
        private INavigableViewModel _selectedViewModel;
        /// <summary>
        /// Written by SetData and by the Altitude setter, and copied onto each built unit.
        /// </summary>
        private int _altitude;
        /// <summary>
        /// Set by Cancel and not reset anywhere in this class, so once this instance is cancelled
        /// every later completion takes the early return in WorkCompleted.
        /// </summary>
        private bool _cancelled;

        /// <summary>
        /// Backing field for the lazily created repository below; null until the first access.
        /// </summary>
        private IUnitRepository _unitRepo = null;
        /// <summary>
        /// App-wide provider, taken in the constructor and used to resolve the user and passed
        /// along to each telemetry call.
        /// </summary>
        private readonly IServiceProvider _serviceProvider;
        /// <summary>
        /// The first access builds the repository from the factory singleton, the app service
        /// provider and DataService.EcatRepo, and later accesses reuse it. The constructor makes
        /// that first access, so the repository already exists before any background build reads
        /// it.
        /// </summary>
        private IUnitRepository UnitRepo => _unitRepo ?? (_unitRepo = QUANOTO.Unit.Services.Factories.RepositoryFactory.GetInstance().GetUnitRepository(AppService.GetInstance().ServiceProvider, DataService.EcatRepo));

        /// <summary>
        /// Unlike the other properties, this one raises no change notification, so a view bound to
        /// Altitude does not refresh when SetData changes the backing field.
        /// </summary>
        public int Altitude
        {
            get => _altitude;
            set => _altitude = value;
        }

        /// <summary>
        /// Set to false when a build starts. Nothing in this class sets it back to true, so it
        /// stays false for the rest of this instance.
        /// </summary>
        bool _enableUnitCreation = true;
        public bool EnableUnitCreation
        {
            get => _enableUnitCreation;
            set => SetProperty(ref _enableUnitCreation, value);
        }

        /// <summary>
        /// OnFsButtonClick toggles the backing field directly and raises the notification itself
        /// after refilling the list, so the view is told only once per click.
        /// </summary>
        private bool _showFSList;
        public bool ShowFSList
        {
            get => _showFSList;
            set => SetProperty(ref _showFSList, value);
        }

        /// <summary>
        /// Each of these family flags is set once in the constructor from the repository's
        /// availability map, and none of them is changed afterwards.
        /// </summary>
        private bool _rnFS45HasAvailFS;
        public bool RNFS45HasAvailFS
        {
            get => _rnFS45HasAvailFS;
            set => SetProperty(ref _rnFS45HasAvailFS, value);
        }

        private bool _rnURFS2HasAvailFS;
        public bool RNURFS2HasAvailFS
        {
            get => _rnURFS2HasAvailFS;
            set => SetProperty(ref _rnURFS2HasAvailFS, value);
        }

        private bool _rzHasAvailFS;
        public bool RZHasAvailFS
        {
            get => _rzHasAvailFS;
            set => SetProperty(ref _rzHasAvailFS, value);
        }

        private bool _h3HasAvailFS;
        public bool H3HasAvailFS
        {
            get => _h3HasAvailFS; 
            set => SetProperty(ref _h3HasAvailFS, value);
        }

        private bool _cfHasAvailFS;
        public bool CFHasAvailFS
        {
            get => _cfHasAvailFS;
            set => SetProperty(ref _cfHasAvailFS, value);
        }

        private bool _saHasAvailFS;
        public bool SAHasAvailFS
        {
            get => _saHasAvailFS; 
            set => SetProperty(ref _saHasAvailFS, value);
        }

        private bool _sbHasAvailFS;
        public bool SBHasAvailFS
        {
            get => _sbHasAvailFS;
            set => SetProperty(ref _sbHasAvailFS, value);
        }

        private bool _splitComfHasAvailFS;
        public bool SplitComfHasAvailFS
        {
            get => _splitComfHasAvailFS; 
            set => SetProperty(ref _splitComfHasAvailFS, value);
        }

        private bool _splitDOASHasAvailFS;
        public bool SplitDOASHasAvailFS
        {
            get => _splitDOASHasAvailFS;
            set => SetProperty(ref _splitDOASHasAvailFS, value);
        }

        private bool _spitServHasAvailFS;
        public bool SplitServHasAvailFS
        {
            get => _spitServHasAvailFS;
            set => SetProperty(ref _spitServHasAvailFS, value);
        }

        /// <summary>
        /// Holds the presets of the most recently opened family. Dispose clears it and then nulls
        /// the field, so after disposal FSList returns null.
        /// </summary>
        private ObservableCollection<UnitFSDefault> _fsList = new ObservableCollection<UnitFSDefault>();
        public ObservableCollection<UnitFSDefault> FSList
        {
            get => _fsList;
            set => SetProperty(ref _fsList, value);
        }

        /// <summary>
        /// Replaced only in the constructor, and only when the Ralrito lookup succeeds.
        /// </summary>
        public ObservableCollection<UnitInputType> RalritoUnits { get; private set; } = new ObservableCollection<UnitInputType>();

        /// <summary>
        /// Read only by the RN, RNA and RZ build branches; every other family builds its default
        /// and ignores a chosen preset.
        /// </summary>
        private UnitFSDefault _selectedFS;
        public UnitFSDefault SelectedFS
        {
            get => _selectedFS;
            set => SetProperty(ref _selectedFS, value);
        }

        /// <summary>
        /// OnRalritoUnitClick writes Data into the current instance. WorkCompleted replaces the
        /// whole instance when a build fails, which drops any Data set on it before.
        /// </summary>
        public Result Result { get; private set; } = new Result();

        /// <summary>
        /// Selects the branch in DoSelectUnitWork. Both button handlers set it before anything
        /// reads it.
        /// </summary>
        private UnitSelectionType _unitTypeId;
        public UnitSelectionType UnitTypeId
        {
            get => _unitTypeId;
            set => SetProperty(ref _unitTypeId, value);
        }

        private bool _canSelectQUANOTOUnits;
        public bool CanSelectQUANOTOUnits
        {
            get => _canSelectQUANOTOUnits;
            set => SetProperty(ref _canSelectQUANOTOUnits, value);
        }

        private bool _canSelectRALRITOUnits;
        public bool CanSelectRALRITOUnits
        {
            get => _canSelectRALRITOUnits;
            set => SetProperty(ref _canSelectRALRITOUnits, value);
        }

        /// <summary>
        /// Reads the order settings on every get and raises no notification if that setting
        /// changes.
        /// </summary>
        public bool CanShowInternalUnits
        {
            get => AppSettings.OrderSettings.Internal;
        }

        /// <summary>
        /// BtnClickCmd starts a build, FsSelectCmd toggles the preset list and RalritoUnitCmd
        /// records a Ralrito choice. Dispose nulls the first two.
        /// </summary>
        public IRelayCommand BtnClickCmd { get; set; }
        public IRelayCommand FsSelectCmd { get; set; }
        public IRelayCommand RalritoUnitCmd { get; set; }

        /// <summary>
        /// The order matters: the service provider is fetched before User is resolved from it, and
        /// UnitRepo is first touched here, so any repository failure surfaces from the constructor.
        /// </summary>
        public SelectUnitViewModel()
        {
            CancelCmd = new RelayCommand(Cancel);
            BtnClickCmd = new RelayCommand<UnitSelectionType>(OnUnitButtonClick);
            FsSelectCmd = new RelayCommand<UnitSelectionType>(OnFsButtonClick);
            RalritoUnitCmd = new RelayCommand<string>(OnRalritoUnitClick);
            _snackbarUpdate = new SnackbarUpdate();
            _serviceProvider = AppService.GetInstance().ServiceProvider;
            // The compound assignment resolves IQuanotoUser only when User is still null, leaving
            // a user that was already set in place.
            User ??= (IQuanotoUser)_serviceProvider.GetService(typeof(IQuanotoUser));

            // The map is keyed by UnitType. Each flag below needs both a key and a true value. For
            // example, a map of only {RNUnit: true} makes RNFS45HasAvailFS true and all the other
            // flags false, because a missing family counts as having no presets.
            var fsAvail = UnitRepo.GetUnitCustomFSAvailable();

            RNFS45HasAvailFS = fsAvail.ContainsKey(UnitType.RNUnit) && fsAvail[UnitType.RNUnit];
            RNURFS2HasAvailFS = fsAvail.ContainsKey(UnitType.RNAUnit) && fsAvail[UnitType.RNAUnit];
            RZHasAvailFS = fsAvail.ContainsKey(UnitType.RZAUnit) && fsAvail[UnitType.RZAUnit];
            H3HasAvailFS = fsAvail.ContainsKey(UnitType.H3Unit) && fsAvail[UnitType.H3Unit];
            CFHasAvailFS = fsAvail.ContainsKey(UnitType.CFUnit) && fsAvail[UnitType.CFUnit];
            SAHasAvailFS = fsAvail.ContainsKey(UnitType.SAUnit) && fsAvail[UnitType.SAUnit];
            SBHasAvailFS = fsAvail.ContainsKey(UnitType.SBUnit) && fsAvail[UnitType.SBUnit];
            SplitComfHasAvailFS = fsAvail.ContainsKey(UnitType.SplitComfortUnit) && fsAvail[UnitType.SplitComfortUnit];
            SplitDOASHasAvailFS = fsAvail.ContainsKey(UnitType.SplitDOASUnit) && fsAvail[UnitType.SplitDOASUnit];
            SplitServHasAvailFS = fsAvail.ContainsKey(UnitType.SplitServerUnit) && fsAvail[UnitType.SplitServerUnit];

            // A ResultCode of zero or below leaves RalritoUnits as the empty collection from the
            // initializer. The assignment replaces the instance without a change notification, so
            // bindings made before it would not see the new list.
            var result = OrderRepo.GetRalritoUnitTypes();
            if (result.ResultCode > 0)
            {
                RalritoUnits = new ObservableCollection<UnitInputType>(result.Data<List<UnitInputType>>());
            }
        }

        /// <summary>
        /// IsActive is set to false and the messenger registrations are removed first, so this
        /// instance stops receiving messages before its fields are released. The base Dispose runs
        /// last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IsActive = false;

                Messenger.UnregisterAll(this);

                _snackbarUpdate = null;
                BtnClickCmd = null;
                FsSelectCmd = null;

                // Clearing before dropping the reference empties the collection for any view still
                // holding it.
                _fsList.Clear();
                _fsList = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The flags are set before base.Cancel runs, so a build still on the worker finds
        /// _cancelled set when it completes and skips OK.
        /// </summary>
        public override void Cancel()
        {
            _cancelled = true;
            _selectedViewModel = null;
            base.Cancel();
        }

        /// <summary>
        /// Runs on the worker thread. A successful build leaves its result in _selectedViewModel
        /// and a failed one leaves text in _snackbarUpdate rather than in e.Result; only a caught
        /// exception goes into e.Result. The RN, RNA, RZ, H3V3, CF, SA and SB branches all follow
        /// one pattern: create the unit, set altitude, wrap it in the family's view model, and log
        /// plus set snackbar text plus send telemetry when creation yields null.
        /// </summary>
        private void DoSelectUnitWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var vmf = new UnitViewModelFactory();
                
                UnitBase unit;

                switch (UnitTypeId)
                {
                    case UnitSelectionType.RN:
                        // A chosen preset configuration takes priority over the family default.
                        // SelectedFS is cleared when another family is chosen, so a preset picked
                        // earlier is only reused for a build of the same family.
                        if (SelectedFS != null)
                        {
                            // The preset's FS value is passed in place of the family's UnitType,
                            // along with the same national account id.
                            unit = UnitRepo.CreateUnit(SelectedFS.FS, _nationalAcctId);
                        }
                        else
                        {
                            unit = UnitRepo.CreateUnit(UnitType.RNUnit, _nationalAcctId);
                        }

                        // When the repository returns null, _selectedViewModel is not assigned
                        // here, so Save later finds it null and sends the snackbar text set below.
                        if(unit != null)
                        {
                            // Altitude is written twice: as the unit property and as the
                            // "Altitude" feature of the feature string. Values below 2000 give
                            // "Low" and everything else gives "High", so 1999 becomes "Low" and
                            // 2000 becomes "High".
                            unit.Altitude = _altitude;
                            unit.FsValues.FsString.SetFeatureByName("Altitude", _altitude < 2000 ? "Low" : "High");

                            _selectedViewModel = new RNUnitViewModel("Add New RN/RQ Unit", unit);
                            if (_selectedViewModel == null)
                            {
                                Serilog.Log.Error($"[selectUnitViewMode.DoSelectUnitWork] RNUnitViewModel was null");
                                _snackbarUpdate.Content = "An error occured creating the RN/RQ edit screen";
                            }
                        }
                        else
                        {
                            Serilog.Log.Error($"[selectUnitViewMode.DoSelectUnitWork] the {UnitType.RNUnit} unit was null");
                            _snackbarUpdate.Content = "Unable to create the RN/RQ unit, contact support";
                            // The warning carries the signed-in user's email and the class and
                            // method name as its source, together with the settings and service
                            // provider.
                            TelemetryService.SendWarningTelemetryAsync($"RNUnit was null",
                                                                    User.AuthedInfo.Email,
                                                                    $"{nameof(SelectUnitViewModel)}.{nameof(DoSelectUnitWork)}",
                                                                    AppSettings,
                                                                    _serviceProvider);
                        }
                        break;
                    // This branch repeats the RN pattern with UnitType.RNAUnit as the default and
                    // RNAUnitViewModel as the editor.
                    case UnitSelectionType.RNA:
                        if (SelectedFS != null)
                        {
                            unit = UnitRepo.CreateUnit(SelectedFS.FS, _nationalAcctId);
                        }
                        else
                        {
                            unit = UnitRepo.CreateUnit(UnitType.RNAUnit, _nationalAcctId);
                        }

                        if (unit != null)
                        {
                            unit.Altitude = _altitude;
                            unit.FsValues.FsString.SetFeatureByName("Altitude", _altitude < 2000 ? "Low" : "High");

                            _selectedViewModel = new RNAUnitViewModel("Add New RNA Unit", unit);
                            if (_selectedViewModel == null)
                            {
                                Serilog.Log.Error($"[selectUnitViewMode.DoSelectUnitWork] RNAUnitViewModel was null");
                                _snackbarUpdate.Content = "An error occured creating the RNA edit screen";
                                 TelemetryService.SendWarningTelemetryAsync($"RNAUnitViewModel was null",
                                                                    User.AuthedInfo.Email,
                                                                    $"{nameof(SelectUnitViewModel)}.{nameof(DoSelectUnitWork)}",
                                                                    AppSettings,
                                                                    _serviceProvider);
                            }
                        }
                        else
                        {
                            Serilog.Log.Error($"[selectUnitViewMode.DoSelectUnitWork] the {UnitType.RNEUnit} unit was null");
                            _snackbarUpdate.Content = "Unable to create the RNE unit, contact support";
                            TelemetryService.SendWarningTelemetryAsync($"RNEUnit was null",
                                                                    User.AuthedInfo.Email,
                                                                    $"{nameof(SelectUnitViewModel)}.{nameof(DoSelectUnitWork)}",
                                                                    AppSettings,
                                                                    _serviceProvider);
                        }
                        break;
                    // An RZ selection builds UnitType.RZAUnit when no preset is chosen, so the
                    // selection and the unit type have different names.
                    case UnitSelectionType.RZ:
                        if (SelectedFS != null)
                        {
                            unit = UnitRepo.CreateUnit(SelectedFS.FS, _nationalAcctId);
                        }
                        else
                        {
                            unit = UnitRepo.CreateUnit(UnitType.RZAUnit, _nationalAcctId);
                        }

                        if (unit != null)
                        {
                            unit.Altitude = _altitude;
                            unit.FsValues.FsString.SetFeatureByName("Altitude", _altitude < 2000 ? "Low" : "High");

                            _selectedViewModel = new RZAUnitViewModel("Add New RZA Unit", unit);
                            if (_selectedViewModel == null)
                            {
                                Serilog.Log.Error($"[selectUnitViewMode.DoSelectUnitWork] RZAUnitViewModel was null");
                                _snackbarUpdate.Content = "An error occured creating the RZA edit screen";
                                 TelemetryService.SendWarningTelemetryAsync($"RZAUnitViewModel was null",
                                                                    User.AuthedInfo.Email,
                                                                    $"{nameof(SelectUnitViewModel)}.{nameof(DoSelectUnitWork)}",
                                                                    AppSettings,
                                                                    _serviceProvider);
                            }
                        }
                        else
                        {
                            Serilog.Log.Error($"[selectUnitViewMode.DoSelectUnitWork] the {UnitType.RZAUnit} unit was null");
                            _snackbarUpdate.Content = "Unable to create the RZA unit, contact support";
                            TelemetryService.SendWarningTelemetryAsync($"RZAUnit was null",
                                                                    User.AuthedInfo.Email,
                                                                    $"{nameof(SelectUnitViewModel)}.{nameof(DoSelectUnitWork)}",
                                                                    AppSettings,
                                                                    _serviceProvider);
                        }
                        break;
                    // This branch never reads SelectedFS. A preset chosen from the H3V3 list is
                    // ignored and the family default is always built.
                    case UnitSelectionType.H3V3:
                        unit = UnitRepo.CreateUnit(UnitType.H3Unit, _nationalAcctId);

                        if (unit != null)
                        {
                            unit.Altitude = _altitude;
                            unit.FsValues.FsString.SetFeatureByName("Altitude", _altitude < 2000 ? "Low" : "High");

                            _selectedViewModel = new H3V3UnitViewModel("Add New H3/V3 Unit", unit);
                            if (_selectedViewModel == null)
                            {
                                Serilog.Log.Error($"[selectUnitViewMode.DoSelectUnitWork] RNEUnitViewModel was null");
                                _snackbarUpdate.Content = "An error occured creating the H3 edit screen";
                                 TelemetryService.SendWarningTelemetryAsync($"H3V3UnitViewModel was null",
                                                                    User.AuthedInfo.Email,
                                                                    $"{nameof(SelectUnitViewModel)}.{nameof(DoSelectUnitWork)}",
                                                                    AppSettings,
                                                                    _serviceProvider);
                            }
                        }
                        else
                        {
                            Serilog.Log.Error($"[selectUnitViewMode.DoSelectUnitWork] the {UnitType.H3Unit} unit was null");
                            _snackbarUpdate.Content = "Unable to create the H3 unit, contact support";
                            TelemetryService.SendWarningTelemetryAsync($"H3Unit was null",
                                                                    User.AuthedInfo.Email,
                                                                    $"{nameof(SelectUnitViewModel)}.{nameof(DoSelectUnitWork)}",
                                                                    AppSettings,
                                                                    _serviceProvider);
                        }
                        break;
                    // Like H3V3, this branch builds only the family default.
                    case UnitSelectionType.CF:
                        unit = UnitRepo.CreateUnit(UnitType.CFUnit, _nationalAcctId);

                        if (unit != null)
                        {
                            unit.Altitude = _altitude;
                            unit.FsValues.FsString.SetFeatureByName("Altitude", _altitude < 2000 ? "Low" : "High");

                            _selectedViewModel = new CFUnitViewModel("Add New CF Unit", unit);
                            if (_selectedViewModel == null)
                            {
                                Serilog.Log.Error($"[selectUnitViewMode.DoSelectUnitWork] CFUnitViewModel was null");
                                _snackbarUpdate.Content = "An error occured creating the CF edit screen";
                                 TelemetryService.SendWarningTelemetryAsync($"CFUnitViewModel was null",
                                                                    User.AuthedInfo.Email,
                                                                    $"{nameof(SelectUnitViewModel)}.{nameof(DoSelectUnitWork)}",
                                                                    AppSettings,
                                                                    _serviceProvider);
                            }
                        }
                        else
                        {
                            Serilog.Log.Error($"[selectUnitViewMode.DoSelectUnitWork] the {UnitType.CFUnit} unit was null");
                            _snackbarUpdate.Content = "Unable to create the CF unit, contact support";
                            TelemetryService.SendWarningTelemetryAsync($"CFUnit was null",
                                                                    User.AuthedInfo.Email,
                                                                    $"{nameof(SelectUnitViewModel)}.{nameof(DoSelectUnitWork)}",
                                                                    AppSettings,
                                                                    _serviceProvider);
                        }
                        break;
                    // SA and SB share SASBUnitViewModel and differ only in the unit type passed to
                    // the repository and in the title.
                    case UnitSelectionType.SA:
                        unit = UnitRepo.CreateUnit(UnitType.SAUnit, _nationalAcctId);

                        if (unit != null)
                        {
                            unit.Altitude = _altitude;
                            unit.FsValues.FsString.SetFeatureByName("Altitude", _altitude < 2000 ? "Low" : "High");

                            _selectedViewModel = new SASBUnitViewModel("Add New SA Unit", unit);
                            if (_selectedViewModel == null)
                            {
                                Serilog.Log.Error($"[selectUnitViewMode.DoSelectUnitWork] SASBUnitViewModel was null");
                                _snackbarUpdate.Content = "An error occured creating the SA edit screen";
                                 TelemetryService.SendWarningTelemetryAsync($"SASBUnitViewModel was null",
                                                                    User.AuthedInfo.Email,
                                                                    $"{nameof(SelectUnitViewModel)}.{nameof(DoSelectUnitWork)}",
                                                                    AppSettings,
                                                                    _serviceProvider);
                            }
                        }
                        else
                        {
                            Serilog.Log.Error($"[selectUnitViewMode.DoSelectUnitWork] the {UnitType.SAUnit} unit was null");
                            _snackbarUpdate.Content = "Unable to create the SA unit, contact support";
                             TelemetryService.SendWarningTelemetryAsync($"SAUnit was null",
                                                                    User.AuthedInfo.Email,
                                                                    $"{nameof(SelectUnitViewModel)}.{nameof(DoSelectUnitWork)}",
                                                                    AppSettings,
                                                                    _serviceProvider);
                        }
                        break;
                    // This branch builds the SB default and shares the SA editor type.
                    case UnitSelectionType.SB:
                        unit = UnitRepo.CreateUnit(UnitType.SBUnit, _nationalAcctId);

                        if (unit != null)
                        {
                            unit.Altitude = _altitude;
                            unit.FsValues.FsString.SetFeatureByName("Altitude", _altitude < 2000 ? "Low" : "High");

                            _selectedViewModel = new SASBUnitViewModel("Add New SB Unit", unit);
                            if (_selectedViewModel == null)
                            {
                                Serilog.Log.Error($"[selectUnitViewMode.DoSelectUnitWork] SBUnitViewModel was null");
                                _snackbarUpdate.Content = "An error occured creating the SB edit screen";
                                 TelemetryService.SendWarningTelemetryAsync($"SBUnitViewModel was null",
                                                                    User.AuthedInfo.Email,
                                                                    $"{nameof(SelectUnitViewModel)}.{nameof(DoSelectUnitWork)}",
                                                                    AppSettings,
                                                                    _serviceProvider);
                            }
                        }
                        else
                        {
                            Serilog.Log.Error($"[selectUnitViewMode.DoSelectUnitWork] the {UnitType.SBUnit} unit was null");
                            _snackbarUpdate.Content = "Unable to create the SB unit, contact support";
                            TelemetryService.SendWarningTelemetryAsync($"SBUnit was null",
                                                                    User.AuthedInfo.Email,
                                                                    $"{nameof(SelectUnitViewModel)}.{nameof(DoSelectUnitWork)}",
                                                                    AppSettings,
                                                                    _serviceProvider);
                        }
                        break;
                    // The split families skip the repository. A new SplitUnit is built in memory,
                    // and only its type id and altitude are set; the Altitude feature string is
                    // not set here. Any chosen preset is ignored.
                    case UnitSelectionType.Comf:
                    case UnitSelectionType.DOAS:
                        // Comf gives SplitUnitType.Comfort and DOAS gives SplitUnitType.DOAS, and
                        // the enum value is stored as a long type id on the detail.
                        var splitunittype = UnitTypeId == UnitSelectionType.Comf ? SplitUnitType.Comfort : SplitUnitType.DOAS;
                        var _model = new SplitUnit();
                        _model.SplitUnitDetail.SplitUnitTypeId = (long)splitunittype;
                        _model.Altitude = _altitude;
                        // The factory returns the view model, and a null result is reported like
                        // the failed unit creations above.
                        _selectedViewModel = UnitViewModelFactory.CreateSplitUnitViewModel(_model);

                        if (_selectedViewModel == null)
                        {
                            Serilog.Log.Error($"[selectUnitViewMode.DoSelectUnitWork] SplitUnitViewModel was null");
                            _snackbarUpdate.Content = "An error occured creating the split unit edit screen";
                             TelemetryService.SendWarningTelemetryAsync($"SplitUnitViewModel was null",
                                                                    User.AuthedInfo.Email,
                                                                    $"{nameof(SelectUnitViewModel)}.{nameof(DoSelectUnitWork)}",
                                                                    AppSettings,
                                                                    _serviceProvider);
                        }
                        break;
                    // An accessory needs no unit or altitude. The factory's result is stored
                    // without a null check, so a null result would lead Save to send the snackbar
                    // with whatever text it already holds.
                    case UnitSelectionType.Acc:
                        _selectedViewModel = UnitViewModelFactory.CreateAccessoryViewModel();
                        break;
                    // Any selection without its own case reaches this branch, including SERV and
                    // the Ralrito selections. The snackbar text set here is what Save then sends.
                    default:
                        Serilog.Log.Error($"[selectUnitViewMode.DoSelectUnitWork] fell through to the default");
                        _snackbarUpdate.Content = "Error creating the selected unit; contact ECat support";
                        TelemetryService.SendWarningTelemetryAsync($"SelectUnitViewModel fell through to the default",
                                                                User.AuthedInfo.Email,
                                                                $"{nameof(SelectUnitViewModel)}.{nameof(DoSelectUnitWork)}",
                                                                AppSettings,
                                                                _serviceProvider);
                        break;
                }
            }
            catch (Exception ex)
            {
                // An exception from any branch is caught here, logged and sent as error telemetry.
                Serilog.Log.Error(ex, $"[selectUnitViewMode.DoSelectUnitWork]");
                 TelemetryService.SendErrorTelemetryAsync(ex,
                                                                    User.AuthedInfo.Email,
                                                                    $"{nameof(SelectUnitViewModel)}.{nameof(DoSelectUnitWork)}",
                                                                    AppSettings,
                                                                    _serviceProvider);
                // Handing the exception back through the result keeps the worker's Error empty for
                // it, so WorkCompleted can build an error Result instead of rethrowing.
                e.Result = ex;
            }
        }

        /// <summary>
        /// BackgroundWorker raises this on the synchronization context that was current when
        /// RunWorkerAsync was called, so with a UI caller it runs on the UI thread.
        /// </summary>
        private void WorkCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Error is set only for an exception that escapes DoSelectUnitWork, which can only
            // come from inside its catch block. Such an exception is rethrown from this handler.
            if (e.Error != null)
            {
                throw e.Error;
            }

            // This is the exception caught in DoSelectUnitWork. It replaces Result with an error
            // Result titled "Unit Creation Error" that carries the message and the exception.
            if (e.Result is Exception ex)
            {
                Result = new Result(true, "Unit Creation Error", ex.Message) { Error = ex };
                // A PlatformException also carries the unit's full feature string, which is added
                // to the Result for the error display.
                if (e.Result is PlatformException platformException)
                {
                    Result.FeatureStrings.Add(platformException.FeatureString.FullFeatureString);
                }
                ShowErrorMessage(Result, true);
            }

            // Unless the dialog was cancelled, OK runs on every completion, even after an error.
            // The dialog then closes and Save runs. Save then shows either the new unit or the snackbar.
            if (_cancelled)
            {
                // A cancelled build drops any view model it produced and clears the busy flag
                // without calling OK, so nothing is added.
                _selectedViewModel = null;
                IsBusy = false;
                return;
            }

            // The dialog is marked modified before OK, including after a failed build, so the
            // caller treats the dialog as having an outcome.
            IsModified = true;
            OK();
        }

        /// <summary>
        /// Stores a RalritoUnitAddInfo built from the type string and the current Altitude in
        /// Result.Data. It starts no build and does not close the dialog. The second argument is
        /// always null here.
        /// </summary>
        public void OnRalritoUnitClick(string ralritoUnitType)
        {
            var data = new RalritoUnitAddInfo(new CreateItem(ralritoUnitType, Altitude), null);
            Result.Data = data;
        }

        /// <summary>
        /// The order matters: creation is disabled, a busy notification is sent through the
        /// messenger, and UnitTypeId is set before the worker starts, because DoSelectUnitWork
        /// reads it on the worker thread.
        /// </summary>
        public void OnUnitButtonClick(UnitSelectionType unitId)
        {
            EnableUnitCreation = false;
            Messenger.Send(new IsBusyPropertyChangedMessage(this, nameof(IsBusy), false, true));
            // A preset survives only a repeated click on the same family. For example, choosing an
            // RN preset and then clicking RNA clears it, while clicking RN again keeps it.
            if (unitId != UnitTypeId)
            {
                SelectedFS = null;
            }
            UnitTypeId = unitId;

            // A new worker is made for each click, and no reference to it is kept, so it cannot be
            // cancelled from here; Cancel only marks the outcome to be discarded.
            var worker = new BackgroundWorker();

            worker.DoWork += new DoWorkEventHandler(DoSelectUnitWork);

            worker.WorkerReportsProgress = true;

            worker.RunWorkerCompleted += WorkCompleted;

            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Also used to close the list: the same click toggles visibility, and closing leaves
        /// FSList and SelectedFS as they were.
        /// </summary>
        public void OnFsButtonClick(UnitSelectionType unitId)
        {
            if (unitId != UnitTypeId)
            {
                SelectedFS = null;
            }
            UnitTypeId = unitId;
            // For example, a closed list opens and reloads on a click. A second click, even on a
            // different family, closes the list without reloading it, and a different family also
            // clears SelectedFS.
            _showFSList = !ShowFSList;

            if (ShowFSList)
            {
                // The list is rebuilt on every open, so it only holds defaults for the family that
                // was just clicked. For selections that map to UnitType.NotSet, the result depends
                // on what the repository returns for None.
                FSList.Clear();
                
                // Items are added one at a time into the existing collection rather than by
                // replacing it, so the view keeps its binding to the same FSList instance.
                UnitRepo.GetUnitFSDefaults(UnitSelectionToUnitType(unitId)).ForEach(fs =>
                {
                    FSList.Add(fs);
                });
            }

            // Raised after the list is filled, so the view sees a complete list when it opens.
            OnPropertyChanged(nameof(ShowFSList));
        }

        /// <summary>
        /// Sends exactly one message per call. Clearing _selectedViewModel afterwards means a
        /// second Save with no new build sends the snackbar rather than the same view model again.
        /// </summary>
        public override void Save()
        {
            if (_selectedViewModel != null)
            {
                Messenger.Send(new UnitAddMessage(_selectedViewModel));
            }
            else
            {
                Messenger.Send(new SnackbarUpdateMessage(_snackbarUpdate));
            }

            IsBusy = false;
            _selectedViewModel = null;
        }

        /// <summary>
        /// Only int and long values are accepted, and anything else leaves the altitude unchanged.
        /// A long outside the int range makes Convert.ToInt32 throw an OverflowException; 3000L
        /// becomes 3000.
        /// </summary>
        public override void SetData(object data)
        {
            if (data is int || data is long)
            {
                _altitude = Convert.ToInt32(data);
            }
        }

        /// <summary>
        /// This maps a selection button to the repository's unit type, used to look up preset
        /// configurations. Acc and the Ralrito selections map to UnitType.NotSet.
        /// </summary>
        private static QUANOTO.Unit.Services.Enums.UnitType UnitSelectionToUnitType(UnitSelectionType unitId)
        {
            // A selection with no case below keeps this default.
            UnitType unitType = UnitType.NotSet;

            switch (unitId)
            {
                case UnitSelectionType.RN:
                    unitType = UnitType.RNUnit;
                    break;
                case UnitSelectionType.RNA:
                    unitType = UnitType.RNAUnit;
                    break;
                case UnitSelectionType.RZ:
                    unitType = UnitType.RZAUnit;
                    break;
                case UnitSelectionType.H3V3:
                    unitType = UnitType.H3Unit;
                    break;
                case UnitSelectionType.CF:
                    unitType = UnitType.CFUnit;
                    break;
                case UnitSelectionType.SA:
                    unitType = UnitType.SAUnit;
                    break;
                case UnitSelectionType.SB:
                    unitType = UnitType.SBUnit;
                    break;
                case UnitSelectionType.Comf:
                    unitType = UnitType.SplitComfortUnit;
                    break;
                case UnitSelectionType.DOAS:
                    unitType = UnitType.SplitDOASUnit;
                    break;
                case UnitSelectionType.SERV:
                    unitType = UnitType.SplitServerUnit;
                    break;
            }

            return unitType;
        }

        /// <summary>
        /// Maps the three Ralrito selections to their unit type names, and any other selection
        /// gives an empty string.
        /// </summary>
        private static string UnitSelectionToRalritoUnitType(UnitSelectionType unitType)
        {
            string ralritoUnitType = "";

            switch (unitType)
            {
                case UnitSelectionType.BAH:
                    ralritoUnitType = "Air Handling Unit";
                    break;
                case UnitSelectionType.BCF:
                    ralritoUnitType = "DCF CRAH";
                    break;
                case UnitSelectionType.BFA:
                    ralritoUnitType = "Fan Array";
                    break;
            }

            return ralritoUnitType;
        }
    }
}
