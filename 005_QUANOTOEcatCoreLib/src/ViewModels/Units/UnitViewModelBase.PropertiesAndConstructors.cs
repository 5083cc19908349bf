/*
 * Holds the editable state of a unit screen and routes edits into the unit model. The
 * operating-condition properties write straight into the air stream points of Unit.OCCooling and
 * Unit.OCHeating, raise change notifications and send a RunFanPerfomanceMessage over Messenger.
 * Feature string editing runs as a chain: setting FSCategories picks a default FSCategory,
 * FSCategory updates the viewer segments, FsOption and DisplayedOptions, and FsOption writes the
 * chosen option back into FsValues. The titled constructor subscribes two handlers, which Dispose
 * removes before it releases the unit. CalculateConditions wraps the base calculation and then the
 * airflow calculation, reporting failures through a message and telemetry.
 */
#region Using Statements
using QUANOTO.Domain.Extension;
using QUANOTO.Domain.Types;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Commands;
using QUANOTO.Ecat.CoreLib.Helpers;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Messages.Types;
using QUANOTO.Ecat.CoreLib.Models;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Ecat.CoreLib.Models.Performance;
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Models;
using QUANOTO.Platform.Calculation.Psychrometric;
using QUANOTO.Platform.Domain.Events;
using QUANOTO.Extensions;
using QUANOTO.FeatureStrings;
using QUANOTO.UnitControls;
using QUANOTO.Ecat.Domain.Objects;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Policy;
using System.Timers;
using System.Windows;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Serilog;
using static QUANOTO.Ecat.CoreLib.Models.Components.ComponentModel;
#endregion

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units;

public abstract partial class UnitViewModelBase : PerformanceViewModelBase, INavigableViewModel, IDataErrorInfo
{
    #region Protected Fields
    protected bool _canShowControlSpa = true;

    //Flags
    private bool _viewingModelCategories = true;
    private bool _isStandardAirInput = true;
    private bool _isAirFlowCold = true;

    #region Components
    /// <summary>
    /// Maps a component Id to its view model, cast to ComponentViewModelBase in the outside-air
    /// setters; every item in ComponentList needs an entry here, or the lookup throws
    /// KeyNotFoundException.
    /// </summary>
    protected Dictionary<int, object> _compDict = [];
    protected ObservableCollection<ComponentModel> _componentList = new ObservableCollection<ComponentModel>();
    #endregion

    //Misc
    protected SnackbarUpdate _snackbarUpdate = new SnackbarUpdate();

    /// <summary>
    /// Filled by both constructors from EcatRepo.GetWarrantyCode, using the unit's feature string
    /// type and its Gen value.
    /// </summary>
    protected string _warrantyCode = "";

    // Validation
    protected ObservableDictionary<string, string> _ocErrors = [];
    protected bool _isOCDataValid = true;

    // Event handlers
    private EventHandler<FeatureStringUpdateEventArgs> _fsChangedHandler;
    /// <summary>
    /// Both handlers are kept in fields so Dispose can remove the same delegate instances; a new
    /// lambda written at unsubscribe time would not match and would leave the subscription in
    /// place.
    /// </summary>
    private EventHandler<DictionaryEventArgs> _perfFsChangedHandler;
    #endregion

    #region Public Properties
    /// <summary>
    /// Shown rounded to one decimal, so a stored 35.04 reads as 35.0.
    /// </summary>
    public double OutsideAirHeatingDryBulb
    {
        get => System.Math.Round(Unit.OCHeating.OutsideAirStreamPoint.DryBulb, 1);
        set
        {
            // The check compares against the unrounded stored value, so writing back a displayed
            // 35.0 over a stored 35.04 counts as a change and overwrites the model.
            if (Unit.OCHeating != null && Unit.OCHeating.OutsideAirStreamPoint.DryBulb != value)
            {
                Unit.OCHeating.OutsideAirStreamPoint.DryBulb = value;
                OnPropertyChanged();
                Messenger.Send(new RunFanPerfomanceMessage(true));
                // Wet bulb is announced again so bindings re-read it after the dry bulb changes.
                OnPropertyChanged(nameof(OutsideAirHeatingWetBulb));
                // Each component is refreshed from the unit's operating conditions, and then its
                // view model in _compDict re-reads its properties.
                ComponentList.ForEach(x =>
                {
                    x.Refresh(Unit.OperatingConditions);
                    ((ComponentViewModelBase)_compDict[x.Id]).UpdateViewModelProps();
                });
            }
        }
    }

