/*
 * Combines an air-handler view model and a condenser view model into one split system, with both
 * children holding this object as their split owner. Option properties mirror condenser
 * feature-string category values: assigning a different value writes it into the condenser and
 * sets RunFanPerf and RunPerfCalc. The constructor builds both children from the "ahu" and "cu"
 * units, routes the air handler's feature-string change events back here, stores the children in
 * dictionaries and picks the matching list entries. CalcFanPerformance only runs once line sizing
 * has been calculated, and Dispose releases the children and drops every held reference.
 */
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.UnitData;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages.Types;
using QUANOTO.Ecat.CoreLib.Models;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Ecat.CoreLib.Models.Performance;
using QUANOTO.Ecat.CoreLib.Models.SplitUnits;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.Integration;
using QUANOTO.Ecat.Reporting;
using QUANOTO.Entra.ExternalID.Lib;
using QUANOTO.Extensions;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Events;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Models;
using CommunityToolkit.Mvvm.Input;
using DocumentFormat.OpenXml.Office2010.Excel;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Win32;
using Serilog;
using System.Collections.ObjectModel;
using System.Data;


namespace QUANOTO.Ecat.CoreLib.ViewModels.Units
{
    public partial class SplitUnitViewModel : ViewModelBase, INavigableViewModel
    {
        #region ViewModel Dictionaries
        private Dictionary<string, string> _genImageSrc = new();
        /// <summary>
        /// Air handler view models keyed by the air handler's generation string; the constructor
        /// adds the first entry, and a second Add with the same key would throw.
        /// </summary>
        private Dictionary<string, FanEnabledUnitViewModel> _ahViewModels = new();
        /// <summary>
        /// Condenser view models keyed by the air handler generation followed by the condenser
        /// generation, so one condenser generation gets a separate entry under each air handler.
        /// </summary>
        private Dictionary<string, UnitViewModelBase> _cndViewModels = new();
        #endregion

        #region ObservableCollections
        private ObservableCollection<AirHandlerModel> _airHandlerList = new ObservableCollection<AirHandlerModel>();
        #endregion

        #region Supporting Members
        private int _quantity = 1;
        private bool _cooling = true;
        protected int _energyRecModelQty = 1;
        private bool _runFanPerf = true;
        #endregion
        #region Messengers
        protected SnackbarUpdate _snackbarUpdate = new();
        #endregion

