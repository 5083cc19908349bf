/*
 * Drives the condensing-unit editing page. When opened from a split system it changes the save and
 * cancel buttons. It listens for messenger messages that mark the performance calculation as
 * stale. When the summary is requested, it runs the engine and fills the unit, cooling, heating
 * and rating display collections from the engine's report dictionary. RunPerfCalc is the shared
 * flag: option changes in categories that need recalculation set it, it blocks saving a standalone
 * unit while set, and GetPerformanceSummary clears it before calculating and restores it if the
 * calculation throws. Split mode narrows the category lists to split-selectable options and locks
 * restricted categories.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.Domain.Extension;
using QUANOTO.Domain.Objects;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Performance;
using QUANOTO.Ecat.CoreLib.ViewModels.Units;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Extensions;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Unit.Services.Models;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Serilog;
using Log = Serilog.Log;
using System;
using System.Collections.Concurrent;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units
{
    // CondensingUnit partial class implementations
    public partial class CondensingUnitViewModel : UnitViewModelBase, ISplitUnit
    {
        /// <summary>
        /// Set true only by OnNavigatedTo when the parameter is a SplitUnitViewModel, and reset by
        /// OnNavigatingFrom. While it is true, GetDisplayedOptions builds its own filtered option
        /// list instead of deferring to the base class.
        /// </summary>
        public bool CanFilterCategories { get; set; }

        /// <summary>
        /// These button properties raise change notifications through SetProperty, which only fires
        /// when the value actually differs. The initial values come from the fields below.
        /// </summary>
        public bool ShowCancel
        {
            get { return _showCancel; }
            set { SetProperty(ref _showCancel, value); }
        }

        public string SaveLabel
        {
            get { return _saveLabel; }
            set { SetProperty(ref _saveLabel, value); }
        }

        public string SaveIcon
        {
            get { return _saveIcon; }
            set { SetProperty(ref _saveIcon, value); }
        }

        public string SaveToolTip
        {
            get { return _saveToolTip; }
            set { SetProperty(ref _saveToolTip, value); }
        }

        public string CancelIcon
        {
            get { return _cancelIcon; }
            set { SetProperty(ref _cancelIcon, value); }
        }

        public string CancelToolTip
        {
            get { return _cancelToolTip; }
            set { SetProperty(ref _cancelToolTip, value); }
        }

        /// <summary>
        /// Defaults for standalone editing. Only the split-system branch of OnNavigatedTo replaces
        /// the save values and the cancel tooltip.
        /// </summary>
        protected bool _showCancel = true;
        private string _saveLabel = "Save";
        private string _saveIcon = "ContentSave";
        private string _saveToolTip = "Save edits and return";
        private string _cancelIcon = "Cancel";
        private string _cancelToolTip = "Cancel edits and return";

        /// <summary>
        /// A non-null owner means this unit is being edited inside a split system. CanSave then
        /// follows IsSaveEnabled, navigating away skips the base handling, and save-and-back hands
        /// IsModified to the owner instead of saving. Dispose clears it.
        /// </summary>
        public SplitUnitViewModel SplitOwner { get; set; }

        /// <summary>
        /// The toolkit's source generator turns this field into an IsPerfEnabled property with
        /// change notification.
        /// </summary>
        [ObservableProperty]
        protected bool _isPerfEnabled = false;

        /// <summary>
        /// DefaultsCmd and UndoCmd are created in Init and set to null again in Dispose.
        /// </summary>
        public ICommand DefaultsCmd { get; set; }
        public ICommand UndoCmd { get; set; }
        /// <summary>
        /// Only the page-title constructor binds this command. The other two constructors leave it
        /// null.
        /// </summary>
        public IRelayCommand CopyBareFSCmd { get; set; }

        /// <summary>
        /// Relies entirely on field initializers: no activation, user lookup or command setup
        /// happens here.
        /// </summary>
        public CondensingUnitViewModel() { }

        /// <summary>
        /// Setting IsActive runs OnActivated, which registers the message handlers this page
        /// depends on. IsInitializing is cleared so that later option changes can request
        /// recalculation.
        /// </summary>
        public CondensingUnitViewModel(string pageTitle, UnitBase unit = null) : base(pageTitle, unit)
        {
            IsActive = true;
            IsInitializing = false;

            if (User == null)
            {
                // The user is resolved from the application's service provider only when the base
                // constructor left it unset. GetPerformanceSummary later reads its email for error
                // telemetry.
                User = (IQuanotoUser)AppService.GetInstance().ServiceProvider.GetService(typeof(IQuanotoUser));
            }

            CopyBareFSCmd = new RelayCommand(CopyBareFSToClipboard);

            if (IsSplitUnit)
            {
                UnitManager.OnFeatureStringChangedEventHandler -= (s, e) => UpdateFeatureStringFromPerformance(e);
            }
        }

        /// <summary>
        /// Adds nothing to the base repricing setup. IsActive is not set here, so OnActivated's
        /// registrations are not made by this constructor.
        /// </summary>
        public CondensingUnitViewModel(UnitBase unit, bool isRepricing) : base(unit, isRepricing)
        {
        }

        ~CondensingUnitViewModel()
        {
        }

        /// <summary>
        /// Deactivating and calling UnregisterAll stop the messenger from calling back into a
        /// disposed instance. The owner and command references are dropped before the base cleanup
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IsActive = false;
                Messenger.UnregisterAll(this);
                SplitOwner = null;
                DefaultsCmd = null;
                UndoCmd = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A standalone unit can be saved only when the base checks pass and no performance
        /// calculation is pending. Under a split owner, the result is replaced outright by
        /// IsSaveEnabled. For example, base true with RunPerfCalc true gives false for a standalone
        /// unit, but gives true under an owner once OnNavigatedTo has set IsSaveEnabled.
        /// </summary>
        public override bool CanSave()
        {
            bool isValid = base.CanSave() && !RunPerfCalc;

            if (SplitOwner != null)
            {
                isValid = IsSaveEnabled;
            }

            return isValid;
        }

        /// <summary>
        /// Puts the full feature string text on the WPF clipboard as plain text.
        /// </summary>
        protected virtual void CopyBareFSToClipboard()
        {
            Clipboard.SetText(FeatureString.FullFeatureString);
        }

        /// <summary>
        /// Base setup runs first, then the fixed tag and the two commands are created. Undo does
        /// nothing here unless a derived class overrides it.
        /// </summary>
        protected override void Init()
        {
            base.Init();

            Tag = "CU #1";
            DefaultsCmd = new RelayCommand(RestoreDefaults);
            UndoCmd = new RelayCommand(Undo);
        }

        /// <summary>
        /// Each handler receives the recipient r instead of capturing this, and UnregisterAll in
        /// Dispose removes both registrations. A performance message only sets or clears the
        /// pending flag; a feature option change goes through the override below.
        /// </summary>
        protected override void OnActivated()
        {
            base.OnActivated();

            Messenger.Register<CondensingUnitViewModel, RunCondenserPerformanceMessage>(this, (r, m) => r.OnRunPerformance(m.Value));
            Messenger.Register<CondensingUnitViewModel, FeatureOptionChangedMessage>(this, (r, m) => r.OnFeatureOptionChange(m.Value, m.Category));
        }

        /// <summary>
        /// After the base handling, a change made outside initialization marks performance as stale
        /// only when the option's category is flagged ChangesRequirePerformanceCalculation.
        /// </summary>
        protected override void OnFeatureOptionChange(FeatureOption featureOption, FeatureStringCategory cat)
        {
            base.OnFeatureOptionChange(featureOption, cat);

            if (!IsInitializing)
            {
                // An option whose category code matches no category in FSInfo leaves RunPerfCalc
                // unchanged.
                var category = FSInfo.Categories.FirstOrDefault(c => c.Code == featureOption.Category);
                if (category != null && category.ChangesRequirePerformanceCalculation)
                {
                    OnRunPerformance(true);
                }
            }
        }

        /// <summary>
        /// SaveCmd has to be re-queried because CanSave reads RunPerfCalc. Without this
        /// notification, the save button would keep its previous enabled state.
        /// </summary>
        protected void OnRunPerformance(bool shouldRun)
        {
            RunPerfCalc = shouldRun;
            SaveCmd?.NotifyCanExecuteChanged();
        }

        /// <summary>
        /// The dialog-open message is sent first in every case. When the parameter is a split
        /// system, base navigation is skipped: save becomes a Back button, cancel is disabled,
        /// filtering turns on and the first category is selected.
        /// </summary>
        public override void OnNavigatedTo(object parameter = null)
        {
            Messenger.Send(new IsDialogPropertyChangedMessage(this, "IsDialogOpen", false, true));

            if (parameter is SplitUnitViewModel)
            {
                SaveLabel = "Back";
                SaveIcon = "ArrowLeftCircle";
                SaveToolTip = "Back to Split System";
                IsSaveEnabled = true;
                IsCancelEnabled = false;
                CancelToolTip = "Unavailable for splits";
                CanFilterCategories = true;
                // ElementAt(0) throws if FSCategories is empty. Setting it this way means the
                // filtered option list starts from the first category.
                FSCategory = FSCategories.ElementAt(0);
            }
            else
            {
                base.OnNavigatedTo(parameter);
            }
        }

        /// <summary>
        /// Filtering is turned off and the dialog-close message is sent before anything else. As in
        /// OnNavigatedTo, a split-owned unit skips the base handling.
        /// </summary>
        public override void OnNavigatingFrom(object parameter = null)
        {
            CanFilterCategories = false;
            Messenger.Send(new IsDialogPropertyChangedMessage(this, "IsDialogOpen", true, false));

            if (SplitOwner == null)
            {
                base.OnNavigatingFrom(parameter);
            }
        }

        /// <summary>
        /// Under a split owner, this method saves nothing itself. It copies the modified flag to
        /// the owner and navigates back, and does nothing more if there is no navigation service.
        /// </summary>
        public override void SaveAndNavigateBack()
        {
            if (SplitOwner != null)
            {
                SplitOwner.IsModified = this.IsModified;
                NavigationService?.NavigateBack();
            }
            else
            {
                base.SaveAndNavigateBack();
            }
        }

        /// <summary>
        /// The list price is refreshed after the base has applied the new data, so the price
        /// reflects that data.
        /// </summary>
        public override void SetData(object data)
        {
            base.SetData(data);

            UpdateUnitListPrice();
        }

        protected virtual void Undo()
        {
        }

        /// <summary>
        /// Rebuilds the cooling rows from scratch. An ambient row appears only for air-cooled
        /// units, followed by six fixed rows for design suction temperature and capacities. For
        /// example, a dry bulb of 95 and a wet bulb of 75 produce "95/75 °F DB/°F WB".
        /// </summary>
        protected virtual void GetCoolingPerfData(EngineResult engRes)
        {
            PerfCoolingData.Clear();

            // Ambient Temp is only relevant for air-cooled units
            if (_unit.FeatureString.UnitOptions.Has_AirCooledCond)
            {
                PerfCoolingData.Add(new CoolingModel("Ambient Temperature", "",
                    $"{engRes.ReportDictionary.GetValue(ReportDictionaryUnitInformation.OutsideAirDryBulb)}/{engRes.ReportDictionary.GetValue(ReportDictionaryUnitInformation.OutsideAirWetBulb)} °F DB/°F WB"));
            }
            
            PerfCoolingData.Add(new CoolingModel("Design Suction Temperature", "", $"{engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperature_F)} °F"));
            PerfCoolingData.Add(new CoolingModel("Capacity at Design", "", $"{engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityAtDesign_MBH)} MBH"));
            PerfCoolingData.Add(new CoolingModel("Capacity at 35°F", "", $"{engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityAt35Degrees_MBH)} MBH"));
            PerfCoolingData.Add(new CoolingModel("Capacity at 40°F", "", $"{engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityAt40Degrees_MBH)} MBH"));
            PerfCoolingData.Add(new CoolingModel("Capacity at 45°F", "", $"{engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityAt45Degrees_MBH)} MBH"));
            PerfCoolingData.Add(new CoolingModel("Capacity at 50°F", "", $"{engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityAt50Degrees_MBH)} MBH"));
        }

        /// <summary>
        /// In split mode, the current category's options are kept only when the feature string
        /// meets each option's condition. They are ordered by attribute number and copied into a
        /// new collection; outside split mode the base list is returned.
        /// </summary>
        protected override ObservableCollection<FeatureOption> GetDisplayedOptions()
        {
            if (CanFilterCategories)
            {
                var options = FSCategory.Options
                    .Where(opt => FsValues.FsString.MeetsCondition(opt.ConditionString))
                    .OrderBy(opt => opt.AttributeNum)
                    .ToList();

                if (!FSCategory.IsFeatureSelectorEditable)
                {
                    // For a category that cannot be edited, the list is cut down to the option
                    // currently set in the feature string. That leaves at most one option, and
                    // zero if nothing in the filtered list matches.
                    var option = FsValues.GetCategoryValue(FSCategory.Code);
                    options.RemoveAll(o => o.Option != option.Option);
                }

                var collection = new ObservableCollection<FeatureOption>();
                foreach (var opt in options)
                {
                    collection.Add(opt);
                }

                return collection;
            }
            else
            {
                return base.GetDisplayedOptions();
            }
        }

        /// <summary>
        /// Type and CFM rows are always added, with missing values shown as empty text. After that,
        /// only the first heat source found, checked in the order gas, electric, hot water, steam,
        /// adds its capacity and entering and leaving air rows. Gas also adds an input row,
        /// electric capacity is shown in kW and the others in MBH.
        /// </summary>
        protected virtual void GetHeatingPerfData(EngineResult engRes)
        {          
            // Show the Heating Type and Heating CFM for all units which have heat.
            PerfHeatingData.Clear();
            PerfHeatingData.Add(new PerformanceData() { Name = "Heating Type", Value = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingGeneral.Type) ?? "" });
            PerfHeatingData.Add(new PerformanceData() { Name = "Heating CFM", Value = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingGeneral.MixedAirAirFlowRate) ?? "" });

            if (Unit.HasGasHeat)
                 {
                PerfHeatingData.Add(new PerformanceData()
                {
                    Name = "Input",
                    Value = $"{engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.CapacityInputMBH)} MBH"
                });
                PerfHeatingData.Add(new PerformanceData()
                {
                    Name = "Total Capacity",
                    Value = $"{engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.CapacityOutputMBH)} MBH"
                });
                // dryBulb and wetBulb are reused for the leaving-air row, so each pair is read
                // just before the row that displays it.
                var dryBulb = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.HeaterEnteringAirDryBulb);
                var wetBulb = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.HeaterEnteringAirWetBulb);
                PerfHeatingData.Add(new PerformanceData()
                {
                    Name = "Entering Air",
                    Value = $"{dryBulb} °F DB/{wetBulb} °F WB"
                });

                dryBulb = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.HeaterLeavingAirDryBulb);
                wetBulb = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.HeaterLeavingAirWetBulb);
                PerfHeatingData.Add(new PerformanceData()
                {
                    Name = "Leaving Air",
                    Value = $"{dryBulb} °F DB/{wetBulb} °F WB"
                });
                 }
                 else if (Unit.HasElectricHeat)
                 {
                PerfHeatingData.Add(new PerformanceData()
                {
                    Name = "Total Capacity",
                    Value = $"{engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionElectricHeat.CapacityOutput_kW)} kW"
                });
                var dryBulb = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionElectricHeat.HeaterEnteringAirDryBulb);
                var wetBulb = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionElectricHeat.HeaterEnteringAirWetBulb);
                PerfHeatingData.Add(new PerformanceData()
                {
                    Name = "Entering Air",
                    Value = $"{dryBulb} °F DB/{wetBulb} °F WB"
                });

                dryBulb = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionElectricHeat.HeaterLeavingAirDryBulb);
                wetBulb = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionElectricHeat.HeaterLeavingAirWetBulb);
                PerfHeatingData.Add(new PerformanceData()
                {
                    Name = "Leaving Air",
                    Value = $"{dryBulb} °F DB/{wetBulb} °F WB"
                });
                 }
                 else if (Unit.HasHotWaterHeat)
                 {
                PerfHeatingData.Add(new PerformanceData()
                {
                    Name = "Total Capacity",
                    Value = $"{engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.TotalCapacity)} MBH"
                });
                var dryBulb = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.CoilEnteringAirDryBulb);
                var wetBulb = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.CoilEnteringAirWetBulb);
                PerfHeatingData.Add(new PerformanceData()
                {
                    Name = "Entering Air",
                    Value = $"{dryBulb} °F DB/{wetBulb} °F WB"
                });

                dryBulb = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.CoilLeavingAirDryBulb);
                wetBulb = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.CoilLeavingAirWetBulb);
                PerfHeatingData.Add(new PerformanceData()
                {
                    Name = "Leaving Air",
                    Value = $"{dryBulb} °F DB/{wetBulb} °F WB"
                });
                 }
                 else if (Unit.HasSteamHeat)
                 {
                PerfHeatingData.Add(new PerformanceData()
                {
                    Name = "Total Capacity",
                    Value = $"{engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.TotalCapacity)} MBH"
                });
                var dryBulb = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.HeaterEnteringAirDryBulb);
                var wetBulb = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.HeaterEnteringAirWetBulb);
                PerfHeatingData.Add(new PerformanceData()
                {
                    Name = "Entering Air",
                    Value = $"{dryBulb} °F DB/{wetBulb} °F WB"
                });

                dryBulb = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.HeaterLeavingAirDryBulb);
                wetBulb = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.HeaterLeavingAirWetBulb);
                PerfHeatingData.Add(new PerformanceData()
                {
                    Name = "Leaving Air",
                    Value = $"{dryBulb} °F DB/{wetBulb} °F WB"
                });
                 }
            
        }

        /// <summary>
        /// In split mode, only categories with at least one option selectable for splits are
        /// listed. Categories whose code appears in the repository's restriction list for this
        /// feature string type and generation are made read-only with an explanatory note. Outside
        /// split mode the base list is returned.
        /// </summary>
        public override ObservableCollection<FeatureStringCategory> GetFeatureCategories()
        {
            ObservableCollection<FeatureStringCategory> m_cats;
            if (IsSplitUnit)
            {
                // The restriction list is looked up by feature string type name and generation,
                // and each listed category code locks the matching category below.
                var restrictedCagegories = EcatRepo.GetSplitCategoryRestrictions(FsValues.FsString.FsType.ToString(), FsValues.FsString.Gen);
                var restrictedCats = FSInfo.FeatureCategories
                                   .Where(fc => fc.Options.Any(o => o.IsFeatureSelectableForSplits));

                var newMCats = new ObservableCollection<FeatureStringCategory>();
                foreach(var cat in restrictedCats)
                {
                    newMCats.Add(cat);
                }

                m_cats = newMCats;

                m_cats.ForEach(fc =>
                {
                    if (restrictedCagegories.Contains(fc.Code))
                    {
                        fc.IsFeatureSelectorEditable = false;
                        fc.FeatureSelectorNote = "This option can only be changed from split system view";
                    }
                });
            }
            else
            {
                m_cats = base.GetFeatureCategories();
            }
            
            return m_cats;
        }

        /// <summary>
        /// Applies the same split-mode narrowing and locking as GetFeatureCategories, but to the
        /// model categories from FSInfo.
        /// </summary>
        public override ObservableCollection<FeatureStringCategory> GetModelCategories()
        {
            ObservableCollection<FeatureStringCategory> m_cats;
            if (IsSplitUnit)
            {
                var restrictedCagegories = EcatRepo.GetSplitCategoryRestrictions(FsValues.FsString.FsType.ToString(), FsValues.FsString.Gen);
                var restrictedCats = FSInfo.ModelCategories
                                   .Where(fc => fc.Options.Any(o => o.IsFeatureSelectableForSplits));

                var newMCats = new ObservableCollection<FeatureStringCategory>();
                foreach (var cat in restrictedCats)
                {
                    newMCats.Add(cat);
                }

                m_cats = newMCats;

                m_cats.ForEach(fc =>
                {
                    if (restrictedCagegories.Contains(fc.Code))
                    {
                        fc.IsFeatureSelectorEditable = false;
                        fc.FeatureSelectorNote = "This option can only be changed from split system view";
                    }
                });
            }
            else
            {
                m_cats = base.GetModelCategories();
            }

            return m_cats;
        }

        /// <summary>
        /// Returns null when no calculation is pending. The calculation must fill EngineResult
        /// before the Get*PerfData methods read it. Heating rows are built only when GetUnitHasHeat
        /// finds some heat, preheat or reheat.
        /// </summary>
        public override Result GetPerformanceSummary()
        {
            Result result = null;
            if (RunPerfCalc)
            {
                // The flag is cleared before the work starts, so a successful run leaves nothing
                // pending. The catch block sets it again, so a failed run can be retried.
                RunPerfCalc = false;
                try
                {
                    IsBusy = true;

                    CalculateUnitPerformance();

                    UnitHasHeat = GetUnitHasHeat();

                    result = CalculateUnitPerformanceSummary();

                    // A result flagged as an error without an attached exception falls through
                    // with no rows built and no rethrow. One that carries an exception is rethrown
                    // into the catch for logging and display.
                    if (!result.IsError)
                    {
                        IsModified = true;

                        GetUnitPerfData(EngineResult);
                        GetCoolingPerfData(EngineResult);
                        if (UnitHasHeat)
                        {
                            GetHeatingPerfData(EngineResult);
                        }
                        GetRatingPerfData(EngineResult);

                        // SBR reports are sent when the order setting is on, and sound reports
                        // only when the debug setting is on and at least one exists. Each report
                        // is sent as its own message after a snackbar notice.
                        if (_appSettings.OrderSettings.SBR)
                        {
                            _snackbarUpdate.Clear();
                            _snackbarUpdate.Content = "Generating SBR reports";
                            Messenger.Send(new SnackbarUpdateMessage(_snackbarUpdate));
                            EngineResult.UnitOutput.SysbalReports.ForEach(r => Messenger.Send(new OutputRptShowMessage(r)));
                        }

                        if (AppSettings.ShowSoundDebugReport && EngineResult.UnitOutput.SoundReports.Any())
                        {
                            _snackbarUpdate.Clear();
                            _snackbarUpdate.Content = "Generating Sound report";
                            Messenger.Send(new SnackbarUpdateMessage(_snackbarUpdate));
                            EngineResult.UnitOutput.SoundReports.ForEach(r => Messenger.Send(new OutputRptShowMessage(r)));
                        }
                    }
                    else if(result.Error != null)
                    {
                        throw result.Error;
                    }

                    // Runs both after success and after an error without an exception, so the save
                    // button reflects the cleared flag.
                    SaveCmd?.NotifyCanExecuteChanged();
                }
                catch (Exception e)
                {
                    // The catch block logs the exception and builds an error result carrying it,
                    // the operating conditions and the full feature string. It shows that result
                    // and sends error telemetry. IsBusy is reset in finally in every case.
                    RunPerfCalc = true;
                    Log.Error(e, "[CondensingUnitViewModel.GetPerformanceSummary]");
                    result = new Result(true, "Performance Summary Calculation Error")
                    {
                        Error = e,
                        Message = FormatLogMsg("There was an error running performance calculations; contact ECat support", e),
                        Data = this.Unit.OperatingConditions
                    };
                    result.FeatureStrings.Add(_unit.FeatureString.FullFeatureString);
                    ShowErrorMessage(result, true);
                    System.IServiceProvider serviceProvider = AppService.GetInstance().ServiceProvider;
                    TelemetryService.SendErrorTelemetryAsync(e, User.AuthedInfo.Email, "CondensingUnitViewModel.GetPerformanceSummary", AppSettings, serviceProvider);
                }
                finally
                {
                    IsBusy = false;
                }
            }

            return result;
        }

        /// <summary>
        /// A rating row is added only when the dictionary holds a non-empty value, and
        /// ShowPerfRating becomes true if any row is added, so the section stays hidden when none
        /// apply. Capacities get an MBH suffix; EER, SEER, IEER, COP and HSPF are shown without
        /// units.
        /// </summary>
        protected virtual void GetRatingPerfData(EngineResult engRes)
        {
            PerfRatingData.Clear();
            ShowPerfRating = false;

            var value = engRes.ReportDictionary.GetValue(ReportDictionaryEnergyEfficiency.CoolingCapacity);
            if (!string.IsNullOrEmpty(value))
            {
                PerfRatingData.Add(new PerformanceData() { Name = "Rated Cooling Capacity", Value = $"{value} MBH" });
                ShowPerfRating = true;
            }

            value = engRes.ReportDictionary.GetValue(ReportDictionaryEnergyEfficiency.EER_UnitCoolingModeRatedAHRI);
            if (!string.IsNullOrEmpty(value))
            {
                PerfRatingData.Add(new PerformanceData() { Name = "Rated Cooling EER", Value = value ?? "" });
                ShowPerfRating = true;
            }

            value = engRes.ReportDictionary.GetValue(ReportDictionaryEnergyEfficiency.SEER_UnitCoolingModeRatedAHRI);
            if (!string.IsNullOrEmpty(value))
            {
                PerfRatingData.Add(new PerformanceData() { Name = "Rated Cooling SEER", Value = value ?? "" });
                ShowPerfRating = true;
            }

            value = engRes.ReportDictionary.GetValue(ReportDictionaryEnergyEfficiency.IEER_UnitCoolingModeRatedAHRI);
            if (!string.IsNullOrEmpty(value))
            {
                PerfRatingData.Add(new PerformanceData() { Name = "Rated Cooling IEER", Value = value ?? "" });
                ShowPerfRating = true;
            }

            value = engRes.ReportDictionary.GetValue(ReportDictionaryEnergyEfficiency.Capacity_UnitHeatingModeRatedAHRI);
            if (!string.IsNullOrEmpty(value))
            {
                PerfRatingData.Add(new PerformanceData() { Name = "Rated Heating Capacity", Value = $"{value} MBH" });
                ShowPerfRating = true;
            }

            value = engRes.ReportDictionary.GetValue(ReportDictionaryEnergyEfficiency.COP_UnitHeatingModeRatedAHRI);
            if (!string.IsNullOrEmpty(value))
            {
                PerfRatingData.Add(new PerformanceData() { Name = "Rated Heating COP", Value = value ?? "" });
                ShowPerfRating = true;
            }

            value = engRes.ReportDictionary.GetValue(ReportDictionaryEnergyEfficiency.HSPF_UnitHeatingModeAHRI);
            if (!string.IsNullOrEmpty(value))
            {
                PerfRatingData.Add(new PerformanceData() { Name = "Rated Heating HSPF", Value = value ?? "" });
                ShowPerfRating = true;
            }
        }

        /// <summary>
        /// True if any preheat, primary heat or modulating reheat is present. GetHeatingPerfData
        /// adds rows beyond type and CFM only for gas, electric, hot water or steam heat.
        /// </summary>
        public bool GetUnitHasHeat()
        {
            return Unit.HasHotWaterPreheat || Unit.HasElectricPreheat || Unit.HasSteamPreheat ||
            Unit.HasGasHeat || Unit.HasElectricHeat || Unit.HasSteamHeat || Unit.HasHotWaterHeat || Unit.HasModulatingReheat;
        }

        /// <summary>
        /// Rebuilds the unit section as a single site-altitude row with a feet suffix.
        /// </summary>
        protected virtual void GetUnitPerfData(EngineResult engRes)
        {
            PerfUnitData.Clear();

            var value = engRes.ReportDictionary.GetValue(ReportDictionaryJobInformation.Altitude);
            PerfUnitData.Add(new PerformanceData() { Name = "Site Altitude", Value = $"{value} ft" });
        }

        /// <summary>
        /// Returns an empty string when there is no engine result or report dictionary yet, for
        /// example before any calculation has run.
        /// </summary>
        protected override string GetUnitPerformanceValues()
        {
            return EngineResult?.ReportDictionary?.Serialize() ?? "";
        }

        /// <summary>
        /// Only the F22 category opens the custom dialog. Every other category returns without
        /// doing anything.
        /// </summary>
        public override void ShowSpaDialog()
        {
            // Ad Hoc Special for SPAs: Show the Pop-up Dialog for SPA options.
            if (FSCategory.Code == "F22" /*Special Paint Options Category*/)
            {
                ShowCustomSpaDialog();
            }

            return;
        }

        /// <summary>
        /// Options in the GEN category skip all of this, including the base pricing. For any other
        /// option, after the base pricing, the summed AddDeduct of all special info records is
        /// added to each size price of the applicable F22 options.
        /// </summary>
        protected override void UpdateSpecialPaintPricing(FeatureOption option)
        {
            if (!option.Category.Equals("GEN"))
            {
                base.UpdateSpecialPaintPricing(option);

                // If there are any Special Info Records that are flat charge make sure we add them.
                if (_orderDetail.SpecialInfoRecs.Count > 0)
                {
                    // Sums AddDeduct across every special info record on the order detail and
                    // converts the total to decimal. For example, records of 50 and 25 give 75.
                    decimal SpecialPaintInfoCost = _orderDetail.SpecialInfoRecs.Sum(si => si.AddDeduct).ToDecimal();

                    // Keeps only F22 options whose condition the unit's feature string meets and
                    // which GetIsSpaOption accepts.
                    var SPAOptions = Unit.FsInfo.FeatureCategories.FirstOrDefault(c => c.Code == "F22").Options.Where(opt => Unit.FeatureString.MeetsCondition(opt.ConditionString) && GetIsSpaOption(opt)).ToList();
                    foreach (var spaOption in SPAOptions)
                    {
                        // The keys are copied into a list first, and then each size's price object
                        // is read back through the dictionary.
                        var SizeList = spaOption.PricesBySize.Keys.ToList();
                        foreach (var size in SizeList)
                        {
                            // Prices equal to 88888 are left unchanged. Any other price gets the
                            // sum added, so 1200 plus 75 becomes 1275.
                            if (spaOption.PricesBySize[size].CalculatedPrice != new decimal(88888))
                            {
                                spaOption.PricesBySize[size].CalculatedPrice += SpecialPaintInfoCost;
                            }
                        }

                    }
                }
            }
        }
    }
}