    /// <summary>
    /// Unlike the dry bulb setter, this setter does not re-announce the dry bulb.
    /// </summary>
    public double OutsideAirHeatingWetBulb
    {
        get => System.Math.Round(Unit.OCHeating.OutsideAirStreamPoint.WetBulb, 1);
        set
        {
            if (Unit.OCHeating != null && Unit.OCHeating.OutsideAirStreamPoint.WetBulb != value)
            {
                Unit.OCHeating.OutsideAirStreamPoint.WetBulb = value;
                OnPropertyChanged();

                Messenger.Send(new RunFanPerfomanceMessage(true));

                ComponentList.ForEach(x =>
                {
                    x.Refresh(Unit.OperatingConditions);
                    ((ComponentViewModelBase)_compDict[x.Id]).UpdateViewModelProps();
                });
            }
        }
    }

    /// <summary>
    /// Yields NaN when there is no cooling condition. Math.Round with no digits rounds to the
    /// nearest whole number, and midpoints go to even, so 1200.5 shows as 1200.
    /// </summary>
    public double DesignAirCoolingSCFM
    {
        get => Unit.OCCooling == null ? double.NaN : System.Math.Round(Unit.OCCooling.DesignAirStreamPoint.StandardVolumetricFlowRate);
        set
        {
            if (Unit.OCCooling != null && Unit.OCCooling.DesignAirStreamPoint.StandardVolumetricFlowRate != value)
            {
                Unit.OCCooling.DesignAirStreamPoint.StandardVolumetricFlowRate = value;
                // Mixed-air cooling flow follows the design flow, so both start from the same
                // value after this edit.
                MixedAirCoolingSCFM = value;

                OnPropertyChanged();
                Messenger.Send(new RunFanPerfomanceMessage(true));
                // Heating design flow is copied onto the model directly rather than through
                // DesignAirHeatingSCFM, so no second fan message is sent; its change must
                // therefore be raised by hand on the next line.
                Unit.OCHeating.DesignAirStreamPoint.StandardVolumetricFlowRate = value;
                OnPropertyChanged(nameof(DesignAirHeatingSCFM));
            }
        }
    }

    /// <summary>
    /// Works like the SCFM property but leaves mixed-air flow untouched; actual flow is likewise
    /// mirrored into the heating design point.
    /// </summary>
    public double DesignAirCoolingACFM
    {
        get => Unit.OCCooling == null ? double.NaN : System.Math.Round(Unit.OCCooling.DesignAirStreamPoint.ActualVolumetricFlowRate);
        set
        {
            if (Unit.OCCooling != null && Unit.OCCooling.DesignAirStreamPoint.ActualVolumetricFlowRate != value)
            {
                Unit.OCCooling.DesignAirStreamPoint.ActualVolumetricFlowRate = value;

                OnPropertyChanged();
                Messenger.Send(new RunFanPerfomanceMessage(true));
                Unit.OCHeating.DesignAirStreamPoint.ActualVolumetricFlowRate = value;
                OnPropertyChanged(nameof(DesignAirHeatingACFM));
            }
        }
    }

    /// <summary>
    /// Rounded to one decimal; a change re-announces the wet bulb, as the outside-air pair does.
    /// </summary>
    public double DesignAirCoolingDryBulb
    {
        get => System.Math.Round(Unit.OCCooling.DesignAirStreamPoint.DryBulb, 1);
        set
        {
            if (Unit.OCCooling != null && Unit.OCCooling.DesignAirStreamPoint.DryBulb != value)
            {
                Unit.OCCooling.DesignAirStreamPoint.DryBulb = value;
                OnPropertyChanged();
                Messenger.Send(new RunFanPerfomanceMessage(true));
                OnPropertyChanged(nameof(DesignAirCoolingWetBulb));

            }
        }
    }

    public double DesignAirCoolingWetBulb
    {
        get => System.Math.Round(Unit.OCCooling.DesignAirStreamPoint.WetBulb, 1);
        set
        {
            if (Unit.OCCooling != null && Unit.OCCooling.DesignAirStreamPoint.WetBulb != value)
            {
                Unit.OCCooling.DesignAirStreamPoint.WetBulb = value;
                OnPropertyChanged();
                Messenger.Send(new RunFanPerfomanceMessage(true));
            }
        }
    }