        #region Options
        protected ObservableCollection<FeatureOption> _condVoltageOptions = new();
        public ObservableCollection<FeatureOption> CondVoltageOptions
        {
            get => _condVoltageOptions;
            set => SetProperty(ref _condVoltageOptions, value);
        }
        public FeatureOption CondVoltageOption
        {
            get => _condVoltageOption;
            set
            {
                // The value is written to the condenser only when it changed, is non-null and
                // differs from what the condenser already holds, so reloading the current
                // condenser value here does not set the recalculation flags.
                if (SetProperty(ref _condVoltageOption, value) && _condVoltageOption != null && _condVoltageOption != Condenser.FsValues.GetCategoryValue(GetCondCatCode(CatCodes.Voltage)))
                {
                    Condenser.FsValues.SetCategoryValue(GetCondCatCode(CatCodes.Voltage), _condVoltageOption, true, true);
                    RunFanPerf = true;
                    RunPerfCalc = true;
                }
            }
        }
        public ObservableCollection<FeatureOption> CondCompressorOptions
        {
            get => _condCompressorOptions;
            set
            {
                // When the list is replaced, the condenser's current compressor stays selected if
                // the new list contains it; otherwise the first entry is used.
                if (SetProperty(ref _condCompressorOptions, value))
                {
                    var option = Condenser.FsValues.GetCategoryValue(GetCondCatCode(CatCodes.Compressor));
                    if (!_condCompressorOptions.Contains(option))
                    {
                        // FirstOrDefault gives null for an empty list, and the
                        // CondCompressorOption setter then skips writing to the condenser.
                        option = _condCompressorOptions.FirstOrDefault();
                    }
                    CondCompressorOption = option;
                }
            }
        }
        public FeatureOption CondCompressorOption
        {
            get => _condCompressorOption;
            set
            {
                if (SetProperty(ref _condCompressorOption, value))
                {
                    if (_condCompressorOption != null && _condCompressorOption != Condenser.FsValues.GetCategoryValue(GetCondCatCode(CatCodes.Compressor)))
                    {
                        // If SetCategoryValue throws, the error is only logged and RunFanPerf and
                        // RunPerfCalc keep their old values, because both follow the call inside
                        // the try.
                        try
                        {
                            Condenser.FsValues.SetCategoryValue(GetCondCatCode(CatCodes.Compressor), _condCompressorOption, true, true);
                            RunFanPerf = true;
                            RunPerfCalc = true;
                        }
                        catch (Exception e)
                        {
                            Log.Error(e, "[SplitUnitViewModel]");
                        }
                    }
                    // Runs on every change of the property, including a change to null or to the
                    // value the condenser already has.
                    SetHasHotGasBypass(null, null);
                }
            }
        }
        public ObservableCollection<FeatureOption> CondStagingOptions
        {
            get => _condStagingOptions;
            set
            {
                if (SetProperty(ref _condStagingOptions, value))
                {
                    var option = Condenser.FsValues.GetCategoryValue(GetCondCatCode(CatCodes.Staging));
                    if (!_condStagingOptions.Contains(option))
                    {
                        // First throws InvalidOperationException on an empty list when the
                        // condenser's staging value is not in it, unlike the compressor list,
                        // which falls back to null.
                        option = _condStagingOptions.First();
                    }
                    CondStagingOption = option;
                }
            }
        }
        public FeatureOption CondStagingOption
        {
            get => _condStagingOption;
            set
            {
                // The block below runs on any change once a condenser exists, even when nothing is
                // written to the condenser.
                if (SetProperty(ref _condStagingOption, value) && Condenser != null)
                {
                    if (_condStagingOption != null && _condStagingOption != Condenser.FsValues.GetCategoryValue(GetCondCatCode(CatCodes.Staging)))
                    {
                        Condenser.FsValues.SetCategoryValue(GetCondCatCode(CatCodes.Staging), _condStagingOption, true, true);
                        RunFanPerf = true;
                        RunPerfCalc = true;
                    }

                    //Update Xref when the staging is changed
                    SplitCatCodeXRef xRef = new SplitCatCodeXRef()
                    {
                        Gen = Condenser.Unit.FsValues.FsString.Gen,
                        FsType = Condenser.Unit.FsType.ToString(),
                        Size = Condenser.FsValues.GetCategoryValue(GetCondCatCode(CatCodes.UnitSize)).Option,
                        CatCode = GetCondCatCode(CatCodes.Staging),
                        Val = Condenser.FsValues.GetCategoryValue(GetCondCatCode(CatCodes.Staging)).Option,
                        RefGen = AirHandler.Unit.FsValues.FsString.Gen,
                        RefFsType = AirHandler.Unit.FsType.ToString(),
                        RefSize = AirHandler.FsValues.GetCategoryValue(GetAHCatCode(CatCodes.UnitSize)).Option
                    };
                    // The cross reference pairs the condenser's generation, type, size and staging
                    // with the air handler's generation, type and size, and is sent on every
                    // staging change so the air handler side follows the new staging.
                    SetAHXref(xRef);
                }
            }
        }

        public bool UnitHasHeat
        {
            get => _unitHasHeat;
            set => SetProperty(ref _unitHasHeat, value);
        }

        public double DesiredLeavingAirTemp
        {
            // Each read copies the air handler's heating desired temperature into the field, so
            // the setter compares a new value against the last value read.
            get => _desiredLeavingAirTemp = AirHandler.Unit.OCHeating.HeatDesiredTemperature;
            set
            {
                if(SetProperty(ref _desiredLeavingAirTemp, value))
                {
                    // The new temperature is written through to the air handler only when
                    // SetProperty reports a change.
                    AirHandler.Unit.OCHeating.HeatDesiredTemperature = value;
                }
            }
        }

