/*
 * Holds the editing state of a split system built from an air handler and a condenser, and exposes
 * their feature-string options, refrigerant line sizing inputs and pipe choices to a WPF view.
 * Most setters use SetProperty and act only when the value really changes. On a change they push
 * the new choice into the AirHandler or Condenser feature-string values and raise flags such as
 * RunFanPerf, RunPerfCalc, IsModified or IsLineSizingCalculated. Selecting an air handler runs a
 * fixed refresh sequence on the UI dispatcher while IsInitializing is set. Selecting a condenser
 * refreshes its option lists only when UpdateCondensingUnit accepts it.
 */
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Models;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Ecat.CoreLib.Models.SplitUnits;
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.Unit.Services.Interfaces;
using CommunityToolkit.Mvvm.Input;
using Serilog;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;


namespace QUANOTO.Ecat.CoreLib.ViewModels.Units
{
    public partial class SplitUnitViewModel : ViewModelBase, INavigableViewModel
    {
        #region Fields

        /// <summary>
        /// Backing field written only through SplitUnit, which also derives _splitUnitType from it.
        /// </summary>
        private SplitUnit _splitUnit;
        /// <summary>
        /// Derived from SplitUnitDetail.SplitUnitTypeId each time SplitUnit is assigned, so the two
        /// fields always change together.
        /// </summary>
        private SplitUnitType _splitUnitType;
        protected string _condDtlId;
        /// <summary>
        /// Starts unset and is filled on the first read of UnitRepo, then reused.
        /// </summary>
        private IUnitRepository _unitRepo;
        private readonly IServiceProvider _serviceProvider;
        private bool _canEdit;
        protected bool _isFanSelTabSelected;
        private bool _heating;
        private bool _heatConfig;
        private bool _hasEnergyRec;
        private bool _hasHeatPump;
        private bool _hasHotGasBypass;
        private bool _hasModGasReheat;
        private bool _showEnergyRec;
        private bool _showReheat;
        private ControlOption _selectedControlOpt;
        private FeatureOption _selectedHeatOpt;
        protected string _pageTitle;
        protected string _tags;
        /// <summary>
        /// Cleared by every line sizing input setter, so a true value means the current pipe sizes
        /// match the current inputs.
        /// </summary>
        private bool _isLineSizingCalculated;
        private double _lineLength;
        private int _lineElbowQty;
        private double _verticalRise;
        private double _suctionLoss;
        private RefrigerationPipe _selectedSuctionLine;
        private RefrigerationPipe _selectedLiquidLine;
        private RefrigerationPipe _selectedHgbLine;
        private RefrigerationPipe _selectedRehLine;
        private RefrigerationPipe _selectedHeatDischargeLine;
        private RefrigerationPipe _selectedHeatLiquidLine;
        /// <summary>
        /// Backing field for SelectedCoolingComponent; protected so derived view models can read
        /// the current cooling component directly.
        /// </summary>
        protected ComponentViewModelBase _selectedCoolingComponent;
        private FanEnabledUnitViewModel _airHandler;
        private UnitViewModelBase _condenser;
        private AirHandlerModel _selectedAirHandler;
        private CondenserModel _selectedCondenser;

        #endregion

        #region INavigableViewModel impl

        public INavigationService? NavigationService { get; set; }

        #endregion

        #region Props

        /// <summary>
        /// Assigning a split unit also recomputes the split unit type from its detail record, so
        /// readers of _splitUnitType see the type of the unit last assigned.
        /// </summary>
        public SplitUnit SplitUnit
        {
            get { return _splitUnit; }
            set
            {
                _splitUnit = value;
                _splitUnitType = (SplitUnitType)_splitUnit?.SplitUnitDetail?.SplitUnitTypeId!;
            }
        }

        /// <summary>
        /// Static pass-throughs to DataService, so every instance shares the same repositories.
        /// </summary>
        private static IAAONEcatRepository EcatRepo { get => DataService.EcatRepo; }
        /// <summary>
        /// Built lazily with ??=: the first read asks RepositoryFactory for a unit repository using
        /// the application's ServiceProvider and the shared EcatRepo, and later reads return the
        /// cached instance.
        /// </summary>
        protected IUnitRepository UnitRepo => _unitRepo ??= RepositoryFactory.GetInstance().GetUnitRepository(AppService.GetInstance().ServiceProvider, DataService.EcatRepo);
        private static IOrderRepository OrderRepo { get => DataService.OrderRepo; }