    /// <summary>
    /// Heating values round to two decimals, unlike the whole-number cooling flow, so 1200.456
    /// shows as 1200.46. Setting heating flow here does not flow back into cooling.
    /// </summary>
    public double DesignAirHeatingSCFM
    {
        get => System.Math.Round(Unit.OCHeating.DesignAirStreamPoint.StandardVolumetricFlowRate, 2);
        set
        {
            if (Unit.OCHeating != null && Unit.OCHeating.DesignAirStreamPoint.StandardVolumetricFlowRate != value)
            {
                Unit.OCHeating.DesignAirStreamPoint.StandardVolumetricFlowRate = value;
                OnPropertyChanged();
                Messenger.Send(new RunFanPerfomanceMessage(true));
            }
        }
    }

    public double DesignAirHeatingACFM
    {
        get => System.Math.Round(Unit.OCHeating.DesignAirStreamPoint.ActualVolumetricFlowRate, 2);
        set
        {
            if (Unit.OCHeating != null && Unit.OCHeating.DesignAirStreamPoint.ActualVolumetricFlowRate != value)
            {
                Unit.OCHeating.DesignAirStreamPoint.ActualVolumetricFlowRate = value;
                OnPropertyChanged();
                Messenger.Send(new RunFanPerfomanceMessage(true));
            }
        }
    }

    /// <summary>
    /// Changing the heating dry bulb re-announces the heating wet bulb.
    /// </summary>
    public double DesignAirHeatingDryBulb
    {
        get => System.Math.Round(Unit.OCHeating.DesignAirStreamPoint.DryBulb, 2);
        set
        {
            if (Unit.OCHeating != null && Unit.OCHeating.DesignAirStreamPoint.DryBulb != value)
            {
                Unit.OCHeating.DesignAirStreamPoint.DryBulb = value;
                OnPropertyChanged();
                Messenger.Send(new RunFanPerfomanceMessage(true));
                OnPropertyChanged(nameof(DesignAirHeatingWetBulb));
            }
        }
    }

    public double DesignAirHeatingWetBulb
    {
        get => System.Math.Round(Unit.OCHeating.DesignAirStreamPoint.WetBulb, 2);
        set
        {
            if (Unit.OCHeating != null && Unit.OCHeating.DesignAirStreamPoint.WetBulb != value)
            {
                Unit.OCHeating.DesignAirStreamPoint.WetBulb = value;
                OnPropertyChanged();
                Messenger.Send(new RunFanPerfomanceMessage(true));
            }
        }
    }

    public ObservableCollection<ComponentModel> ComponentList
    {
        get => _componentList;
        set => SetProperty(ref _componentList, value);
    }
    public ComponentViewModelBase SelectedComponent
    {
        get => _selectedComponent;
        set
        {

            SetProperty(ref _selectedComponent, value);
        }
    }