        private ObservableCollection<ControlOption> _controlOptData = new();

        private ObservableCollection<FeatureOption> _heatOptData = new(); 

        public FanType SelectedFanType
        {
            get => _selFanType;
            set
            {
                if(SetProperty(ref _selFanType, value))
                {
                    try
                    {
                        // If the air handler rejects the fan type, _selFanType still holds the new
                        // value; the error report carries both feature strings and the air
                        // handler's operating conditions.
                        AirHandler.SelectedFanType = _selFanType;
                    }
                    catch (Exception ex)
                    {
                        Log.Error(ex, "[SplitSystem]");
                        Result result = new Result(true, "ECat 6 Split System Error", ex.Message);
                        result.FeatureStrings.Add(AirHandler.Unit.FeatureString.FullFeatureString);
                        result.FeatureStrings.Add(Condenser.Unit.FeatureString.FullFeatureString);
                        result.Data = AirHandler.Unit.OperatingConditions;
                        ShowErrorMessage(result, true);
                    }
                }
            }
        }

        public int EnteringAltitude
        {
            // Read-only pass-through to the air handler unit's altitude; it raises no change
            // notification of its own.
            get => AirHandler.Unit.Altitude;
        }

        public double ActCFM
        {
            get => _actCFM;
            set => SetProperty(ref _actCFM, value);
        }

        public double StdCFM
        {
            get => _stdCFM;
            set => SetProperty(ref _stdCFM, value);
        }

        public double TotalStaticPressure
        {
            get => _totalStaticPressure;
            set => SetProperty(ref _totalStaticPressure, value);
        }

        #region Line Sizing Props
        public List<string> LineFlowData { get; set; } = new();

        /// <summary>
        /// Flow direction is kept as the enum member's name, with Down as the starting value.
        /// </summary>
        private string _lineFlow = LineFlowDir.Down.ToString();

        private RefrigerationPipingInput _pipingInput = new RefrigerationPipingInput();

        private ObservableCollection<RefrigerationPipe> _sucLineData = new ObservableCollection<RefrigerationPipe>();

        private ObservableCollection<RefrigerationPipe> _liqLineData = new ObservableCollection<RefrigerationPipe>();

        private ObservableCollection<RefrigerationPipe> _hgbLineData = new ObservableCollection<RefrigerationPipe>();

        private ObservableCollection<RefrigerationPipe> _rehLineData = new ObservableCollection<RefrigerationPipe>();

        private ObservableCollection<RefrigerationPipe> _heatDischargeLineData = new ObservableCollection<RefrigerationPipe>();

        private ObservableCollection<RefrigerationPipe> _heatLiquidLineData = new ObservableCollection<RefrigerationPipe>();

        /// <summary>
        /// Starts true, so the piping inputs begin on the cooling side.
        /// </summary>
        private bool _isPipingCooling = true;

        protected ObservableCollection<ComponentModel> _coolingComponentList = new ObservableCollection<ComponentModel>();
        #endregion