        /// <summary>
        /// Private flag with no change notification, read only by code inside this class.
        /// </summary>
        private bool IsNewUnit { get; set; }

        public bool AllowHotGasBypass
        {
            get => _allowHotGasBypass;
            set => SetProperty(ref _allowHotGasBypass, value);
        }
        public bool AllowModGasReheat
        {
            get => _allowModGasReheat;
            set => SetProperty(ref _allowModGasReheat, value);
        }
        public bool CanEdit
        {
            get => _canEdit;
            set => SetProperty(ref _canEdit, value);
        }
        public bool Cooling
        {
            get => _cooling;
            set => SetProperty(ref _cooling, value);
        }
        public int EnergyRecModelQty
        {
            get => _energyRecModelQty;
            set => SetProperty(ref _energyRecModelQty, value);
        }
        /// <summary>
        /// On a real change the flag is forwarded to AirHandler.RunFanPerf and SaveCmd re-queries
        /// CanExecute, so the save command's enabled state follows it. AirHandler must already be
        /// set, or the forward throws.
        /// </summary>
        public bool RunFanPerf
        {
            get => _runFanPerf;
            set
            {
                if (SetProperty(ref _runFanPerf, value))
                {
                    AirHandler.RunFanPerf = value;
                    SaveCmd.NotifyCanExecuteChanged();
                }
            }
        }
        public bool IsFanSelTabSelected
        {
            get => _isFanSelTabSelected;
            set => SetProperty(ref _isFanSelTabSelected, value);
        }
        /// <summary>
        /// ShowReheat needs both heating and mod gas reheat. HasModGasReheat recomputes the same
        /// expression, so changing either one keeps it current. Example: with Heating true and
        /// HasModGasReheat false, ShowReheat is false. Setting HasModGasReheat to true then makes
        /// it true.
        /// </summary>
        public bool Heating
        {
            get => _heating;
            set
            {
                if (SetProperty(ref _heating, value))
                {
                    ShowReheat = _heating && HasModGasReheat;    // Show or hide "Has Reheat"
                }
            }
        }
        public bool HeatConfig
        {
            get => _heatConfig;
            set => SetProperty(ref _heatConfig, value);
        }
        public bool HasEnergyRec
        {
            get => _hasEnergyRec;
            set => SetProperty(ref _hasEnergyRec, value);
        }
        public bool HasHeatPump
        {
            get => _hasHeatPump;
            set => SetProperty(ref _hasHeatPump, value);
        }
        /// <summary>
        /// SetHotGasBypass runs only when the value actually flips, not on repeated assignment of
        /// the same value.
        /// </summary>
        public bool HasHotGasBypass
        {
            get => _hasHotGasBypass;
            set
            {
                if (SetProperty(ref _hasHotGasBypass, value))
                {
                    SetHotGasBypass();
                }
            }
        }
        /// <summary>
        /// Order matters here: reheat visibility is updated first, then the hot gas bypass state is
        /// recomputed, and finally the control options list is rebuilt to match the new reheat
        /// choice.
        /// </summary>
        public bool HasModGasReheat
        {
            get => _hasModGasReheat;
            set
            {
                if (SetProperty(ref _hasModGasReheat, value))
                {
                    ShowReheat = _heating && _hasModGasReheat;

                    SetHasHotGasBypass(null, null);

                    UpdateControlsList();   // Update the list of options to display based on selected heating type
                }
            }
        }
        public bool ShowEnergyRec
        {
            get => _showEnergyRec;
            set => SetProperty(ref _showEnergyRec, value);
        }
        public bool ShowReheat
        {
            get => _showReheat;
            set => SetProperty(ref _showReheat, value);
        }
        public ObservableCollection<ControlOption> ControlOptData
        {
            get => _controlOptData;
            set => SetProperty(ref _controlOptData, value);
        }
        /// <summary>
        /// Plain selection with no side effects. The list it picks from is rebuilt by
        /// UpdateControlsList when mod gas reheat changes.
        /// </summary>
        public ControlOption SelectedControlOpt
        {
            get => _selectedControlOpt;
            set => SetProperty(ref _selectedControlOpt, value);
        }
        public ObservableCollection<FeatureOption> HeatOptData
        {
            get => _heatOptData;
            set => SetProperty(ref _heatOptData, value);
        }
        /// <summary>
        /// A null selection is accepted but leaves the air handler's feature string untouched. A
        /// non-null option is written to the "B1" category only when it differs from the option
        /// already there.
        /// </summary>
        public FeatureOption SelectedHeatOption
        {
            get => _selectedHeatOpt;
            set
            {
                if (SetProperty(ref _selectedHeatOpt, value))
                {
                    if (_selectedHeatOpt is null) return;

                    if (AirHandler.FsValues.GetCategoryValue("B1").Option != _selectedHeatOpt.Option)
                        AirHandler.FsValues.SetCategoryValue("B1", _selectedHeatOpt);
                }
            }
        }
        public string PageTitle
        {
            get => _pageTitle;
            set => SetProperty(ref _pageTitle, value);
        }
        public string Tags
        {
            get => _tags;
            set => SetProperty(ref _tags, value);
        }
        /// <summary>
        /// One quantity is copied to both the air handler and the condenser, and all three view
        /// models are marked modified. AirHandler and Condenser must both be non-null before a new
        /// quantity is set.
        /// </summary>
        public int Quantity
        {
            get => _quantity;
            set
            {
                if (SetProperty(ref _quantity, value))
                {
                    AirHandler.Qty = _quantity;
                    AirHandler.IsModified = true;
                    Condenser!.Qty = _quantity;
                    Condenser!.IsModified = true;
                    IsModified = true;
                }
            }
        }