    /// <summary>
    /// Null when FsValues is null.
    /// </summary>
    public FeatureString FeatureString => FsValues?.FsString;
    /// <summary>
    /// Only a real change of the collection picks a default category.
    /// </summary>
    public ObservableCollection<FeatureStringCategory> FSCategories
    {
        get => _fsCategories;
        set
        {
            if (SetProperty(ref _fsCategories, value))
            {
                // Use the first category as the default, but use heater as the starting point if it's a heat pump
                string firstCategory = "SIZE";

                // For a unit-type feature string whose Gen starts with 'R', GEN becomes the
                // default instead of SIZE. First throws InvalidOperationException when no category
                // has that code.
                if (Unit.FeatureString.FsType == QUANOTO.FeatureStrings.FeatureStringType.Unit && Unit.FeatureString.Gen.StartsWith('R'))
                    firstCategory = "GEN";

                // An already chosen category is kept; the default is applied only while FSCategory
                // is still null.
                FSCategory ??= FSCategories.First(c => c.Code == firstCategory);
            }
        }
    }
    public FeatureStringCategory FSCategory
    {
        get => _fsCategory;
        set
        {
            if (value == null)
            {
                // Don't check for null because if we observe the feature string category collection 
                // then we may actually want to remove a category from the viewable category list.
                // We will let fs viewers worry about showing the appropriate limited feature list

                return;
            }
            else
            {
                // A category missing from the shown list flips which group of categories is being
                // viewed, toggling between the two IsViewing flags.
                if (!FSCategories.Contains(value))
                {
                    if (IsViewingModelCategories)
                        IsViewingFeatureCategories = true;
                    else
                        IsViewingModelCategories = true;
                }

                // At this point FSCategory still returns the old category, because SetProperty has
                // not run yet. The string therefore holds the new and old codes, for example
                // "GEN;SIZE". Segments are then matched by substring against it.
                string viewedCategories = value.Code + ";";

                if (FSCategory != null)
                    viewedCategories += FSCategory.Code;
                
                // Only segments of the old and new categories are reset; all other segments keep
                // their state.
                FeatureStringViewerSegments
                    .Where(s => viewedCategories.Contains(s.Category))
                    .ForEach(seg =>
                    {
                        // Invalid segments become Viewed and all others revert to Neutral. Only
                        // the segment of the new category is marked selected.
                        seg.State = seg.State == FeatureStringViewerSegmentState.Invalid ?
                            FeatureStringViewerSegmentState.Viewed : FeatureStringViewerSegmentState.Neutral;
                        seg.IsSelected = seg.Category == value.Code;
                    });

                // FsOption is reloaded only when the category really changes. Because it is loaded
                // from FsValues itself, the FsOption setter sees no difference and does not mark
                // the unit modified.
                if (SetProperty(ref _fsCategory, value))
                {
                    // Re-grab the fs option
                    FsOption = FsValues.GetCategoryValue(FSCategory.Code);
                }

                // Recomputed on every non-null assignment, even when the category is unchanged.
                DisplayedOptions = GetDisplayedOptions();
            }
        }
    }
    public FeatureOption FsOption
    {
        get => _fsOption;
        set
        {
            if (SetProperty(ref _fsOption, value) && FsOption != null)
            {
                // Only modify fs if the new option is different than the current fs value
                // This is to prevent a default call switching to an "empty" section
                // Special case for controls because this is how we assign control type
                // If we were to exclude controls in this check then we would not have the ability
                // to set the controls to an empty value
                if (FsOption != FsValues.GetCategoryValue(FSCategory.Code))
                {
                    // Only a user choice that differs from the stored value marks the unit
                    // modified.
                    IsModified = true;

                    // The old option is saved before SetCategoryValue replaces it.
                    _prevVal = FsValues.GetCategoryValue(FSCategory.Code);
                    FsValues.SetCategoryValue(FSCategory.Code, FsOption, true, true);
                }
            }
        }
    }
    public ObservableCollection<FeatureOption> DisplayedOptions
    {
        get => _displayedOptions;
        set => SetProperty(ref _displayedOptions, value);
    }
    /// <summary>
    /// Both pass-throughs read Unit, so they throw while Unit is null.
    /// </summary>
    public FeatureStringInfo FSInfo => FsValues.FsInfo;
    public FeatureStringValues FsValues => Unit.FsValues;
    /// <summary>
    /// Built by GenerateFeatureStringViewerSegments in the titled constructor only; after the
    /// repricing constructor it stays null.
    /// </summary>
    public List<FeatureStringViewerSegment> FeatureStringViewerSegments { get; private set; }
    public int SelectedTabIndex
    {
        get => _selectedTabIndex;
        set => SetProperty(ref _selectedTabIndex, value);
    }

    public INavigationService NavigationService { get; set; }
    public IRelayCommand EditSpasCmd { get; set; }
    public IRelayCommand EditTagsCmd { get; set; }
    public ICommand FeatureStringNavigateCmd { get; set; }
    public IRelayCommand CopyFSCmd { get; set; }
    // Performance Calculations
    private bool _runPerfCalc = true;
    /// <summary>
    /// Turning off is always stored, but turning on is stored only on tabs 0 to 2. On tab 3,
    /// setting true leaves the field false, yet RunPerformanceMessage(true) is still sent.
    /// </summary>
    public bool RunPerfCalc
    {
        get => _runPerfCalc;
        set
        {
            if (!value || SelectedTabIndex < 3)
                SetProperty(ref _runPerfCalc, value);

            Messenger.Send(new RunPerformanceMessage(value));
        }
    }