        /// <summary>
        /// The option setters set this to true after writing to the condenser.
        /// </summary>
        public bool RunPerfCalc
        {
            get => _runPerfCalc;
            set
            {
                if (SetProperty(ref _runPerfCalc, value))
                {
                    // The flag is copied to the air handler, and SaveCmd is asked to re-evaluate
                    // CanSave, so whether Save is available can follow this flag.
                    AirHandler.RunPerfCalc = value;
                    SaveCmd.NotifyCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Starts true, so a new view model begins flagged for a performance calculation.
        /// </summary>
        private bool _runPerfCalc = true;

        #region Filter, Sort and Pagination Props
        public ObservableCollection<PerformanceData> PerfUnitData { get => _perfUnitData; set => SetProperty(ref _perfUnitData, value); }
        protected ObservableCollection<PerformanceData> _perfUnitData = new();

        public ObservableCollection<CoolingModel> PerfCoolingData { get => _perfCoolingData; set => SetProperty(ref _perfCoolingData, value); }
        protected ObservableCollection<CoolingModel> _perfCoolingData = new();

        public ObservableCollection<PerformanceData> PerfHeatingData { get => _perfHeatingData; set => SetProperty(ref _perfHeatingData, value); }
        protected ObservableCollection<PerformanceData> _perfHeatingData = new();

        public ObservableCollection<PerformanceData> PerfRatingData { get => _perfRatingData; set => SetProperty(ref _perfRatingData, value); }
        protected ObservableCollection<PerformanceData> _perfRatingData = new();
        #endregion
        #endregion

        #region Methods
        private bool _allowHotGasBypass = true;
        private bool _allowModGasReheat = true;
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Wires every command to its handler, with SaveCmd the only one given a can-execute check,
        /// then takes the service provider from the application service singleton and finally sets
        /// IsActive.
        /// </summary>
        public SplitUnitViewModel()
        {
            // Create Commands
            CalculateCmd = new RelayCommand(CalculateConditions);
            CalcLineSizingCmd = new RelayCommand(CalcLineSizing);
            CancelCmd = new RelayCommand(Cancel);
            DefaultLineSizingCmd = new RelayCommand(SetDefaultLineSizingInputs);
            DefaultsCmd = new RelayCommand(RestoreDefaults);
            EditAirHandlerCmd = new RelayCommand(EditAirHandler);
            EditCondenserCmd = new RelayCommand(EditCondenser);
            EnergyRecCmd = new RelayCommand(SetEnergyRecovery);
            FanChartPreviewCmd = new RelayCommand(GoToPreview);
            HeatPumpCmd = new RelayCommand(SetHeatPump);
            ModGasReheatCmd = new RelayCommand(SetModGasReheat);
            PreviewCmd = new RelayCommand(Preview);
            SaveCmd = new RelayCommand(SaveAndNavigateBack, CanSave);
            UndoCmd = new RelayCommand(Undo);
            CopyBareFSCmd = new RelayCommand(CopyBareFSToClipboard);
            FeatureStringNavigateCmd = new RelayCommand(EditUnitFeatureString);

            // Needed later in the other constructor to resolve the current user when none is set.
            _serviceProvider = AppService.GetInstance().ServiceProvider;

            IsActive = true;
        }

        /// <summary>
        /// The units list must contain entries keyed "ahu" and "cu", since First throws when either
        /// is missing. With null units or a null split unit, only the title, the split unit and the
        /// user are set.
        /// </summary>
        public SplitUnitViewModel(string pageTitle, List<KeyValuePair<string, UnitBase>> units, SplitUnit splitUnit)
            : this()
        {
            PageTitle = pageTitle;
            SplitUnit = splitUnit;
            if (units != null && splitUnit != null)
            {
                #region Air Handler
                InitializeAirHandlers();
                var au = units.First(u => u.Key == "ahu").Value;
                // The cast requires the factory to return a FanEnabledUnitViewModel for the
                // air-handler unit; any other type throws InvalidCastException.
                AirHandler = (FanEnabledUnitViewModel)UnitViewModelFactory.CreateViewModelForUnit(au);
                ((ISplitUnit)AirHandler).SplitOwner = this;
                ((ISplitUnit)AirHandler).IsSplitUnit = true;
                AirHandler.FSCategories = AirHandler.GetModelCategories();
                AirHandler.OrderDetail = splitUnit.AirHandler;
                // Feature-string changes raised by the air handler's unit manager are routed to
                // separate handlers here, one for the air handler and one for the condensing unit.
                AirHandler.UnitManager.OnFeatureStringChangedEventHandler += (s, e) => { UpdateAirHandlerFeatureStringFromPerformance(e); };
                AirHandler.UnitManager.OnFeatureStringCondensingUnitChangedEventHandler += (s, e) => { UpdateCondenserFeatureStringFromPerformance(e); };
                _ahViewModels.Add(AirHandler.FsValues.FsString.Gen, _airHandler);
                #endregion


                #region Condenser
                var cu = units.First(u => u.Key == "cu").Value;
                // Must follow the air-handler setup, because CreateCondenser reads the air
                // handler's generation for its dictionary key.
                CreateCondenser(cu);
                #endregion

                #region Selections
                // First throws if no list entry has the air handler's generation, while the
                // condenser lookup uses FirstOrDefault, so SelectedCondenser can end up null.
                SelectedAirHandler = AirHandlerList.First(rec => rec.Gen == AirHandler.FsValues.FsString.Gen);
                SelectedAirHandler.SelectedCondenser = SelectedAirHandler.CondenserList.FirstOrDefault(rec => rec.Gen == Condenser.FsValues.FsString.Gen);
                SelectedCondenser = SelectedAirHandler.SelectedCondenser;
                // The modified flags on this view model and both children are cleared after the
                // selections above have been assigned during setup.
                IsModified = false;
                AirHandler.IsModified = false;
                Condenser.IsModified = false;
                #endregion

                #region Category Options Lists
                ObservableCollection<FeatureStringCategory> heatFSCats = new();
                // Only categories coded B1, B2 or B3 go into the heat list, in the order the air
                // handler lists them.
                foreach (var cat in AirHandler.FSCategories.Where(cat => cat.Code == "B1" || cat.Code == "B2" || cat.Code == "B3"))
                {
                    heatFSCats.Add(cat);
                }
                FSHeatCategories = heatFSCats;

                UpdateControlsList();
                #endregion

                // Cleared only on this branch; with null units or a null split unit,
                // IsInitializing is not touched here.
                IsInitializing = false;
                // With generation features "X" and "Y" the suffix is " (X/Y)", so an empty title
                // becomes "Edit Split Unit (X/Y)".
                string gens = $" ({AirHandler.Unit.FeatureString.FeatureByName("Gen", false)}/{Condenser.Unit.FeatureString.FeatureByName("Gen", false)})";
                if (string.IsNullOrEmpty(PageTitle))
                {
                    PageTitle = "Edit Split Unit";
                }
                PageTitle += gens;
            }

            //load user
            if (User == null)
            {
                // GetService returns null when IQuanotoUser is not registered, leaving User null.
                User = _serviceProvider.GetService<IQuanotoUser>();
            }
        }

        /// <summary>
        /// Managed cleanup runs only when disposing is true, and base.Dispose is called in both
        /// cases. Afterwards, members that read the air handler, condenser or collections will
        /// throw on the nulled references.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing)
            {
                IsActive = false;
                // Messenger registrations are removed first, so no message reaches the view model
                // while its fields are cleared.
                Messenger.UnregisterAll(this);

                // Null-conditional calls cover a view model built without units, where neither
                // child was created.
                _airHandler?.Dispose();
                _condenser?.Dispose();
                _airHandler = null;
                _condenser = null;

                _unitRepo = null;

                #region ViewModel Dictionaries
                _genImageSrc = null;
                _ahViewModels = null;
                _cndViewModels = null;
                #endregion

                _snackbarUpdate = null;
                
                NavigationService = null;
                AirFeatureStringViewerSegments = null;
                CndFeatureStringViewerSegments = null;
                PrevCondenser = null;

                _splitUnit = null;
                #region Commands
                CalculateCmd = null;
                CalcLineSizingCmd = null;
                CancelCmd = null;
                DefaultLineSizingCmd = null;
                DefaultsCmd = null;
                EditAirHandlerCmd = null;
                EditCondenserCmd = null;
                EnergyRecCmd = null;
                FanChartPreviewCmd = null;
                HeatPumpCmd = null;
                ModGasReheatCmd = null;
                PreviewCmd = null;
                SaveCmd = null;
                UndoCmd = null;
                CopyBareFSCmd = null;
                FeatureStringNavigateCmd = null;
                #endregion

                #region Line Sizing Props
                _controlOptData = null;
                LineFlowData = null;
                _pipingInput = null;
                #endregion

                #region ObservableCollections
                _airHandlerList = null;
                _coolingComponentList = null;
                _rehLineData = null;
                _controlOptData = null;
                _sucLineData = null;
                _liqLineData = null;
                _hgbLineData = null;
                _rehLineData = null;
                #endregion

                #region Options
                _fsHeatCategories = null;
                _ahVoltageOptions = null;
                _ahCoilSizeOptions = null;
                _condVoltageOptions = null;
                _condCompressorOptions = null;
                _condStagingOptions = null;
                #endregion

                _perfUnitData = null;
                _perfCoolingData = null;
                _perfHeatingData = null;
                _perfRatingData = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Requires SplitUnit and AirHandler to be set already. The condenser gets the same
        /// split-owner setup as the air handler, but no cast to FanEnabledUnitViewModel.
        /// </summary>
        private void CreateCondenser(UnitBase? unit)
        {
            Condenser = UnitViewModelFactory.CreateViewModelForUnit(unit);
            ((ISplitUnit)Condenser).SplitOwner = this;
            ((ISplitUnit)Condenser).IsSplitUnit = true;
            Condenser.FSCategories = Condenser.GetModelCategories();
            Condenser.OrderDetail = SplitUnit.Condenser;

            //Add to dictionary
            string cndGens = AirHandler.FsValues.FsString.Gen + Condenser.FsValues.FsString.Gen;
            // With air handler generation "A" and condenser generation "B" the key is "AB"; Add
            // throws if that key is already present.
            _cndViewModels.Add(cndGens, _condenser);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns a default Result without doing anything when line sizing has not been
        /// calculated. Otherwise it saves the selected pipe diameters, which are null when no line
        /// is selected, runs pre-build validation and then the air handler's performance
        /// calculation.
        /// </summary>
        public Result CalcFanPerformance()
        {
            Result result = new Result();
            if (IsLineSizingCalculated)
            {
                try
                {
                    IsBusy = true;

                    InitializeUnitManager();
                    AirHandler.UnitManager.SavePipingConfiguration(SelectedSuctionLine?.PipeOutsideDiameter, SelectedLiquidLine?.PipeOutsideDiameter, SelectedHgbLine?.PipeOutsideDiameter, SelectedRehLine?.PipeOutsideDiameter);
                    ValidationGroup validation = AirHandler.UnitManager.RunPreBuildValidation();
                    if (validation.HighestValidationResult == ValidationEnum.Error)
                    {
                        result.Codes.Add("ValidationEnum", (long)ValidationEnum.Error);
                        string err = "";
                        // The messages of all error-level results are joined with newlines,
                        // skipping warnings: errors "A" and "B" give "A", a newline, then "B".
                        validation.ValidationResults.ForEach(vr =>
                        {
                            if (vr.Status == ValidationEnum.Error)
                            {
                                if (err.Length == 0) { err = vr.Message; }
                                else { err += Environment.NewLine + vr.Message; }
                            }
                        });
                        // Throwing sends validation failures through the same catch as calculation
                        // failures, so both are logged, shown and sent as telemetry the same way.
                        throw new Exception(err);
                    }
                    // Condenser?.Tag passes null when there is no condenser.
                    AirHandler.CalculateUnitPerformance(Condenser?.Tag);
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "[SplitUnitViewModel]");
                    // The returned result is replaced with an error result that carries the
                    // exception and the air handler's operating conditions.
                    result = new Result(true, "E6 Split System Error", "There was an error calculating performance.")
                    {
                        Error = ex,
                        Data = AirHandler.Unit.OperatingConditions,
                    };
                    result.FeatureStrings.Add(AirHandler.Unit.FeatureString.FullFeatureString);
                    result.FeatureStrings.Add(Condenser?.Unit.FeatureString.FullFeatureString);
                    ShowErrorMessage(result, true);
                    SendTelemetryData(ex, nameof(CalcFanPerformance));
                }
                finally
                {
                    // IsBusy is cleared on success and on failure alike.
                    IsBusy = false;
                }
            }
            return result;
        }
        #endregion
    }
}