        /// <summary>
        /// Plain auto-property with no change notification, so bindings do not observe updates to
        /// it.
        /// </summary>
        public bool UpdateLineSizingInputs { get; set; }

        public bool IsLineSizingCalculated
        {
            get => _isLineSizingCalculated;
            set => SetProperty(ref _isLineSizingCalculated, value);
        }
        /// <summary>
        /// Each line sizing input is mirrored into _pipingInput in feet and clears
        /// IsLineSizingCalculated, so the pipe sizes shown become stale until line sizing runs
        /// again.
        /// </summary>
        public double LineLength
        {
            get => _lineLength;
            set
            {
                if (SetProperty(ref _lineLength, value))
                {
                    _pipingInput.LineLength_ft = _lineLength;
                    IsLineSizingCalculated = false;
                }
            }
        }
        /// <summary>
        /// Works the same way as LineLength: the elbow count goes to _pipingInput and the sizing is
        /// marked stale.
        /// </summary>
        public int LineElbowQty
        {
            get => _lineElbowQty;
            set
            {
                if (SetProperty(ref _lineElbowQty, value))
                {
                    _pipingInput.LineElbowQty = _lineElbowQty;
                    IsLineSizingCalculated = false;
                }
            }
        }
        public double VerticalRise
        {
            get => _verticalRise;
            set
            {
                if (SetProperty(ref _verticalRise, value))
                {
                    _pipingInput.VerticalRise_ft = _verticalRise;
                    IsLineSizingCalculated = false;
                }
            }
        }
        /// <summary>
        /// Only text equal to the name of LineFlowDir.Up counts as upward flow; any other text,
        /// including null, means not up.
        /// </summary>
        public string LineFlow
        {
            get => _lineFlow;
            set
            {
                if (SetProperty(ref _lineFlow, value))
                {
                    var isFlowUp = _lineFlow == LineFlowDir.Up.ToString();
                    // The sizing is invalidated only when the up/down direction actually flips.
                    // For example, changing from one non-Up text to another leaves
                    // IsLineSizingCalculated unchanged.
                    if (_pipingInput.IsSuctionFlowUp != isFlowUp)
                    {
                        _pipingInput.IsSuctionFlowUp = isFlowUp;
                        IsLineSizingCalculated = false;
                    }
                }
            }
        }
        public double SuctionLoss
        {
            get => _suctionLoss;
            set => SetProperty(ref _suctionLoss, value);
        }
        public ObservableCollection<RefrigerationPipe> SucLineData
        {
            get => _sucLineData;
            set => SetProperty(ref _sucLineData, value);
        }
        /// <summary>
        /// A new suction line also selects the heat discharge line with the same outside diameter.
        /// If none matches, FirstOrDefault yields null and the heat discharge selection is cleared.
        /// HeatDischargeLineData must be loaded before a suction line is chosen.
        /// </summary>
        public RefrigerationPipe SelectedSuctionLine
        {
            get => _selectedSuctionLine;
            set
            {
                if (SetProperty(ref _selectedSuctionLine, value))
                {
                    // Clearing the suction line leaves the current heat discharge selection as it
                    // was.
                    if (_selectedSuctionLine is not null)
                    {
                        SelectedHeatDischargeLine = HeatDischargeLineData.FirstOrDefault(s => s.PipeOutsideDiameter == _selectedSuctionLine.PipeOutsideDiameter);
                    }
                }
            }
        }
        public ObservableCollection<RefrigerationPipe> LiqLineData
        {
            get => _liqLineData;
            set => SetProperty(ref _liqLineData, value);
        }
        /// <summary>
        /// Mirrors the suction line rule: a liquid line choice selects the heat liquid line of
        /// equal outside diameter, or null when no diameter matches.
        /// </summary>
        public RefrigerationPipe SelectedLiquidLine
        {
            get => _selectedLiquidLine;
            set
            {
                if (SetProperty(ref _selectedLiquidLine, value))
                {
                    if (_selectedLiquidLine is not null)
                    {
                        SelectedHeatLiquidLine = HeatLiquidLineData.FirstOrDefault(s => s.PipeOutsideDiameter == _selectedLiquidLine.PipeOutsideDiameter);
                    }
                }
            }
        }
        public ObservableCollection<RefrigerationPipe> HgbLineData
        {
            get => _hgbLineData;
            set => SetProperty(ref _hgbLineData, value);
        }
        /// <summary>
        /// Unlike the suction and liquid lines, the hot gas bypass, reheat and both heat line
        /// selections do not cascade to any other selection.
        /// </summary>
        public RefrigerationPipe SelectedHgbLine
        {
            get => _selectedHgbLine;
            set => SetProperty(ref _selectedHgbLine, value);
        }
        public ObservableCollection<RefrigerationPipe> RehLineData
        {
            get => _rehLineData;
            set => SetProperty(ref _rehLineData, value);
        }
        public RefrigerationPipe SelectedRehLine
        {
            get => _selectedRehLine;
            set => SetProperty(ref _selectedRehLine, value);
        }
        public ObservableCollection<RefrigerationPipe> HeatDischargeLineData
        {
            get => _heatDischargeLineData;
            set => SetProperty(ref _heatDischargeLineData, value);
        }
        public RefrigerationPipe SelectedHeatDischargeLine
        {
            get => _selectedHeatDischargeLine;
            set => SetProperty(ref _selectedHeatDischargeLine, value);
        }
        public ObservableCollection<RefrigerationPipe> HeatLiquidLineData
        {
            get => _heatLiquidLineData;
            set => SetProperty(ref _heatLiquidLineData, value);
        }
        public RefrigerationPipe SelectedHeatLiquidLine
        {
            get => _selectedHeatLiquidLine;
            set => SetProperty(ref _selectedHeatLiquidLine, value);
        }
        public bool IsPipingCooling
        {
            get => _isPipingCooling;
            set => SetProperty(ref _isPipingCooling, value);
        }
        public ObservableCollection<ComponentModel> CoolingComponentList
        {
            get => _coolingComponentList;
            set => SetProperty(ref _coolingComponentList, value);
        }
        public ComponentViewModelBase SelectedCoolingComponent
        {
            get => _selectedCoolingComponent;
            set => SetProperty(ref _selectedCoolingComponent, value);
        }
        /// <summary>
        /// Assigning a non-null air handler marks both this view model and the new air handler as
        /// modified. Assigning null changes the field but no modified flag.
        /// </summary>
        public FanEnabledUnitViewModel AirHandler
        {
            get => _airHandler;
            set
            {
                if (SetProperty(ref _airHandler, value))
                {
                    if (_airHandler is not null)
                    {
                        IsModified = true;
                        _airHandler.IsModified = true;
                    }
                }
            }
        }
        private UnitViewModelBase PrevCondenser { get; set; }
        /// <summary>
        /// On any real change this view model is marked modified, even when the new value is null.
        /// Components are loaded only for a condenser whose unit already has operating conditions.
        /// </summary>
        public UnitViewModelBase? Condenser
        {
            get => _condenser;
            set
            {
                if (SetProperty(ref _condenser, value))
                {
                    IsModified = true;
                    if (_condenser is not null)
                    {
                        Condenser!.IsModified = true;
                        if (Condenser!.Unit.OperatingConditions != null)
                        {
                            GetComponentsForCondenser();
                        }
                    }
                }
            }
        }
        public List<FeatureStringViewerSegment>? AirFeatureStringViewerSegments { get; set; }
        public List<FeatureStringViewerSegment>? CndFeatureStringViewerSegments { get; set; }
        public ObservableCollection<AirHandlerModel> AirHandlerList
        {
            get => _airHandlerList;
            set => SetProperty(ref _airHandlerList, value);
        }
        /// <summary>
        /// The whole selection runs under IsBusy. Switching from one air handler to another of a
        /// different Gen asks UpdateAirHandlingUnit to reset the condenser. The first selection,
        /// with no previous unit, never resets it. The previous item's font weight is set back to
        /// normal.
        /// </summary>
        public AirHandlerModel SelectedAirHandler
        {
            get => _selectedAirHandler;
            set
            {
                bool resetCondenser;

                try
                {
                    IsBusy = true;

                    AirHandlerModel? prevSelUnit = _selectedAirHandler;
                    resetCondenser = false;
                    if (SetProperty(ref _selectedAirHandler, value))
                    {
                        if (prevSelUnit != null)
                        {
                            resetCondenser = !_selectedAirHandler.Gen.Equals(prevSelUnit.Gen);
                            prevSelUnit.FontWeight = FontWeights.Normal;
                        }

                        // If the thread is already the dispatcher thread, Invoke executes the delegate immediately - no message queuing overhead
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            try
                            {
                                IsInitializing = true;
                                UpdateAirHandlingUnit(_selectedAirHandler.Gen, _selectedAirHandler.FSType, resetCondenser);
                                UpdateSelectedAirHandler();
                                UpdateCondenserList();
                                GetComponentsForAirHandler();
                            }
                            finally
                            {
                                IsInitializing = false;
                            }
                        });
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including one raised inside the dispatcher call, ends here and
                    // is not rethrown. The error result carries the air handler's operating
                    // conditions and both full feature strings; the condenser string may be null
                    // when no condenser is set. It is then shown to the user and sent as
                    // telemetry.
                    Result result = new();
                    Log.Error(ex, "[SplitUnitViewModel] Set => SelectedAirHandler");
                    result = new Result(true, "E6 Split System Error", "There was an error setting the selected air handler.") { Error = ex, Data = AirHandler.Unit.OperatingConditions };
                    result.FeatureStrings.Add(AirHandler.Unit.FeatureString.FullFeatureString);
                    result.FeatureStrings.Add(Condenser?.Unit.FeatureString.FullFeatureString!);
                    ShowErrorMessage(result, true);
                    SendTelemetryData(ex, "Set => SelectedAirHandler");
                }
                finally
                {
                    // Cleared on every path, so a failed selection does not leave the view busy.
                    IsBusy = false;
                }
            }
        }
        /// <summary>
        /// UpdateCondensingUnit decides whether the new condenser is kept. On success editing is
        /// enabled, the selection is refreshed, and the previous item's font is reset. Then the
        /// voltage, compressor and staging lists are rebuilt, in that order, before mod gas reheat
        /// is updated.
        /// </summary>
        public CondenserModel SelectedCondenser
        {
            get => _selectedCondenser;
            set
            {
                var prev = _selectedCondenser;
                if (SetProperty(ref _selectedCondenser, value))
                {
                    if (_selectedCondenser is not null)
                    {
                        if (UpdateCondensingUnit(_selectedCondenser.Gen, _selectedCondenser.FSType))
                        {
                            CanEdit = true;
                            UpdateSelectedCondenser();
                            if (prev is not null)
                            {
                                prev.FontWeight = FontWeights.Normal;
                            }
                            UpdateCondenserVoltageOptions();
                            UpdateCondenserCompressorOptions();
                            UpdateCondenserStagingOptions();
                            UpdateModGasReheat(null);
                        }
                        else
                        {
                            // On rejection the backing field is put back to the previous condenser
                            // directly, without going through SetProperty.
                            _selectedCondenser = prev!;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A new energy recovery option is written to the air handler's energy recovery category
        /// only when it differs from the value already there. That write also requests both a fan
        /// performance run and a performance calculation.
        /// </summary>
        public FeatureOption AHEngRecOption
        {
            get => _ahEngRecOption;
            set
            {
                if (SetProperty(ref _ahEngRecOption, value) && _ahEngRecOption is not null)
                {
                    if (_ahEngRecOption != AirHandler.FsValues.GetCategoryValue(GetAHCatCode(CatCodes.EnergyRecov)))
                    {
                        AirHandler.FsValues.SetCategoryValue(GetAHCatCode(CatCodes.EnergyRecov), _ahEngRecOption);
                        RunFanPerf = true;
                        RunPerfCalc = true;
                    }
                }
            }
        }
        /// <summary>
        /// The getter recomputes the field from OCCooling.ExhaustFanSizingOption on every read, so
        /// this flag and AHEngRecHasRaFan are two views of one enum value.
        /// </summary>
        public bool AHEngRecHasExFan
        {
            get => _ahEngRecHasExFan = AirHandler?.Unit?.OCCooling.ExhaustFanSizingOption == ExhaustFanSizingTypeEnum.ExhaustAirAirFlow;
            set
            {
                // Only a true value applies: both the cooling and the heating conditions switch to
                // exhaust air sizing, and the other flag's field is cleared directly. Setting
                // false changes nothing on the unit.
                if (SetProperty(ref _ahEngRecHasExFan, value) && _ahEngRecHasExFan == true)
                {
                    AirHandler.Unit.OCCooling.ExhaustFanSizingOption = ExhaustFanSizingTypeEnum.ExhaustAirAirFlow;
                    AirHandler.Unit.OCHeating.ExhaustFanSizingOption = ExhaustFanSizingTypeEnum.ExhaustAirAirFlow;
                    _ahEngRecHasRaFan = false;
                    AirHandler.IsModified = true;
                    IsModified = true;
                }
            }
        }
        /// <summary>
        /// Counterpart of AHEngRecHasExFan for return air sizing; again only true is applied, to
        /// both cooling and heating conditions.
        /// </summary>
        public bool AHEngRecHasRaFan
        {
            get => _ahEngRecHasRaFan = AirHandler?.Unit?.OCCooling.ExhaustFanSizingOption == ExhaustFanSizingTypeEnum.ReturnAirAirFlow;
            set
            {
                if (SetProperty(ref _ahEngRecHasRaFan, value) && _ahEngRecHasRaFan == true)
                {
                    AirHandler.Unit.OCCooling.ExhaustFanSizingOption = ExhaustFanSizingTypeEnum.ReturnAirAirFlow;
                    AirHandler.Unit.OCHeating.ExhaustFanSizingOption = ExhaustFanSizingTypeEnum.ReturnAirAirFlow;
                    _ahEngRecHasExFan = false;
                    AirHandler.IsModified = true;
                    IsModified = true;
                }
            }
        }
        /// <summary>
        /// The first category of the new collection becomes the air handler's FSCategory. An empty
        /// collection makes FirstOrDefault return null.
        /// </summary>
        public ObservableCollection<FeatureStringCategory> FSHeatCategories
        {
            get => _fsHeatCategories;
            set
            {
                if (SetProperty(ref _fsHeatCategories, value))
                {
                    // The Feature Option Categories for the AH selected was loaded for the HotGas
                    // Category(U) to NoHotGas (V). 
                    // Set the FSCategory to the current Category.  We maintain the NoHotGas, so that RequiredFS & FeatureString will not contain any HotGas
                    AirHandler.FSCategory = _fsHeatCategories.FirstOrDefault()!;
                }
            }
        }
        /// <summary>
        /// Assigning a new list re-reads the air handler's value for its current FSCategory code
        /// through the AHVoltageOption setter. That setter triggers recalculation only if the value
        /// differs from the voltage category value.
        /// </summary>
        public ObservableCollection<FeatureOption> AHVoltageOptions
        {
            get => _ahVoltageOptions;
            set
            {
                if (SetProperty(ref _ahVoltageOptions, value))
                {
                    AHVoltageOption = AirHandler.FsValues.GetCategoryValue(AirHandler.FSCategory.Code);
                }
            }
        }
        /// <summary>
        /// Same pattern as AHEngRecOption, applied to the voltage category: a differing option is
        /// written and both fan and performance runs are requested.
        /// </summary>
        public FeatureOption AHVoltageOption
        {
            get => _ahVoltageOption;
            set
            {
                if (SetProperty(ref _ahVoltageOption, value) && _ahVoltageOption is not null)
                {
                    if (_ahVoltageOption != AirHandler.FsValues.GetCategoryValue(GetAHCatCode(CatCodes.Voltage)))
                    {
                        AirHandler.FsValues.SetCategoryValue(GetAHCatCode(CatCodes.Voltage), _ahVoltageOption);
                        RunFanPerf = true;
                        RunPerfCalc = true;
                    }
                }
            }
        }
        /// <summary>
        /// Assigning a new list re-reads the air handler's value for its current FSCategory code
        /// into AHCoilSizeOption. A value that matches the coil size category causes no write and
        /// no recalculation.
        /// </summary>
        public ObservableCollection<FeatureOption> AHCoilSizeOptions
        {
            get => _ahCoilSizeOptions;
            set
            {
                if (SetProperty(ref _ahCoilSizeOptions, value))
                {
                    AHCoilSizeOption = AirHandler.FsValues.GetCategoryValue(AirHandler.FSCategory.Code);
                }
            }
        }
        /// <summary>
        /// Same pattern as AHVoltageOption, applied to the coil size category.
        /// </summary>
        public FeatureOption AHCoilSizeOption
        {
            get => _ahCoilSizeOption;
            set
            {
                if (SetProperty(ref _ahCoilSizeOption, value) && _ahCoilSizeOption is not null)
                {
                    if (_ahCoilSizeOption != AirHandler.FsValues.GetCategoryValue(GetAHCatCode(CatCodes.CoilSize)))
                    {
                        AirHandler.FsValues.SetCategoryValue(GetAHCatCode(CatCodes.CoilSize), _ahCoilSizeOption);
                        RunFanPerf = true;
                        RunPerfCalc = true;
                    }
                }
            }
        }
        #region Condenser Options
        /// <summary>
        /// Protected backing fields for the condenser's voltage, compressor and staging choices.
        /// They are refreshed in that order after a condenser is accepted.
        /// </summary>
        protected FeatureOption _condVoltageOption;
        protected ObservableCollection<FeatureOption> _condCompressorOptions;
        protected FeatureOption _condCompressorOption;
        protected ObservableCollection<FeatureOption> _condStagingOptions;
        protected FeatureOption _condStagingOption;
        #endregion

        #region Products

        #region Air Handler Options

        /// <summary>
        /// Protected backing fields for the air handler option properties above, so derived view
        /// models can read them without raising notifications.
        /// </summary>
        protected FeatureOption _ahEngRecOption;
        protected bool _ahEngRecHasExFan;
        protected bool _ahEngRecHasRaFan;
        protected ObservableCollection<FeatureStringCategory> _fsHeatCategories;
        protected ObservableCollection<FeatureOption> _ahVoltageOptions;
        protected FeatureOption _ahVoltageOption;
        protected ObservableCollection<FeatureOption> _ahCoilSizeOptions;
        protected FeatureOption _ahCoilSizeOption;

        #endregion

        #endregion

        #region Unit Properties

        /// <summary>
        /// Unit-level values for heating, leaving air temperature, fan type, airflow and static
        /// pressure; the CFM and pressure fields are protected so derived view models can read
        /// them.
        /// </summary>
        private bool _unitHasHeat;
        private double _desiredLeavingAirTemp;
        private FanType _selFanType;
        protected double _actCFM;
        protected double _stdCFM;
        protected double _totalStaticPressure;

        #endregion

        #endregion

        #region Commands

        /// <summary>
        /// Commands the view binds to. As IRelayCommand instances they can re-query CanExecute, the
        /// same way RunFanPerf refreshes SaveCmd.
        /// </summary>
        public IRelayCommand CalcLineSizingCmd { get; set; }
        public IRelayCommand CalculateCmd { get; set; }
        public IRelayCommand CopyBareFSCmd { get; set; }
        public IRelayCommand DefaultLineSizingCmd { get; set; }
        public IRelayCommand DefaultsCmd { get; set; }
        public IRelayCommand EditAirHandlerCmd { get; set; }
        public IRelayCommand EditCondenserCmd { get; set; }
        public IRelayCommand EnergyRecCmd { get; set; }
        public IRelayCommand FanChartPreviewCmd { get; set; }
        public IRelayCommand HeatPumpCmd { get; set; }
        public IRelayCommand ModGasReheatCmd { get; set; }
        public IRelayCommand PreviewCmd { get; set; }
        public IRelayCommand UndoCmd { get; set; }
        public IRelayCommand SetEnergyRecCmd { get; set; }
        public IRelayCommand FeatureStringNavigateCmd { get; set; }

        #endregion
    }
}