    /// <summary>
    /// Backing collections for the performance results; cooling rows use CoolingModel, while the
    /// other three use PerformanceData.
    /// </summary>
    protected ObservableCollection<PerformanceData> _perfUnitData = new ObservableCollection<PerformanceData>();
    protected ObservableCollection<CoolingModel> _perfCoolingData = new ObservableCollection<CoolingModel>();
    protected ObservableCollection<PerformanceData> _perfHeatingData = new ObservableCollection<PerformanceData>();
    protected ObservableCollection<PerformanceData> _perfRatingData = new ObservableCollection<PerformanceData>();

    public ObservableCollection<PerformanceData> PerfUnitData
    {
        get => _perfUnitData;
        set => SetProperty(ref _perfUnitData, value);
    }

    public ObservableCollection<CoolingModel> PerfCoolingData
    {
        get => _perfCoolingData;
        set => SetProperty(ref _perfCoolingData, value);
    }

    public ObservableCollection<PerformanceData> PerfHeatingData
    {
        get => _perfHeatingData;
        set => SetProperty(ref _perfHeatingData, value);
    }

    public ObservableCollection<PerformanceData> PerfRatingData
    {
        get => _perfRatingData;
        set => SetProperty(ref _perfRatingData, value);
    }


    public bool UnitHasHeat
    {
        get => _unitHasHeat;
        set => SetProperty(ref _unitHasHeat, value);
    }
    #endregion

    #region Constructor
    /// <summary>
    /// Creates the commands; Save is gated by CanSave and feature string navigation by
    /// CanExecuteCommands. The service provider is captured for the telemetry calls in the
    /// calculation methods.
    /// </summary>
    public UnitViewModelBase()
    {


        CancelCmd = new RelayCommand(Cancel);
        SaveCmd = new RelayCommand(SaveAndNavigateBack, CanSave);
        FeatureStringNavigateCmd = new ObservableRelayCommand(OnFeatureStringViewerClicked, CanExecuteCommands);
        EditSpasCmd = new RelayCommand(ShowSpaDialog);
        EditTagsCmd = new RelayCommand(ShowEditTagsDialog);
        CopyFSCmd = new RelayCommand(CopyFSToClipboard);

        // Get the service provider for use later
        _serviceProvider = AppService.GetInstance().ServiceProvider;
    }

    /// <summary>
    /// Chains to the parameterless constructor for commands and the service provider. Although unit
    /// defaults to null, the code reads Unit.FsValues right away, so a unit must be given. Unit is
    /// assigned before the subscription, and the handler is stored for Dispose.
    /// </summary>
    public UnitViewModelBase(string pageTitle, UnitBase unit = null) : this()
    {
        PageTitle = pageTitle;
        Unit = unit;

        // Wire events
        _fsChangedHandler = (s, e) => UpdateModelWithFeatureStringChanges(s, e);
        Unit.FsValues.OnFsChanged += _fsChangedHandler;

        /***** Set up Feature Strings  *****/
        // Segments viewer 
        GenerateFeatureStringViewerSegments();

        // Entered Feature String
        _warrantyCode = EcatRepo.GetWarrantyCode(Unit.FsType.ToString(), Unit.FeatureString.Gen);

        // Enforce gen on the full fs
        FsValues.SetCategoryValue("GEN", FsValues.FsString.FeatureByName("GEN", false), true, true);

        // Must run before the next lines, which subscribe to an event on UnitManager.
        InitializeUnitManager();

        _perfFsChangedHandler = (s, e) => UpdateFeatureStringFromPerformance(e);
        UnitManager.OnFeatureStringChangedEventHandler += _perfFsChangedHandler;
    }

    /// <summary>
    /// Does not chain to this(), so commands and _serviceProvider stay unset, no handlers are
    /// subscribed and the viewer segments are not generated. Only the warranty code and the GEN
    /// enforcement run.
    /// </summary>
    public UnitViewModelBase(UnitBase unit, bool isRepricing)
    {
        _isRepricing = isRepricing;

        Unit = unit;

        /***** Set up Feature Strings  *****/
        // Entered Feature String
        _warrantyCode = EcatRepo.GetWarrantyCode(Unit.FsType.ToString(), Unit.FeatureString.Gen);

        FsValues.SetCategoryValue("GEN", FsValues.FsString.FeatureByName("GEN", false), true, true);
    }
    #endregion

    /// <summary>
    /// Stops message delivery and unregisters this recipient first, so no message reaches the
    /// object while it is torn down.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            IsActive = false;

            Messenger.UnregisterAll(this);

            // Handlers are removed while Unit and UnitManager are still reachable; _unit is
            // cleared only afterwards.
            UnitManager.OnFeatureStringChangedEventHandler -= _perfFsChangedHandler;
            Unit.FsValues.OnFsChanged -= _fsChangedHandler;

            // References to collections, services and commands are dropped so that bindings still
            // holding this view model keep nothing else alive.
            _displayedOptions = null;
            _fsCategories = null;
            _componentList = null;
            _perfUnitData = null;
            _perfRatingData = null;
            _perfHeatingData = null;
            _perfCoolingData = null;
            FeatureStringViewerSegments = null;
            _prevFsValues = null;
            _ocErrors = null;
            _compDict = null;
            _unit = null;
            NavigationService = null;
            _selectedComponent = null;
            _snackbarUpdate = null;
            _originalFS = null;
            _unitRepo = null;
            _orderDetail = null;
            _viewState = null;

            CancelCmd = null;
            SaveCmd = null;
            FeatureStringNavigateCmd = null;
            EditSpasCmd = null;
            EditTagsCmd = null;
            CopyFSCmd = null;
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Runs the base calculation and then derives airflow from its rows. If the base throws, the
    /// empty list created above is returned. The error path shows a message carrying the current
    /// operating conditions and the full feature string, then sends telemetry.
    /// </summary>
    public override List<PerformanceData> CalculateConditions(Type typeModel = null)
    {
        var pvm = new List<PerformanceData>();
        var result = new Result();

        try
        {
            pvm = base.CalculateConditions(typeModel);

            CalculateSCFMACFM(pvm);
        }
        catch (Exception e)
        {
            Log.Error(e, "UnitViewModelBase.CalculateConditions");

            result.IsError = true;
            result.Error = e;
            result.Message = e.Message;
            result.Data = Unit.OperatingConditions;
            result.FeatureStrings.Add(Unit.FeatureString.FullFeatureString);
            result.Title = $"Ecat 6 Calculate Conditions Error";

            ShowErrorMessage(result, true);

            TelemetryService.SendErrorTelemetryAsync(e, User.AuthedInfo.Email, $"UnitViewModelBase.CalculateConditions", AppSettings, _serviceProvider);
        }

        return pvm;
    }

    /// <summary>
    /// IsBusy stays true for the whole calculation and is reset in finally, even after an error.
    /// </summary>
    private void CalculateSCFMACFM(List<PerformanceData> pvm = null)
    {
        IsBusy = true;

        var result = new Result();

        try
        {
            var airStreamPoint = new AirStreamPoint();

            // A null or empty list skips this step, so the mixed-air bulbs keep their previous
            // values.
            if (pvm?.Count > 0)
            {
                // Values are taken from the first row with each name; rows with other names are
                // ignored.
                MixedAirCoolingDryBulb = pvm.Where(x => x.Name == "MixedAirCoolingDryBulb").Select(m => m.Value).FirstOrDefault().ToDouble();
                MixedAirCoolingWetBulb = pvm.Where(x => x.Name == "MixedAirCoolingWetBulb").Select(m => m.Value).FirstOrDefault().ToDouble();
            }

            // The same airStreamPoint goes to the cooling calculation first and then to the
            // heating calculation.
            CalCulateCFMCooling(airStreamPoint);
            CalculateCFMHeating(airStreamPoint);
        }
        catch (Exception ex)
        {
            // Errors are handled here rather than passed up, so CalculateConditions still returns
            // the base results after an airflow failure.
            Log.Error(ex, "UnitViewModelBase.CaculateSCFMACFM");

            result.IsError = true;
            result.Error = ex;
            result.Message = ex.Message;
            result.Data = Unit.OperatingConditions;
            result.FeatureStrings.Add(Unit.FeatureString.FullFeatureString);
            result.Title = $"Ecat 6 Calculate Airflow Error";

            ShowErrorMessage(result, true);

            TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, $"UnitViewModelBase.CaculateSCFMACFM", AppSettings, _serviceProvider);
        }
        finally
        {
            IsBusy = false;
        }
    }
}
