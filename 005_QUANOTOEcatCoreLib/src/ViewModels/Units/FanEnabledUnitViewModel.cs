/*
 * Base for unit editors where the user picks fans, motors, VFD counts, voltage and fan options,
 * keeping each pick in step with the unit's feature string and the performance engine results.
 * RefreshFanSelectionSystem reruns the engine, sorts the fan lists into FansInfo, and
 * SetFanSelectionOptions with ApplyFanSelection rebuild the dependent lists in a fixed order:
 * efficiency, casing, RPM, VFD quantity, motors. Each selection setter runs its handler through
 * RunWithoutUIReaction, so setters touched inside a handler only store their value and the handler
 * drives the follow-up steps itself. Derived classes supply feature category codes and must
 * override ApplySelectionsToFeatureString and SetFanOptionVisibility.
 */
#region Using Statements
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Domain.Extension;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Helpers;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Messages.Types;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Ecat.CoreLib.Models.FanModels;
using QUANOTO.Ecat.CoreLib.Models.Performance;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Types;
using QUANOTO.FeatureStrings;
using QUANOTO.Models.UnitData;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Events;
using QUANOTO.Platform.Domain.Interface;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Models.FanMotor;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using MaterialDesignExtensions.Model;
using MaterialDesignThemes.Wpf;
using Serilog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using QUANOTO.DataAccess.Repository.Interfaces;
#endregion
namespace QUANOTO.Ecat.CoreLib.ViewModels.Units;

#pragma warning disable CS8625, CS8618, CS8602, CS8603

/// <summary>
/// Abstract: each concrete unit type supplies the seven feature-category getters declared below
/// plus the overrides that write selections back to the feature string. SplitOwner is set when the
/// unit is edited inside a split system, which changes how saving and navigating away behave.
/// </summary>
public abstract class FanEnabledUnitViewModel : UnitViewModelBase, INavigableViewModel, ISplitUnit
{
    #region Members
    //Alter Save Button
    private string _cancelIcon;
    private string _cancelToolTip;

    private string _saveIcon;
    private string _saveLabel;
    private string _saveToolTip;
    protected bool _showCancel = false;

    //Fan Data
    protected int _fansPerVfd = 2;
    protected bool _isFanSelTabSelected = false;
    private readonly IServiceProvider? _serviceProvider;
    protected bool _runFanPerf = false;
    protected bool _unitHasFan;
    private FanOptionVisibility _fanOptionVisibility;
    protected bool _unitHasSuctionTemp;
    protected double _actCFM;
    protected double _stdCFM;
    protected double _totalStaticPressure;

    protected ObservableCollection<FanMotorModel> _fanMotors;
    protected decimal _selectedMotorPrice = 0; //how much the motor option costs
    protected decimal _displayedMotorPrice = 0; //how much the motor change will add to the price of the unit. Different when adding new motors, since the full price of that motor is added
    protected string _fanModelNbr;
    protected string _fanQty;
    protected ObservableCollection<INavigationItem> _unitFanTypes;
    protected string _selCasing;
    protected ObservableCollection<string> _casingItems;
    protected ObservableCollection<string> _efficiencyItems;
    protected ObservableCollection<FanModel> _fans;
    protected ObservableCollection<FanSelectionModel> _fanSelections;
    /// <summary>
    /// While true, RunWithoutUIReaction returns without running its action, so selection setters
    /// store values without cascading; InitFanSelectionUI holds it true for its whole setup.
    /// </summary>
    protected bool _blockUIReaction = false;
    /// <summary>
    /// One backdraft flag per fan type; IsBackdraft reads and writes the one matching
    /// SelectedFanType, so switching the type changes what IsBackdraft reports.
    /// </summary>
    protected bool _isExhaustBackdraft;
    protected bool _isReturnBackdraft;
    protected bool _isSupplyBackdraft;
    protected bool _hasPiezoRing;
    protected List<double?> _minBandSizeItems;
    protected double? _selectedMinBandSize;
    protected string _newInfo;
    protected string _oldInfo;
    protected string _fanTypesLabel;
    /// <summary>
    /// Starts on Supply, the only fan type for which SetFanTypeNavigationItems always adds an item.
    /// </summary>
    protected FanType _selfantype = FanType.Supply;
    protected FanSelectionModel _selectedFan;
    protected FanMotorModel _selectedfanMotor;
    protected string _selectedEfficiency;
    protected FanModel _selectedFanModel;
    protected string _selectedVfd;
    protected string _selectedFfdType;
    protected bool _isVfdBypass = false;
    protected bool _isShaftGrounding = false;
    protected ObservableCollection<double?> _rpmItems;
    protected double? _selectedRPM;
    protected ObservableCollection<string> _vfdItems;
    protected ObservableCollection<KeyValuePair<string, string>> _vfdTypeItems;
    protected ObservableCollection<string> _voltageItems;
    protected string _selectedVoltage;
    /// <summary>
    /// Horsepower ceiling for all motors sharing one VFD, loaded by SetMaxVfdHP; it stays 0 when no
    /// condition matches, and then no fans-per-VFD grouping with a nonzero motor HP passes the
    /// check in SetVfdQtyItems.
    /// </summary>
    protected decimal _maxVfdHP;
    #endregion

    #region Constructors
    protected FanEnabledUnitViewModel() { }
    /// <summary>
    /// Both unit-taking constructors hand the unit to UnitViewModelBase, which provides the _unit
    /// field the fan methods read.
    /// </summary>
    protected FanEnabledUnitViewModel(string pageTitle, QUANOTO.Unit.Services.Models.UnitBase unit = null) : base(pageTitle, unit) { }
    protected FanEnabledUnitViewModel(QUANOTO.Unit.Services.Models.UnitBase unit, bool isRepricing) : base(unit, isRepricing) { }
    #endregion

    #region Public Properties
    /// <summary>
    /// Cleared in OnNavigatingFrom; nothing in this class sets it true.
    /// </summary>
    public bool CanFilterCategories { get; set; }
    public string CancelIcon
    {
        get { return _cancelIcon; }
        set
        {
            SetProperty(ref _cancelIcon, value);
        }
    }

    public string CancelToolTip
    {
        get { return _cancelToolTip; }
        set
        {
            SetProperty(ref _cancelToolTip, value);
        }
    }

    //Alter save button for units with cancel
    public string SaveIcon
    {
        get { return _saveIcon; }
        set
        {
            SetProperty(ref _saveIcon, value);
        }
    }

    public string SaveLabel
    {
        get { return _saveLabel; }
        set
        {
            SetProperty(ref _saveLabel, value);
        }
    }

    public string SaveToolTip
    {
        get { return _saveToolTip; }
        set
        {
            SetProperty(ref _saveToolTip, value);
        }
    }

    /// <summary>
    /// Non-null when this unit is edited from a split system; SaveAndNavigateBack then only hands
    /// IsModified to it and navigates back without saving, and OnNavigatingFrom skips the base
    /// navigation. Dispose clears it.
    /// </summary>
    public SplitUnitViewModel SplitOwner { get; set; }

    public bool ShowCancel
    {
        get
        {
            return _showCancel;
        }

        set
        {
            SetProperty(ref _showCancel, value);
        }
    }

    //Fan Data
    public bool CanShowFan => UnitHasFan && !IsSplitUnit;

    public bool IsFanSelTabSelected
    {
        get { return _isFanSelTabSelected; }
        set { SetProperty(ref _isFanSelTabSelected, value); }
    }

    //Should we run the calculations to show the the fan selection UI
    public bool RunFanPerf
    {
        get { return _runFanPerf; }
        set
        {
            // Only turn on when the unit has a fan and the custom options tab is not selected
            if (!value || (SelectedTabIndex != 2 && UnitHasFan))
            {
                SetProperty(ref _runFanPerf, value);
            }
        }
    }

    public bool UnitHasFan
    {
        get { return _unitHasFan; }
        set
        {
            // Clearing the fan also forces RunFanPerf off. When the feature string Gen equals
            // "SB", the new value is sent as an SBCondenserPropertyInfo UI message; while
            // IsInitializing it is queued through AddUIInitializationMsg instead of being sent at
            // once.
            if (SetProperty(ref _unitHasFan, value))
            {
                if (!_unitHasFan)
                    RunFanPerf = false;
                OnPropertyChanged(nameof(CanShowFan));
                if (_unit.FeatureString.Gen.Equals("SB"))
                {
                    var message = new UpdateUIMessage(new SBCondenserPropertyInfo(UnitHasFan));
                    if (IsInitializing)
                        AddUIInitializationMsg(message);
                    else
                        WeakReferenceMessenger.Default.Send(message);
                }
            }
        }
    }

    public FanOptionVisibility FanOptionVisibility
    {
        get => _fanOptionVisibility;
        set => SetProperty(ref _fanOptionVisibility, value);
    }

    public bool UnitHasSuctionTemp
    {
        get { return _unitHasSuctionTemp; }
        set { SetProperty(ref _unitHasSuctionTemp, value); }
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

    protected List<FeatureCodeMatrix> FeatureMatrixItems { get; set; }
    protected Dictionary<FanType, List<FanModel>> FansInfo { get; set; }

    public ObservableCollection<FanMotorModel> FanMotors
    {
        get => _fanMotors;
        set => SetProperty(ref _fanMotors, value);
    }

    public decimal SelectedMotorPrice
    {
        get { return _selectedMotorPrice; }
        set
        {
            // Setting the motor price also overwrites DisplayedMotorPrice with the same value, so
            // code that needs a different displayed amount must set DisplayedMotorPrice after
            // this.
            SetProperty(ref _selectedMotorPrice, value);
            DisplayedMotorPrice = value;
        }
    }

    public decimal DisplayedMotorPrice
    {
        get => _displayedMotorPrice;
        set => SetProperty(ref _displayedMotorPrice, value);
    }

    public string FanModelNbr
    {
        get { return _fanModelNbr; }
        set { SetProperty(ref _fanModelNbr, value); }
    }

    public string FanQty
    {
        get { return _fanQty; }
        set { SetProperty(ref _fanQty, value); }
    }

    public ObservableCollection<INavigationItem> UnitFanTypes
    {
        get { return _unitFanTypes; }
        set { SetProperty(ref _unitFanTypes, value); }
    }

    public string SelectedCasing
    {
        get => _selCasing;
        set
        {
            // A null casing, as when CasingItems is empty, is stored but runs no handler.
            if (SetProperty(ref _selCasing, value))
            {
                if (value != null)
                {
                    RunWithoutUIReaction(() =>
                    {
                        OnSelectedCasingChanged();
                    });
                }
            }
        }
    }

    /// <summary>
    /// Casing only affects output data, the feature string and motor price, so unlike an efficiency
    /// change it does not rebuild the motor list.
    /// </summary>
    protected virtual void OnSelectedCasingChanged()
    {
        SetFanOutputDataForSelection();
        ApplySelectionsToFeatureString();
        UpdateMotorPrice();
    }

    public ObservableCollection<string> CasingItems
    {
        get { return _casingItems; }
        set { SetProperty(ref _casingItems, value); }
    }

    public ObservableCollection<string> EfficiencyItems
    {
        get => _efficiencyItems;
        set => SetProperty(ref _efficiencyItems, value);
    }

    public ObservableCollection<FanModel> Fans
    {
        get { return _fans; }
        set { SetProperty(ref _fans, value); }
    }

    public ObservableCollection<FanSelectionModel> FanSelections
    {
        get { return _fanSelections; }
        set { SetProperty(ref _fanSelections, value); }
    }

    public bool BlockUIReaction
    {
        get { return _blockUIReaction; }
        set { SetProperty(ref _blockUIReaction, value); }
    }

    public bool IsBackdraft
    {
        get
        {
            // Any type other than Supply or Exhaust maps to the return flag.
            return SelectedFanType switch
            {
                FanType.Supply => _isSupplyBackdraft,
                FanType.Exhaust => _isExhaustBackdraft,
                _ => _isReturnBackdraft,
            };
        }
        set
        {
            // Only the flag of the current fan type is written; a changed value updates the fan
            // model, writes the feature string and reruns the engine through OnIsBackdraftChanged.
            switch (SelectedFanType)
            {
                case FanType.Supply:
                    {
                        if (SetProperty(ref _isSupplyBackdraft, value))
                        {
                            RunWithoutUIReaction(OnIsBackdraftChanged);
                        }
                        break;
                    }

                case FanType.Exhaust:
                    {
                        if (SetProperty(ref _isExhaustBackdraft, value))
                        {
                            RunWithoutUIReaction(OnIsBackdraftChanged);
                        }
                        break;
                    }

                default:
                    {
                        if (SetProperty(ref _isReturnBackdraft, value))
                        {
                            RunWithoutUIReaction(OnIsBackdraftChanged);
                        }
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// UI values are copied into the selected fan model first so the feature string update sees the
    /// new damper flag; RefreshFanSelectionSystem then reruns the engine, and ApplyPricesToFanList
    /// stamps the flag onto every candidate fan it prices.
    /// </summary>
    protected virtual void OnIsBackdraftChanged()
    {
        UpdateSelectedFanModelDataFromUI();

        ApplySelectionsToFeatureString();
        RefreshFanSelectionSystem();
    }

    public bool HasPiezoRing
    {
        get => _hasPiezoRing;
        set
        {
            if (SetProperty(ref _hasPiezoRing, value))
            {
                RunWithoutUIReaction(OnHasPiezoRingChanged);
            }
        }
    }

    /// <summary>
    /// NewInfoText comes from GetFanLabelInfo, which returns an empty string unless a derived class
    /// overrides it.
    /// </summary>
    protected virtual void OnHasPiezoRingChanged()
    {
        ApplySelectionsToFeatureString();
        NewInfoText = GetFanLabelInfo();
    }

    public List<double?> MinBandSizeItems
    {
        get => _minBandSizeItems;
        set => SetProperty(ref _minBandSizeItems, value);
    }

    public double? SelectedMinBandSize
    {
        get => _selectedMinBandSize;
        set
        {
            if (SetProperty(ref _selectedMinBandSize, value))
            {
                RunWithoutUIReaction(OnSelectedMinBandSizeChange);
            }
        }
    }

    /// <summary>
    /// A null band size is ignored. Otherwise the value is copied into every operating condition
    /// and the engine rerun; e.g. choosing 18 with conditions holding 12 and 18 sets both to 18.
    /// </summary>
    protected virtual void OnSelectedMinBandSizeChange()
    {
        if (SelectedMinBandSize is null)
        {
            return;
        }
        for (var i = 0; i < _unit.OperatingConditions.Count; i++)
        {
            _unit.OperatingConditions[i].MinimumBandSize = SelectedMinBandSize.Value;
        }
        RefreshFanSelectionSystem();
    }

    public string NewInfoText
    {
        get { return _newInfo; }
        set { SetProperty(ref _newInfo, value); }
    }

    public string OldInfoText
    {
        get { return _oldInfo; }
        set { SetProperty(ref _oldInfo, value); }
    }

    public string FanTypesLabel
    {
        get { return _fanTypesLabel; }
        set { SetProperty(ref _fanTypesLabel, value); }
    }

    public FanType SelectedFanType
    {
        get => _selfantype;
        set
        {
            // The handler rebuilds the option lists for the new type; IsBackdraft is raised
            // afterwards because its getter now reads a different per-type flag.
            if (SetProperty(ref _selfantype, value))
            {
                RunWithoutUIReaction(OnSelectedFanTypeChanged);
                OnPropertyChanged(nameof(IsBackdraft));
            }
        }
    }

    protected virtual void OnSelectedFanTypeChanged()
    {
        SetFanSelectionOptions();
    }

    public FanSelectionModel SelectedFan
    {
        get => _selectedFan;
        set
        {
            // Setting null, as GetFanSelectionFromFanList returns for an empty list, stores it
            // without applying a selection.
            if (SetProperty(ref _selectedFan, value))
            {
                if (value != null)
                {
                    RunWithoutUIReaction(OnSelectedFanChanged);
                }
            }
        }
    }

    /// <summary>
    /// ApplyFanSelection must run first: it sets SelectedFanModel and rebuilds its motor lists,
    /// which SetFanOutputDataForSelection and the feature string update read.
    /// </summary>
    protected virtual void OnSelectedFanChanged()
    {
        ApplyFanSelection();
        SetFanOutputDataForSelection();
        ApplySelectionsToFeatureString();
    }

    public FanMotorModel SelectedFanMotor
    {
        get => _selectedfanMotor;
        set
        {
            if (SetProperty(ref _selectedfanMotor, value))
            {
                if (value != null)
                {
                    RunWithoutUIReaction(OnSelectedFanMotorChange);
                }
            }
        }
    }

    /// <summary>
    /// The motor is copied into the fans model by GUID before the VFD list is rebuilt, because
    /// SetVfdQtyItems weighs the new motor's horsepower against the VFD HP ceiling.
    /// </summary>
    protected virtual void OnSelectedFanMotorChange()
    {
        SetFansModelEcatMotor();
        SetVfdQtyItems();
        SetFanOutputDataForSelection();
        ApplySelectionsToFeatureString();
        UpdateMotorPrice();
    }

    public string SelectedEfficiency
    {
        get => _selectedEfficiency;
        set
        {
            if (SetProperty(ref _selectedEfficiency, value))
            {
                RunWithoutUIReaction(OnSelectedEfficiencyChanged);
            }
        }
    }

    /// <summary>
    /// Runs inside RunWithoutUIReaction, so the SelectedRpm and IsShaftGrounding assignments here
    /// only store values and the follow-up lists are rebuilt explicitly below. The exception thrown
    /// when no motor has the chosen efficiency at all is caught and shown by RunWithoutUIReaction.
    /// </summary>
    protected virtual void OnSelectedEfficiencyChanged()
    {
        if (EfficiencyItems?.Count > 0 && _selectedEfficiency != null)
        {
            // PermanentMagnet first forces the RPM to 1760; if no permanent magnet motor has that
            // RPM, the check below replaces it.
            if (SelectedEfficiency == "PermanentMagnet")
            {
                SelectedRpm = 1760;
            }

            // Example: RPM 3600 with efficiency X, where X motors exist only at 1800, switches
            // SelectedRpm to 1800, the nominal RPM of the first X motor in list order.
            if (!SelectedFanModel.Motors.Any(m => m.RpmNominal == SelectedRpm && m.EfficiencyType == SelectedEfficiency))
            {
                var tempRpm = SelectedFanModel.Motors.FirstOrDefault(m => m.EfficiencyType == SelectedEfficiency)?.RpmNominal;
                if (tempRpm != null)
                {
                    SelectedRpm = tempRpm;
                }
                else
                {
                    throw new Exception("Unable to find a motor for the desired RPM and Efficiency configuration.");
                }
            }

            SetVfdQtyItems();
            SetCasingItems();
            SetFanOptionVisibility();
            // ECM turns shaft grounding off and rewrites the feature string at once; the
            // IsShaftGrounding setter still updates the VFD feature code because that call sits
            // outside RunWithoutUIReaction.
            if (SelectedEfficiency == "ECM")
            {
                IsShaftGrounding = false;
                ApplySelectionsToFeatureString();
            }
        }

        // These run on every efficiency change, even when EfficiencyItems is empty or the value is
        // null, so the motor list is rebuilt for the current RPM and efficiency.
        SetMotorListForSelectedFan();
        SetFanOutputDataForSelection();
    }

    public FanModel SelectedFanModel
    {
        get => _selectedFanModel;
        set => SetProperty(ref _selectedFanModel, value);
    }

    public string SelectedVfdCount
    {
        get => _selectedVfd;
        set
        {
            if (SetProperty(ref _selectedVfd, value))
            {
                if (value != null)
                {
                    RunWithoutUIReaction(OnSelectedVfdQtyChange);
                }
            }
        }
    }

    protected virtual void OnSelectedVfdQtyChange()
    {
        // A count of "0" clears shaft grounding first, so the visibility and feature string
        // updates below see it off.
        if (SelectedVfdCount != null && (SelectedVfdCount == "0" && IsShaftGrounding))
        {
            IsShaftGrounding = false;
        }
        SetFanOptionVisibility();
        SetFanOutputDataForSelection();
        ApplySelectionsToFeatureString();
        UpdateMotorPrice();
    }

    public string SelectedVfdType
    {
        get => _selectedFfdType;
        set
        {
            if (SetProperty(ref _selectedFfdType, value))
            {
                RunWithoutUIReaction(OnSelectedVfdTypeChange);
            }
        }
    }

    protected virtual void OnSelectedVfdTypeChange()
    {
        // The VFD feature code is written before the motor list is rebuilt, so the rebuild and its
        // own feature string and price updates start from the new code.
        UpdateVfdFCode();
        SetMotorListForSelectedFan();
        SetFanOutputDataForSelection();
        ApplySelectionsToFeatureString();
    }

    /// <summary>
    /// Read straight from the unit; GetUnitFansModelFromPerformance replaces _unit.FansModel, so
    /// every later read sees the newest engine result.
    /// </summary>
    public FansModel FansModel => _unit.FansModel;

    public bool IsVfdBypass
    {
        get { return _isVfdBypass; }
        set
        {
            if (SetProperty(ref _isVfdBypass, value))
            {
                RunWithoutUIReaction(OnVfdBypassChange);
            }
        }
    }

    protected virtual void OnVfdBypassChange()
    {
        // Supply bypass is written to both cooling and heating conditions in every case; return
        // and exhaust flags only when the unit has those fans. RefreshFanSelectionSystem then
        // reruns the engine with the new flags.
        _unit.OCCooling.HasSupplyFanVFDBypass = IsVfdBypass;
        _unit.OCHeating.HasSupplyFanVFDBypass = IsVfdBypass;

        if (_unit.HasExhaustFan)
        {
            _unit.OCCooling.HasExhaustFanVFDBypass = IsVfdBypass;
            _unit.OCHeating.HasExhaustFanVFDBypass = IsVfdBypass;
        }

        if (_unit.HasReturnFan)
        {
            _unit.OCCooling.HasReturnFanVFDBypass = IsVfdBypass;
            _unit.OCHeating.HasReturnFanVFDBypass = IsVfdBypass;
        }

        RefreshFanSelectionSystem();
    }

    public bool IsShaftGrounding
    {
        get => _isShaftGrounding;
        set
        {
            if (SetProperty(ref _isShaftGrounding, value))
            {
                // UpdateVfdFCode runs outside RunWithoutUIReaction, so the combined VFD type and
                // grounding code reaches the feature string even when the value is set from inside
                // another handler, as SetMotorListForSelectedFan and the ECM and zero-VFD paths
                // do.
                UpdateVfdFCode();
                RunWithoutUIReaction(OnIsShaftGroundingChange);
            }
        }
    }

    protected virtual void OnIsShaftGroundingChange()
    {
        SetMotorListForSelectedFan();
        SetFanOutputDataForSelection();
        ApplySelectionsToFeatureString();
    }

    public ObservableCollection<double?> RpmItems
    {
        get => _rpmItems;
        set => SetProperty(ref _rpmItems, value);
    }

    public double? SelectedRpm
    {
        get => _selectedRPM;
        set
        {
            if (SetProperty(ref _selectedRPM, value))
            {
                RunWithoutUIReaction(OnSelectedRpmChange);
            }
        }
    }

    protected virtual void OnSelectedRpmChange()
    {
        // A new RPM may not exist for the current efficiency, so efficiency and casing are
        // corrected before the motor list is filtered on both.
        UpdateEfficiencyAndCasingOnRpmChange();
        SetMotorListForSelectedFan();
    }

    public ObservableCollection<string> VfdItems
    {
        get => _vfdItems;
        set => SetProperty(ref _vfdItems, value);
    }

    public ObservableCollection<KeyValuePair<string, string>> VfdTypeItems
    {
        get => _vfdTypeItems;
        set => SetProperty(ref _vfdTypeItems, value);
    }

    public ObservableCollection<string> VoltageItems
    {
        get => _voltageItems;
        set => SetProperty(ref _voltageItems, value);
    }

    public string SelectedVoltage
    {
        get => _selectedVoltage;
        set
        {
            if (SetProperty(ref _selectedVoltage, value))
            {
                RunWithoutUIReaction(OnSelectedVoltageChange);
            }
        }
    }

    protected virtual void OnSelectedVoltageChange()
    {
        // Voltage changes only touch the feature string and price; no motors or fan lists are
        // rebuilt.
        ApplySelectionsToFeatureString();
        UpdateMotorPrice();
    }

    public IRelayCommand? FanChartPreviewCmd { get; set; }

    public IRelayCommand? CalculateCmd { get; set; }

    public IRelayCommand? DefaultsCmd { get; set; }

    public IRelayCommand? UndoCmd { get; set; }
    #endregion
    #region Abstract Methods
    /// <summary>
    /// These codes are passed to FeatureByName and matched against FeatureMatrixItems, so they must
    /// name real categories. SetBackdraftDamper and SetVfdQtyItems switch or read SelectedFanType
    /// before calling GetSelectedFanMatrixCode, so its result has to follow the current fan type.
    /// </summary>
    protected abstract string GetSelectedFanFeatureNumber();
    protected abstract string GetSelectedFanQtyCode();
    protected abstract string GetSelectedFanMatrixCode();
    protected abstract string GetSelectedFanSelectionCode();
    protected abstract string GetSelectedMotorConfigCode();
    protected abstract string GetSelectedMotorHPCode();
    protected abstract string GetSelectedMotorEfficiencyCode();
    #endregion

    #region Dispose
    /// <summary>
    /// Deactivates and unregisters every messenger handler before dropping list and command
    /// references, so later messages no longer reach this instance; the base dispose runs last
    /// whether or not disposing is set.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            IsActive = false;
            Messenger.UnregisterAll(this);

            SplitOwner = null;

            _fanOptionVisibility = null;

            FeatureMatrixItems = null;
            FansInfo = null;
            _fanMotors = null;
            _unitFanTypes = null;
            _casingItems = null;
            _efficiencyItems = null;
            _fans = null;
            _fanSelections = null;

            _rpmItems = null;
            _vfdItems = null;
            _vfdTypeItems = null;
            _voltageItems = null;

            FanChartPreviewCmd = null;
            CalculateCmd = null;
            DefaultsCmd = null;
            UndoCmd = null;
        }

        base.Dispose(disposing);
    }
    #endregion

    protected virtual void ApplyFanSelection()
    {
        // Marks the unit modified and due for a performance run, then looks the fan model up by
        // type and FanId. The rebuild order matters: efficiency before casing because
        // GetCasingItems filters on it, RPM after efficiency because it may correct it, and the
        // motor list last because it filters on both and finishes with feature string and price
        // updates.
        RunPerfCalc = true;
        IsModified = true;

        SelectedFanModel = FansModel.SetSelectedFanModel(SelectedFanType, SelectedFan.FanId);
        FanModelNbr = SelectedFanModel.FanInformation.Model; 
        FanQty = SelectedFanModel.FanInformation.Qty.ToString();

        SetEfficiencyItems();
        SetCasingItems();
        SetRpmItems();
        SetVfdQtyItems();
        SetMotorListForSelectedFan();
    }

    /// <summary>
    /// The base throws, so each unit view model must override it; InitFanSelectionUI,
    /// SetEfficiencyItems, SetFanSelectionOptions and the efficiency and VFD count handlers all
    /// call it.
    /// </summary>
    protected virtual void SetFanOptionVisibility()
    {
        throw new NotImplementedException("Unit ViewModel has not implemented SetFanOptionVisibility");
    }

    /// <summary>
    /// Pushes the unit's feature string and operating conditions into the unit manager unless it is
    /// a split, runs pre-build validation and only then computes conditions. Validation errors are
    /// joined one per line, e.g. errors A and B become "A", newline, "B", and thrown so the catch
    /// reports them with the feature string and conditions attached. IsBusy is cleared in every
    /// outcome.
    /// </summary>
    public virtual void Calculate()
    {
        try
        {
            IsBusy = true;
            InitializeUnitManager();

            if (!UnitManager.IsSplit)
            {
                UnitManager.UpdateInputs(_unit.FeatureString, _unit.OperatingConditions);
            }

            var preBuildValidation = UnitManager.RunPreBuildValidation();

            if (preBuildValidation.HighestValidationResult == ValidationEnum.Error)
            {
                string err = "";
                preBuildValidation.ValidationResults.ForEach(vr =>
                {
                    if (vr.Status == ValidationEnum.Error)
                    {
                        if (err.Length == 0)
                            err = vr.Message;
                        else
                            err += Environment.NewLine + vr.Message;
                    }
                });

                throw new Exception(err);
            }
            CalculateConditions();

            // Mixed air values come from the freshly computed conditions, so their bindings are
            // refreshed by name.
            OnPropertyChanged(nameof(MixedAirCoolingDryBulb));
            OnPropertyChanged(nameof(MixedAirCoolingWetBulb));
            OnPropertyChanged(nameof(MixedAirHeatingDryBulb));
            OnPropertyChanged(nameof(MixedAirHeatingWetBulb));

            UpdateHeatStagingComponentData();
        }
        catch (Exception conditionException)
        {
            Log.Error(conditionException, "[CalculateConditions]");
            TelemetryService.SendErrorTelemetryAsync(conditionException, User.AuthedInfo.Email, "FanEnabledUnitViewModel.Calculate", AppSettings, _serviceProvider);

            Result help = new Result(true, "Calculate Unit Conditions Error") { Error = conditionException, Message = conditionException.Message };
            help.FeatureStrings.Add(_unit.FeatureString.FullFeatureString);
            help.Data = _unit.OperatingConditions;
            ShowErrorMessage(help);
        }
        finally
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// Forcing, or a change that needs fan selection while fan performance is off, sets both flags
    /// and defers the work. Otherwise only a component whose change requires performance runs
    /// Calculate at once; because a non-null component with RunFanPerf off takes the first branch,
    /// this path is reached with fan performance already on.
    /// </summary>
    protected override void CheckRunPerf(ComponentModel mod = null, bool force = false)
    {
        if (force || (!RunFanPerf && (FSCategory.ChangesRequireFanSelection || mod != null)))
        {
            RunFanPerf = true;
            RunPerfCalc = true;
        }
        else
        {
            if (mod != null)
            {
                if (mod.ChangeRequiresPerformance)
                {
                    RunPerfCalc = true;
                    Calculate();
                }
            }
        }
    }

    /// <summary>
    /// Runs the engine into EngineResult and rebuilds _unit.FansModel from the repository's supply,
    /// return and exhaust data. Null return or exhaust lists pass through as absent fans, but an
    /// empty list throws; supply must be present and non-empty, and a first supply fan with direct
    /// drive also throws.
    /// </summary>
    public virtual FansModel GetUnitFansModelFromPerformance()
    {
        // Supply values start as new objects because supply data is filled for every unit; return
        // and exhaust start null and are set only by their repository calls through the ref
        // parameters.
        Fan supplyFan = new Fan();
        Motor supplyMotor = new();
        bool isSupplyVFD = false;
        List<Fan> supplyCustFans = [];

        Fan returnFan = null;
        Motor returnMotor = null;
        bool isReturnVFD = false;
        List<Fan> returnCustFans = null;

        Fan exhaustFan = null;
        Motor exhaustMotor = null;
        bool isExhaustVFD = false;
        List<Fan> exhaustCustFans = null;

        EngineResult = CalculateUnitPerformance();

        if (EngineResult.FansReturnAir is not null && EngineResult.FansReturnAir.Count == 0)
        {
            throw new Exception("No return fans meet these conditions or configuration");
        }

        if (EngineResult.FansExhaustAir is not null && EngineResult.FansExhaustAir.Count == 0)
        {
            throw new Exception("No exhaust fans meet these conditions or configuration");
        }

        if (EngineResult.FansSupplyAir == null)
        {
            throw new Exception("No supply fans returned from engine.");
        }

        // The flag is cleared before throwing, so the next engine run is made without the damper;
        // if BlockUIReaction is off, the setter triggers that refresh at once.
        if (EngineResult.FansSupplyAir.Count == 0 && IsBackdraft)
        {
            IsBackdraft = false;
            throw new Exception("No supply fans meet these conditions or configuration with Backdraft checked");
        }

        if (EngineResult.FansSupplyAir.Count == 0)
        {
            throw new Exception("No supply fans meet these conditions or configuration");
        }

        if (EngineResult.FansSupplyAir.First().FanDrive == FanDriveType.DirectDrive)
        {
            throw new Exception("Belt hasn't been configured for this unit");
        }

        // After the repository fills the ref locals, the new FansModel carries the unit voltage
        // description, which SetVoltageItems later offers as the only voltage.
        IUnitFanRepository fanRepo = QUANOTO.Unit.Services.Factories.RepositoryFactory.GetInstance().GetFanRepository(QUANOTO.Ecat.CoreLib.AppServices.DataService.EcatRepo);

        fanRepo.SetSupplyFanData(EngineResult, _unit, ref supplyFan, ref supplyMotor, ref isSupplyVFD, ref supplyCustFans);
        fanRepo.SetReturnFanData(EngineResult, _unit, ref returnFan, ref returnMotor, ref isReturnVFD, ref returnCustFans);
        fanRepo.SetExhaustFanData(EngineResult, _unit, ref exhaustFan, ref exhaustMotor, ref isExhaustVFD, ref exhaustCustFans);

        _unit.FansModel = new FansModel(EngineResult, _unit, supplyFan, supplyMotor, isSupplyVFD, supplyCustFans, returnFan, returnMotor, isReturnVFD, returnCustFans, exhaustFan, exhaustMotor, isExhaustVFD, exhaustCustFans)
        {
            Voltage = _unit.VoltageDescription
        };

        return _unit.FansModel;
    }

    /// <summary>
    /// Lists each distinct motor efficiency of the selected fan. When the list holds one entry or
    /// the feature string gives an empty value, the first entry is chosen; otherwise the feature
    /// string's efficiency is used.
    /// </summary>
    protected virtual void SetEfficiencyItems()
    {
        EfficiencyItems.Clear();

        EfficiencyItems.Add(SelectedFanModel.Motors?.Select(s => s.EfficiencyType).Distinct().ToList());

        var effFromFS = GetEfficiencyFromFS();

        if (EfficiencyItems.Count == 1 || string.IsNullOrEmpty(effFromFS))
        {
            SelectedEfficiency = EfficiencyItems.First();
        }
        else
        {
            SelectedEfficiency = effFromFS;
        }

        SetFanOptionVisibility();
    }

    /// <summary>
    /// Keeps the feature string's casing when it is in the new list, else takes the first entry, or
    /// null when the list is empty.
    /// </summary>
    private void SetCasingItems()
    {
        CasingItems.Clear();
        List<string> casingItems = GetCasingItems();
        CasingItems.Add(casingItems);

        var casingFromFS = GetCasingFromFS();
        if (casingFromFS != null && CasingItems.Contains(casingFromFS))
        {
            SelectedCasing = casingFromFS;
        }
        else
        {
            SelectedCasing = CasingItems.FirstOrDefault();
        }
    }

    /// <summary>
    /// Builds selectable rows from FansInfo for the current fan type, which
    /// RefreshFanSelectionSystem sorted by efficiency descending, so rows keep that order. Pricing
    /// is optional and passed through from SetFanSelectionOptions; an exception while pricing or
    /// building rows is shown to the user and leaves the rows added so far.
    /// </summary>
    protected virtual void SetFanListItems(bool doPricing = true)
    {
        var fans = FansInfo[SelectedFanType];

        try
        {
            if (doPricing)
            {
                // calculate price only for fans not prices for motor
                ApplyPricesToFanList(fans);
            }

            //generate list's values without storing them, as they're not used
            fans.Select(f => f.FanInformation).ToList();
            fans.Select(ids => ids.SoundInformation).ToList();

            FanSelections.Clear();
            foreach (var fI in fans)
            {
                // FanId comes from the sound information and is what ApplyFanSelection passes to
                // SetSelectedFanModel; GetFanSelectionFromFanList matches rows on FanFeatureValue
                // and Qty.
                var fanSelectionModel = new FanSelectionModel()
                {
                    IsFullWidth = fI.Fan.IsFullWidthFan,
                    Model = fI.FanInformation.Model,
                    Qty = fI.FanInformation.Qty,
                    Width = fI.FanInformation.Width,
                    WPct = fI.FanInformation.WidthPercent,
                    RPM = fI.FanInformation.Rpm,
                    BHP = fI.FanInformation.Bhp,
                    EffPct = fI.FanInformation.EfficiencyPercent,
                    Pricing = fI.FanInformation.Price,
                    FanAssemblyID = fI.FanInformation.FanAssemblyID,
                    FanFeatureValue = fI.Fan.FanFeatureValue1,
                    FIS1 = fI.SoundInformation.One,
                    FIS2 = fI.SoundInformation.Two,
                    FIS3 = fI.SoundInformation.Three,
                    FIS4 = fI.SoundInformation.Four,
                    FIS5 = fI.SoundInformation.Five,
                    FIS6 = fI.SoundInformation.Six,
                    FIS7 = fI.SoundInformation.Seven,
                    FIS8 = fI.SoundInformation.Eight,
                    FISA = fI.SoundInformation.A,
                    FanId = fI.SoundInformation.FanId
                };

                FanSelections.Add(fanSelectionModel);
            }
        }
        catch (Exception ex)
        {
            Log.Error(ex, "[FanEnabledViewModel.SetFanListItems]");
            TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "FanEnabledUnitViewModel.SetFanListItems", AppSettings, _serviceProvider);
            Result help = new Result(true, "Fan Selection")
            {
                Message = FormatLogMsg("There was an error configuring fan data; contact ECat support", ex)
            };
            help.FeatureStrings.Add(_unit.FeatureString.FullFeatureString);
            help.Data = _unit.OperatingConditions;
            help.Error = ex;
            ShowErrorMessage(help);
        }
    }

    /// <summary>
    /// Keeps motors whose nominal RPM equals SelectedRpm and whose efficiency type, or frame,
    /// equals SelectedEfficiency. It then restores the motor, shaft grounding and piezo ring picks
    /// from the feature string, so a rebuild resets them to what the feature string holds, and
    /// refreshes VFD items, output data, feature string and price in that order.
    /// </summary>
    protected virtual void SetMotorListForSelectedFan()
    {
        var motorList = SelectedFanModel.Motors.FindAll(m => m.RpmNominal == SelectedRpm && (m.EfficiencyType == SelectedEfficiency || m.Frm == SelectedEfficiency));
        var fanList = FansModel.ReturnFanList;

        FanMotors.Clear();
        foreach (var mtr in motorList)
        {
            var motorModel = new FanMotorModel()
            {
                AvgHP = mtr.AverageHp,
                EFF = mtr.Efficiency,
                FLA = mtr.Fla,
                FRM = mtr.Frm,
                HP = mtr.Hp,
                WR2 = mtr.Wr,
                Price = mtr.Price,
                MotorGuid = mtr.MotorGuid,
                MotorSizeFeatureValue = mtr.MotorSizeFeatureValue
            };
            FanMotors.Add(motorModel);
        }

        // The collection is cleared and refilled in place, and FanMotors is also raised by name
        // for bindings that watch the property itself.
        OnPropertyChanged(nameof(FanMotors));

        SetSelectedMotorFromFeatureString();
        SetFansModelEcatMotor();

        // The base versions of both reads return false, so unless a derived class overrides them
        // each rebuild turns grounding and the ring off.
        IsShaftGrounding = GetShaftGroundingFromFeatureString();
        HasPiezoRing = GetPiezoRingFromFeatureString();

        SetVfdQtyItems();
        SetFanOutputDataForSelection();
        ApplySelectionsToFeatureString();
        UpdateMotorPrice();
    }

    protected virtual bool GetPiezoRingFromFeatureString()
    {
        return false;
    }

    protected virtual bool GetShaftGroundingFromFeatureString()
    {
        return false;
    }

    protected virtual void SetFanOutputDataForSelection()
    {
        // Copies UI state into the fan model, then stores it as the selected fan of its type in
        // both FansModel and the unit. Output data and the motor GUID are written only once a
        // motor has been assigned through SetFansModelEcatMotor.
        UpdateSelectedFanModelDataFromUI();

        SpFanData fanData = null;
        Fan fan = null;
        switch (SelectedFanModel.FanType)
        {
            case FanType.Supply:
                {
                    FansModel.SelectedFan = SelectedFanModel;
                    fanData = _unit.SupplyFanSpData;
                    fan = _unit.SupplyFan = SelectedFanModel.Fan;
                    break;
                }

            case FanType.Exhaust:
                {
                    FansModel.SelectedExhaustFan = SelectedFanModel;
                    fanData = _unit.ExhaustFanSpData;
                    fan = _unit.ExhaustFan = SelectedFanModel.Fan;
                    break;
                }

            case FanType.Return:
                {
                    FansModel.SelectedReturnFan = SelectedFanModel;
                    fanData = _unit.ReturnFanSpData;
                    fan = _unit.ReturnFan = SelectedFanModel.Fan;
                    break;
                }
        }

        if (SelectedFanModel?.EcatMotor != null)
        {
            fanData.FanOutputData = FansModel.GetFanOutputData(SelectedFanModel.FanAssemblyID, SelectedFanModel.FanType);
            fanData.FanOutputData.AllData = FansModel.GetAllFanDataString(fanData.FanOutputData, SelectedFanModel, _unit);

            fan.SelectedMotorGuid = SelectedFanModel.EcatMotor.MotorGuid;
        }
    }

    /// <summary>
    /// Supply is added first and selected in every case; Exhaust also appears for units with a heat
    /// wheel, not only those with an exhaust fan.
    /// </summary>
    protected virtual void SetFanTypeNavigationItems()
    {
        UnitFanTypes.Clear();
        UnitFanTypes.Add(new FirstLevelNavigationItem()
        {
            Label = "Supply",
            Icon = PackIconKind.Fan,
            IsSelected = true
        });

        if (_unit.HasReturnFan)
        {
            UnitFanTypes.Add(new FirstLevelNavigationItem()
            {
                Label = "Return",
                Icon = PackIconKind.Fan
            });
        }

        if (_unit.HasExhaustFan || _unit.HasHeatwheel)
        {
            UnitFanTypes.Add(new FirstLevelNavigationItem()
            {
                Label = "Exhaust",
                Icon = PackIconKind.Fan
            });
        }
    }

    /// <summary>
    /// By default casing and efficiency share one feature category, so casing is read from the same
    /// matrix entry as efficiency.
    /// </summary>
    protected virtual string GetSelectedMotorCasingCode()
    {
        return GetSelectedMotorEfficiencyCode();
    }

    /// <summary>
    /// Looks up the matrix entry for the current option of the casing category, falling back to the
    /// first value when the option has no entry, and returns its MotorCasing component. Any
    /// exception, such as no matrix entry for the code, is logged and yields an empty string.
    /// </summary>
    protected virtual string GetCasingFromFS()
    {
        string rvStr = "";

        //When changing to Casing everything is done, not the exact code with Efficiency
        string fCode = GetSelectedMotorCasingCode();

        try
        {
            var mList = UnitRepo.GetMatrixForFeatureString(_unit.FeatureString).ToList();
            var fromFC = mList.First(f => f.FeatureCode == fCode);
            var vals = fromFC.FeatureValues;

            var opt = _unit.FsValues.GetCategoryValue(fCode)?.Option;
            var useVal = vals.Where(w => w.FeatureValue == opt).FirstOrDefault();
            if (useVal == null)
            {
                useVal = vals.First();
            }

            if (useVal.Components.ContainsKey("MotorCasing"))
            {
                rvStr = useVal.Components["MotorCasing"];
            }
        }
        catch (Exception ex)
        {
            Log.Error(ex, "[FanEnabledViewModel] GetCasingFromFS");
            TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "FanEnabledUnitViewModel.GetCasingFromFS", AppSettings, _serviceProvider);
        }

        return rvStr;
    }

    /// <summary>
    /// Collects distinct MotorCasing components, in matrix order, from entries whose
    /// MotorEfficiency equals SelectedEfficiency, or from all entries when none is selected.
    /// FeatureMatrixItems must hold the efficiency category, since the lookup result is
    /// dereferenced directly.
    /// </summary>
    protected List<string> GetCasingItems()
    {
        List<string> rvList = [];

        var matrixVal = FeatureMatrixItems.FirstOrDefault(m => m.FeatureCode == GetSelectedMotorEfficiencyCode())!.FeatureValues;

        foreach (var mtrMatrix in matrixVal)
        {
            if (!rvList.Contains(mtrMatrix.Components["MotorCasing"]))
            {
                if (SelectedEfficiency == null || mtrMatrix.Components["MotorEfficiency"] == SelectedEfficiency)
                {
                    rvList.Add(mtrMatrix.Components["MotorCasing"]);
                }
            }
        }

        return rvList;
    }

    /// <summary>
    /// Same lookup as GetCasingFromFS but reading the MotorEfficiency component; an exception gives
    /// an empty string, which SetEfficiencyItems treats as no preference.
    /// </summary>
    protected virtual string GetEfficiencyFromFS()
    {
        string rvStr = "";

        string fCode = GetSelectedMotorEfficiencyCode();

        try
        {
            var mList = UnitRepo.GetMatrixForFeatureString(_unit.FeatureString).ToList();
            var fromFC = mList.First(f => f.FeatureCode == fCode);
            var vals = fromFC.FeatureValues;

            var opt = _unit.FsValues.GetCategoryValue(fCode)?.Option;
            var useVal = vals.Where(w => w.FeatureValue == opt).FirstOrDefault();
            if (useVal == null)
            {
                useVal = vals.First();
            }

            if (useVal.Components.ContainsKey("MotorEfficiency"))
            {
                rvStr = useVal.Components["MotorEfficiency"];
            }
        }
        catch (Exception ex)
        {
            Log.Error(ex, "[FanEnabledViewModel] GetEfficiencyFromFS");
            TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "FanEnabledUnitViewModel.GetEfficiencyFromFS", AppSettings, _serviceProvider);
        }

        return rvStr;
    }

    /// <summary>
    /// With the matrix loaded it returns distinct efficiencies in matrix order; before
    /// InitFanSelectionUI loads it, the repository is asked for the MotorEfficiency component list
    /// of the current fan type name.
    /// </summary>
    protected List<string> GetEfficiencyItems()
    {
        List<string> rvList = [];
        var fCode = GetSelectedMotorEfficiencyCode();

        if (FeatureMatrixItems != null)
        {
            var matrixVal = FeatureMatrixItems.FirstOrDefault(m => m.FeatureCode == fCode)!.FeatureValues;

            foreach (var mtrMatrix in matrixVal)
            {
                if (!rvList.Contains(mtrMatrix.Components["MotorEfficiency"]))
                {
                    rvList.Add(mtrMatrix.Components["MotorEfficiency"]);
                }
            }

            return rvList;
        }
        var currentType = SelectedFanType == FanType.Supply ? "SupplyFan" : (SelectedFanType == FanType.Exhaust ? "ExhaustFan" : "ReturnFan");

        return UnitRepo.GetUFMatrixComponentList(_unit, currentType, "MotorEfficiency");
    }

    protected virtual string GetFanLabelInfo()
    {
        return "";
    }

    /// <summary>
    /// Called only when FansModel.VfdTypeInfo is still null, so SetVFDTypeItems makes this
    /// repository call once per fans model.
    /// </summary>
    List<VFDType> GetVFDTypeData()
    {
        return EcatRepo.GetVFDType(_unit.FeatureString.FsType.ToString());
    }

    /// <summary>
    /// Shows the chart for the selected fan model only, when a dialog service is registered, and
    /// disposes the preview view model after ShowFanChartDialog returns.
    /// </summary>
    public virtual void GoToPreview()
    {
        IDialogService? dialog = AppService.GetInstance().ServiceProvider.GetService(typeof(IDialogService)) as IDialogService;
        if (dialog != null)
        {
            var vm = new FanChartPreviewViewModel([SelectedFanModel]);
            dialog.ShowFanChartDialog(vm);
            vm.Dispose();
        }
    }

    protected override void Init()
    {
        // Wires the four commands and sets the default tag and quantity after base initialization;
        // IsBusy is left set here.
        base.Init();

        FanChartPreviewCmd = new RelayCommand(GoToPreview);

        IsBusy = true;
        Tag = "RTU #1";
        Qty = 1;

        CalculateCmd = new RelayCommand(Calculate);
        DefaultsCmd = new RelayCommand(RestoreDefaults);
        UndoCmd = new RelayCommand(Undo);
    }

    /// <summary>
    /// Holds BlockUIReaction for the whole setup so the many setters touched only store values,
    /// then ends with one full RefreshFanSelectionSystem. The VFD HP ceiling and option visibility
    /// come first for the later VFD and backdraft steps, and FeatureMatrixItems must be loaded
    /// before SetBackdraftDamper and the refresh read it. A failed refresh or any exception yields
    /// an error result; both flags are reset in every case.
    /// </summary>
    public virtual Result InitFanSelectionUI()
    {
        Result rv = new();

        try
        {
            BlockUIReaction = true;
            IsBusy = true;

            SetMaxVfdHP();
            SetFanOptionVisibility();
            SetFanTypeNavigationItems();
            FeatureMatrixItems = UnitRepo.GetMatrixForFeatureString(_unit.FeatureString).ToList();

            SetBackdraftDamper();
            SetMinBandSize();
            SetVFDBypass();
            rv.IsError = !RefreshFanSelectionSystem();
        }
        catch (Exception ex)
        {
            Log.Error(ex, "[FanEnabledViewModel.InitFanSelectionUI]");
            TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "FanEnabledUnitViewModel.InitFanSelectionUI", AppSettings, _serviceProvider);
            rv = new Result(true, "Fan Selection Error")
            {
                Message = FormatLogMsg("There was an error initializing fan data; contact ECat support", ex),
                Error = ex,
                Data = _unit.OperatingConditions
            };
            rv.FeatureStrings.Add(_unit.FeatureString.FullFeatureString);
        }
        finally
        {
            IsBusy = false;
            BlockUIReaction = false;
        }

        return rv;
    }

    /// <summary>
    /// Takes the value of the first condition key the feature string meets, in the dictionary's key
    /// order; when none matches, the previous ceiling is kept.
    /// </summary>
    protected void SetMaxVfdHP()
    {
        Dictionary<string, decimal> fanRepo = RepositoryFactory.GetInstance().GetFanRepository(DataService.EcatRepo).GetMaxVfdHPConditions(_unit.FeatureString);
        var maxKey = fanRepo.Keys.FirstOrDefault(c => _unit.FeatureString.MeetsCondition(c));
        if (maxKey != null)
        {
            _maxVfdHP = fanRepo[maxKey];
        }
    }

    /// <summary>
    /// Seeds the selector with the largest band size across operating conditions, e.g. 12 and 18
    /// give 18; with no conditions, or only values of 0 or below, it is 0. Under InitFanSelectionUI
    /// the setter's handler is blocked, so nothing is written back.
    /// </summary>
    protected void SetMinBandSize()
    {
        double largestMinFreeArea = 0;
        for (var i = 0; i < _unit.OperatingConditions.Count; i++)
        {
            if (_unit.OperatingConditions[i].MinimumBandSize > largestMinFreeArea)
            {
                largestMinFreeArea = _unit.OperatingConditions[i].MinimumBandSize;
            }
        }
        SelectedMinBandSize = largestMinFreeArea;
    }

    protected void SetVFDBypass()
    {
        // Each iteration reassigns IsVfdBypass, so the value left is that of the last operating
        // condition for the current fan type; with no conditions it is unchanged.
        for (int i = 0; i < _unit.OperatingConditions.Count; i++)
        {
            IsVfdBypass = SelectedFanType switch
            {
                FanType.Supply => _unit.OperatingConditions[i].HasSupplyFanVFDBypass,
                FanType.Exhaust => _unit.OperatingConditions[i].HasExhaustFanVFDBypass,
                _ => _unit.OperatingConditions[i].HasReturnFanVFDBypass,
            };
        }
    }

    /// <summary>
    /// The static lambdas receive the view model as r, so the registrations capture no reference to
    /// this instance; Dispose removes them with UnregisterAll.
    /// </summary>
    protected override void OnActivated()
    {
        base.OnActivated();
        Messenger.Register<FanEnabledUnitViewModel, RunFanPerfomanceMessage>(this, static (r, m) =>
        {
            r.OnRunFanPerformance(m.Value);
        });

        Messenger.Register<FanEnabledUnitViewModel, IsBusyPropertyChangedMessage>(this, static (r, m) =>
        {
            r.OnIsBusyChanged(m.PropertyName, m.NewValue);
        });

        Messenger.Register<FanEnabledUnitViewModel, ConditionChangedMessage>(this, static (r, m) =>
        {
            r.OnCheckRunPerf(m.Value);
        });

        Messenger.Register<FanEnabledUnitViewModel, FeatureOptionChangedMessage>(this, static (r, m) =>
        {
            r.OnFeatureOptionChange(m.Value, m.Category);
        });
    }

    public void OnIsBusyChanged(string propertyName, bool newValue)
    {
        // Only messages naming IsBusy are mirrored; a null property name is ignored.
        if (propertyName?.Equals(nameof(IsBusy)) ?? false)
        {
            IsBusy = newValue;
        }
    }
    public void OnCheckRunPerf(ComponentModel model)
    {
        CheckRunPerf(model);
    }

    /// <summary>
    /// Offers only the fans model voltage, which GetUnitFansModelFromPerformance sets from the unit
    /// voltage description, and selects it.
    /// </summary>
    protected virtual void SetVoltageItems()
    {
        VoltageItems.Clear();
        VoltageItems.Add(FansModel.Voltage);
        SelectedVoltage = VoltageItems.First();
    }

    /// <summary>
    /// Reads each fan type's backdraft setting from the matrix entry of its current fan
    /// configuration option, where the BackdraftDampers component must equal "Yes". SelectedFanType
    /// is switched per type because GetSelectedFanMatrixCode and IsBackdraft follow it, then
    /// restored. Under BlockUIReaction the switches rebuild nothing; a type with no matching entry
    /// keeps its flag.
    /// </summary>
    protected virtual void SetBackdraftDamper()
    {
        if (FanOptionVisibility.BackdraftDamper)
        {
            var fanList = new List<FanType> { FanType.Supply };
            if (_unit.HasReturnFan)
            {
                fanList.Add(FanType.Return);
            }
            if (_unit.HasExhaustFan)
            {
                fanList.Add(FanType.Exhaust);
            }

            var oldSelectedFanType = SelectedFanType;
            foreach (FanType fanType in fanList)
            {
                SelectedFanType = fanType;
                var fanConfigCategory = GetSelectedFanMatrixCode();
                var curFanConfigCode = _unit.FeatureString.FeatureByName(fanConfigCategory, false);

                if (FeatureMatrixItems.Count != 0)
                {
                    var fanFeatValMatrix = FeatureMatrixItems.First(f => f.FeatureCode == fanConfigCategory).FeatureValues.Where(fv => fv.FeatureValue == curFanConfigCode).FirstOrDefault();
                    if (fanFeatValMatrix != null)
                    {
                        IsBackdraft = fanFeatValMatrix.Components.ContainsKey("BackdraftDampers") && fanFeatValMatrix.Components["BackdraftDampers"] == "Yes";
                    }
                }
            }

            SelectedFanType = oldSelectedFanType;
        }
    }

    protected virtual void OnRunFanPerformance(bool run)
    {
        // The check reads the property back, so if the setter refused the change, RunPerfCalc is
        // not set either.
        RunFanPerf = run;
        if (RunFanPerf)
        {
            RunPerfCalc = true;
        }
    }

    /// <summary>
    /// Reruns the engine, then stores each fan type's list sorted by efficiency percent descending,
    /// or null when the fans model has none. If the current type has no list, selection falls back
    /// to Supply before options are rebuilt. Exceptions are shown to the user and reported as
    /// false, which InitFanSelectionUI turns into an error result.
    /// </summary>
    protected virtual bool RefreshFanSelectionSystem()
    {
        Result rv = new();
        rv.Codes.Add("FanInitialization", 0);

        try
        {
            GetUnitFansModelFromPerformance();

            FansInfo[FanType.Supply] = FansModel.SupplyFanModelList?.OrderByDescending(f => f.FanInformation.EfficiencyPercent).ToList();
            FansInfo[FanType.Return] = FansModel.ReturnFanModelList?.OrderByDescending(f => f.FanInformation.EfficiencyPercent).ToList();
            FansInfo[FanType.Exhaust] = FansModel.ExhaustFanModelList?.OrderByDescending(f => f.FanInformation.EfficiencyPercent).ToList();

            if ((SelectedFanType == FanType.Return && FansInfo[FanType.Return] == null)
                 || (SelectedFanType == FanType.Exhaust && FansInfo[FanType.Exhaust] == null))
            {
                SelectedFanType = FanType.Supply;
            }

            SetFanSelectionOptions();
        }
        catch (Exception ex)
        {
            Log.Error(ex, "[RefreshFanSelectionSystem]");
            rv.IsError = true;
            rv.Error = ex;
            rv.Message = ex.Message;
            rv.Title = "Fan Selection Error";
            rv.FeatureStrings.Add(_unit.FeatureString.FullFeatureString);
            rv.Data = _unit.OperatingConditions;
            ShowErrorMessage(rv);
        }

        return !rv.IsError;
    }

    /// <summary>
    /// SetSelectedFanFromFeatureString assigns SelectedFan, but inside a handler or during
    /// initialization that setter runs nothing, so ApplyFanSelection is called explicitly to
    /// rebuild the dependent lists for the chosen fan.
    /// </summary>
    protected virtual void SetFanSelectionOptions(bool doPricing = true)
    {
        SetFanListItems(doPricing);
        SetVoltageItems();
        SetVFDTypeItems();

        SetSelectedFanFromFeatureString();
        ApplyFanSelection();
        SetFanOptionVisibility();
    }

    /// <summary>
    /// Prices the motor assembly from the current feature string and copies the price to the fan
    /// model's motor, the selected motor row, SelectedMotorPrice (which also sets
    /// DisplayedMotorPrice) and, when output data exists, the fan output data, then recomputes the
    /// unit list price. Handlers call it after ApplySelectionsToFeatureString because the price is
    /// read from the feature string.
    /// </summary>
    protected virtual void UpdateMotorPrice()
    {
        IUnitFanRepository fanRepo = RepositoryFactory.GetInstance().GetFanRepository(DataService.EcatRepo);
        SelectedFanModel.EcatMotor.Price = fanRepo.GetMotorAssemblyPrice(_unit.FeatureString, SelectedFanModel.Type);

        SelectedMotorPrice = SelectedFanMotor.Price = SelectedFanModel.EcatMotor.Price;

        SpFanData sfd = SelectedFanType == FanType.Supply ? _unit.SupplyFanSpData : SelectedFanType == FanType.Return ? _unit.ReturnFanSpData : _unit.ExhaustFanSpData;
        if (sfd != null && sfd.FanOutputData != null)
        {
            sfd.FanOutputData.MotorPrice = SelectedMotorPrice;
        }

        UpdateUnitListPrice();
    }

    protected virtual void ResetMotorVal()
    {
        //do nothing.
    }

    public override void SaveAndNavigateBack()
    {
        IsBusy = true; //use local is busy, because when set, it also turns on split busy
        try
        {
            // In a split nothing is saved here: save is disabled, the modified state passes to the
            // owner, and the owner's busy flag brackets the navigation; stand-alone units save
            // through the base.
            if (SplitOwner != null)
            {
                SplitOwner.IsBusy = true; //split busy is used to determine when we are switching tabs or when we are returning to split view.
                try
                {
                    IsSaveEnabled = false;
                    SaveCmd.NotifyCanExecuteChanged();

                    SplitOwner.IsModified = IsModified;
                    NavigationService?.NavigateBack();
                }
                finally
                {
                    SplitOwner.IsBusy = false;
                }
            }
            else
            {
                base.SaveAndNavigateBack();  //if this isn't a split, we can save the data.
            }
        }
        finally
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// Finds the selected motor row's GUID in the given list, or in the selected fan model's
    /// motors, and sets that motor on both the matching FansModel slot and SelectedFanModel. With
    /// no match, a warning is logged and both keep their previous motor.
    /// </summary>
    protected virtual void SetFansModelEcatMotor(List<Motor> motors = null)
    {
        motors ??= SelectedFanModel.Motors;
        var motor = motors.Find(m => m.MotorGuid == SelectedFanMotor.MotorGuid);

        if (motor != null)
        {
            switch (SelectedFanType)
            {
                case FanType.Supply:
                    {
                        FansModel.SelectedFan.EcatMotor = motor;
                        break;
                    }

                case FanType.Exhaust:
                    {
                        FansModel.SelectedExhaustFan.EcatMotor = motor;
                        break;
                    }

                case FanType.Return:
                    {
                        FansModel.SelectedReturnFan.EcatMotor = motor;
                        break;
                    }
            }

            SelectedFanModel.EcatMotor = motor;
        }
        else
        {
            Log.Warning("[SetEcatMotor] No matching motor GUID");
            TelemetryService.SendWarningTelemetryAsync("No matching motor GUID", User.AuthedInfo.Email, "FanEnabledUnitViewModel.SetEcatMotor", AppSettings, _serviceProvider);
        }
    }

    /// <summary>
    /// Takes airflow from the first engine fan of the selected type, rounded to two places, e.g.
    /// 4000.456 becomes 4000.46, plus its actual static pressure. Without an engine result, or with
    /// no return or exhaust fans, it falls back to the mixed air stream and the selected fan's
    /// static pressure; an empty supply list instead leaves all three values unchanged.
    /// </summary>
    public virtual void SetEnteringConditions()
    {
        bool setFromMixedAir = true;
        Result rv = new();

        if (EngineResult != null)
        {
            switch (SelectedFanType)
            {
                case FanType.Supply:
                    {
                        if (EngineResult?.FansSupplyAir != null && EngineResult.FansSupplyAir.Count > 0)
                        {
                            StdCFM = Math.Round(EngineResult.FansSupplyAir[0].Fan.OperatingPointStandardAir.Airflow, 2);
                            ActCFM = Math.Round(EngineResult.FansSupplyAir[0].Fan.OperatingPointActual.Airflow, 2);

                            TotalStaticPressure = EngineResult.FansSupplyAir[0].Fan.OperatingPointActual.StaticPressure;
                            setFromMixedAir = false;
                        }
                        else
                        {
                            rv.IsError = true;
                        }
                        break;
                    }
                case FanType.Exhaust:
                    {
                        if (EngineResult.FansExhaustAir.Count > 0)
                        {
                            StdCFM = Math.Round(EngineResult.FansExhaustAir[0].Fan.OperatingPointStandardAir.Airflow, 2);
                            ActCFM = Math.Round(EngineResult.FansExhaustAir[0].Fan.OperatingPointActual.Airflow, 2);

                            TotalStaticPressure = EngineResult.FansExhaustAir[0].Fan.OperatingPointActual.StaticPressure;
                            setFromMixedAir = false;
                        }
                        break;
                    }
                case FanType.Return:
                    {
                        if (EngineResult.FansReturnAir.Count > 0)
                        {
                            StdCFM = Math.Round(EngineResult.FansReturnAir[0].Fan.OperatingPointStandardAir.Airflow, 2);
                            ActCFM = Math.Round(EngineResult.FansReturnAir[0].Fan.OperatingPointActual.Airflow, 2);

                            TotalStaticPressure = EngineResult.FansReturnAir[0].Fan.OperatingPointActual.StaticPressure;
                            setFromMixedAir = false;
                        }
                        break;
                    }
            }
        }

        if ((!rv.IsError) && setFromMixedAir)
        {
            StdCFM = _unit.OCCooling.MixedAirStreamPoint.StandardVolumetricFlowRate;
            ActCFM = _unit.OCCooling.MixedAirStreamPoint.ActualVolumetricFlowRate;

            switch (SelectedFanType)
            {
                case FanType.Supply:
                    {
                        TotalStaticPressure = FansModel.SupplyModel.SelectedFan.Fan.Sp;
                        break;
                    }
                case FanType.Exhaust:
                    {
                        TotalStaticPressure = FansModel.ExhaustModel.SelectedFan.Fan.Sp;
                        break;
                    }
                case FanType.Return:
                    {
                        TotalStaticPressure = FansModel.ReturnModel.SelectedFan.Fan.Sp;
                        break;
                    }
            }
        }
    }

    /// <summary>
    /// Maps each fan-quantity option the feature string allows to the first word of its
    /// description, parsed as a count, e.g. a description starting "3 " gives 3. The current
    /// option's count, or the first option's when it is absent, picks the row with the fan
    /// selection code. Duplicates keep the first description; a non-numeric word throws and is
    /// shown. OldInfoText is filled only once.
    /// </summary>
    protected virtual void SetSelectedFanFromFeatureString()
    {
        try
        {
            var fanQtyFeature = GetSelectedFanQtyCode();
            var fanQtyCode = _unit.FeatureString.FeatureByName(fanQtyFeature, false);

            var fanOptionCodeMap = new Dictionary<string, string>();
            foreach (FeatureOption fo in _unit.FsInfo.Categories.First(f => f.Code == fanQtyFeature).Options.Where(x => _unit.FeatureString.MeetsCondition(x.ConditionString)).ToList())
            {
                var fQty = fo.Option;
                var fDesc = fo.Description.Split(' ')[0];

                if (!fanOptionCodeMap.ContainsKey(fQty))
                {
                    fanOptionCodeMap.Add(fQty, fDesc);
                }
                else
                {
                    Log.Warning("FanEnabledUnitViewModel.SetSelectedFanFromFeatureString - duplicate option " + fQty + ", " + fDesc);
                    TelemetryService.SendWarningTelemetryAsync("Duplicate option", User.AuthedInfo.Email, "FanEnabledUnitViewModel.SetSelectedFanFromFeatureString", AppSettings, _serviceProvider);
                }
            }

            //Always use the lowest inventory unit in split systems based on the feature string size
            var fanQty = int.Parse(fanOptionCodeMap.ContainsKey(fanQtyCode) ? fanOptionCodeMap[fanQtyCode] : fanOptionCodeMap.First().Value);

            var selectionString = _unit.FeatureString.FeatureByName(GetSelectedFanSelectionCode(), false);

            SelectedFan = GetFanSelectionFromFanList(selectionString, fanQty);
            OldInfoText = string.IsNullOrEmpty(OldInfoText) ? GetFanLabelInfo() : OldInfoText;
        }
        catch (Exception ex)
        {
            Log.Error(ex, "[FanEnabledViewModel.SetSelectedFanFromFeatureString]");
            TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "FanEnabledUnitViewModel.SetSelectedFanFromFeatureString", AppSettings, _serviceProvider);

            Result rv = new(true, "Fan Selection Error", "There was an error during fan data collection")
            {
                Data = _unit.OperatingConditions,
                Error = ex
            };
            rv.FeatureStrings.Add(_unit.FeatureString.FullFeatureString);
            ShowErrorMessage(rv);
        }
    }

    /// <summary>
    /// Returns the first row matching both feature value and quantity, else the first row, or null
    /// when there are no rows.
    /// </summary>
    protected virtual FanSelectionModel GetFanSelectionFromFanList(string fanCode, int fanQty)
    {
        return FanSelections.FirstOrDefault(sel => sel.FanFeatureValue == fanCode && sel.Qty == fanQty) ?? FanSelections.FirstOrDefault();
    }

    /// <summary>
    /// Lists distinct nominal RPMs ascending after FansModel fills them for the selected fan. The
    /// motor whose type feature value contains the current motor configuration option sets the RPM;
    /// with none, the highest is taken, e.g. 1200, 1800 and 3600 give 3600. Efficiency and casing
    /// are then corrected for that RPM.
    /// </summary>
    protected virtual void SetRpmItems()
    {
        FansModel.SetNominalRpms(SelectedFanModel);
        var fanInfo = (from m in SelectedFanModel.Motors select m.RpmNominal).Distinct().Select(r => r).OrderBy(r => r).ToList();

        RpmItems.Clear();
        foreach (var item in fanInfo)
        {
            RpmItems.Add(item);
        }

        var fullConfig = _unit.FsValues.FsString.FeatureByName(GetSelectedMotorConfigCode(), false);
        var useMtr = SelectedFanModel.Motors.FirstOrDefault(m => m.MotorTypeFeatureValue.Contains(fullConfig));
        SelectedRpm = useMtr == null ? RpmItems.Max() : useMtr.RpmNominal;

        UpdateEfficiencyAndCasingOnRpmChange();
    }

    /// <summary>
    /// When no motor has both the RPM and the efficiency, efficiency switches to that of the first
    /// motor at the RPM and casing items are rebuilt; with no motor at that RPM it throws, which
    /// RunWithoutUIReaction reports when called from a handler.
    /// </summary>
    private void UpdateEfficiencyAndCasingOnRpmChange()
    {
        var eff = SelectedFanModel.Motors.Any(m => m.RpmNominal == SelectedRpm && m.EfficiencyType == SelectedEfficiency);
        if (!eff)
        {
            var useEff = SelectedFanModel.Motors.FirstOrDefault(m => m.RpmNominal == SelectedRpm)?.EfficiencyType;
            if (useEff != null)
            {
                SelectedEfficiency = useEff;
                SetCasingItems();
            }
            else
            {
                throw new Exception("Unable to find a motor for the desired RPM and Efficiency configuration.");
            }
        }
    }

    /// <summary>
    /// Updates the number of VFDs needed
    /// </summary>
    protected virtual void SetVfdQtyItems()
    {
        VfdItems?.Clear();
        // Horsepower comes from the selected motor row or, before one exists, the fan model's
        // first motor. Belt drive or ECM marks the fan constant and adds "0"; PermanentMagnet adds
        // only the fan quantity, and other efficiencies try groupings from _fansPerVfd down to 1.
        // Example: 4 fans of 10 HP with a ceiling of 25 give "2" (20 HP) then "4"; a ceiling of 15
        // leaves only "4".
        var motorHp = (decimal)(SelectedFanMotor?.HP ?? SelectedFanModel.Motors.First().Hp);
        var fSel = SelectedFanType == FanType.Supply ? FansModel.SupplyModel : (SelectedFanType == FanType.Return ? FansModel.ReturnModel : FansModel.ExhaustModel);
        SelectedFanModel.IsConstant = fSel.IsBeltDriven || SelectedEfficiency == "ECM";

        if (SelectedFanModel.IsConstant)
        {
            VfdItems.Add("0");
        }

        if (SelectedEfficiency == "PermanentMagnet")
        {
            VfdItems.Add(SelectedFanModel.FanInformation.Qty.ToString());
        }
        else if (SelectedEfficiency != "ECM")
        {
            for (var i = _fansPerVfd; i >= 1; i--)
            {
                bool div = SelectedFanModel.FanInformation.Qty % i == 0;
                bool belowMax = (i * motorHp) <= _maxVfdHP;

                if (div && belowMax)
                {
                    VfdItems.Add((SelectedFanModel.FanInformation.Qty / i).ToString());
                }
            }
        }

        // set the fans per VFD combo box based on the conjuction of motor RPM and fan wheel diameter, if it's not availabe, the box remains with the last selection
        var fanConfigCategory = GetSelectedFanMatrixCode();
        var curFanConfigCode = _unit.FeatureString.FeatureByName(fanConfigCategory, false);

        if (FeatureMatrixItems.Count != 0)
        {
            var totalFansFeatVal = FeatureMatrixItems.First(f => f.FeatureCode == fanConfigCategory).FeatureValues.Where(fv => fv.FeatureValue == curFanConfigCode).FirstOrDefault();
            if (totalFansFeatVal != null && totalFansFeatVal.Components.TryGetValue("FansPerVFD", out string fPerVFD))
            {
                // A FansPerVFD component of "2" on 4 fans gives "2", which is selected only when
                // that count is in the list; an unparsable or zero component skips this step.
                int iTotalFans = int.TryParse(fPerVFD, out var ppVfd) ? ppVfd : 0;

                // if total fans is 0, then second condition is not checked
                if (iTotalFans != 0)
                {
                    var fansPerVFD = (SelectedFanModel.FanInformation.Qty / iTotalFans).ToString();
                    if (VfdItems.Contains(fansPerVFD))
                    {
                        SelectedVfdCount = fansPerVFD;
                    }
                }
            }
        }

        // An earlier non-null SelectedVfdCount is kept as is; only when none exists is the last
        // item taken, and with an empty list this throws.
        if (SelectedVfdCount == null && VfdItems.Count > 0)
        {
            SelectedVfdCount = VfdItems.Last();
        }
        else if (SelectedVfdCount == null)
        {
            throw new Exception("No valid VFD quantity could be determined;");
        }
    }

    /// <summary>
    /// The base throws, so each unit type must override it; the selection handlers call it to write
    /// the current picks into the feature string.
    /// </summary>
    protected virtual void ApplySelectionsToFeatureString()
    {
        throw new NotImplementedException("Each Unit Type must implement its own UpdateFanFS function.");
    }

    /// <summary>
    /// The base throws; ApplyPricesToFanList calls it for each candidate fan to get the matrix
    /// components of that fan's configuration, so pricing needs an override.
    /// </summary>
    protected virtual Dictionary<string, string> GetFanSelectionComponents(FanModel fanInfo = null)
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// Trace for another fan while the selected model has Qty 4 and count "2": powerLine is 2, so a
    /// fan of Qty 6 gives 3 and returns "2", while Qty 3 gives 1.5, leaves 0 and returns "0". For
    /// the selected model itself, count "2" returns "2" and "0" returns "0"; with no selection any
    /// fan returns "1".
    /// </summary>
    protected virtual string GetFansPerVFD(FanModel fanInfo)
    {
        //example:
        //unit has 4 fans of 4800RPM, 4 total and 2 vfds. Power line is one per 2 fans.
        //Selecting size 3500 fans, 2 fans each vfd. SelectedFan.Fan.Qty / SelectedVfdCount
        //We need to back out fanInfo.Fan.qty = 1 , then fanInfo.Fan.Qty / NewPowerLine
        //SelectedFanModel.Fan.Qty = 4, SelectedVfdCount = 2, fanModel.Fan.Qty = 2

        int fansPerVfd = 0;

        //Existing fans per VFD
        if (fanInfo == SelectedFanModel)
        {
            fansPerVfd = SelectedVfdCount != null ? int.Parse(SelectedVfdCount) : SelectedFanModel.VfdQty;
        }
        else if (SelectedFanModel is not null && SelectedVfdCount is not null)
        {
            decimal selPerVfd = decimal.Parse(SelectedVfdCount);
            if (selPerVfd == 0)
            {
                return "0";
            }
            decimal powerLine = (decimal)SelectedFanModel.Fan.Qty / selPerVfd;
            decimal calcVfdCnt = (decimal)fanInfo.Fan.Qty / powerLine;

            //Power lines per fan must be a whole number, if not, this code is new for sizes that don't have prior VFDs
            if (calcVfdCnt % 1 == 0)
            {
                fansPerVfd = (int)calcVfdCnt;
            }
        }
        else
        {
            fansPerVfd = fanInfo.Fan.Qty;
        }

        return fansPerVfd is not 0 ? (fanInfo.Fan.Qty / fansPerVfd).ToString() : "0";
    }

    /// <summary>
    /// Prices each candidate on one copy of the unit feature string, setting the fan configuration
    /// option from the fan's matrix components and the fan's own feature value, and takes the first
    /// pricing condition the copy meets. A found price below 888888 is multiplied by fan quantity,
    /// e.g. 1200 for 3 fans gives 3600; no match sets 888888 unmultiplied, and an exception sets
    /// 777777.
    /// </summary>
    protected virtual void ApplyPricesToFanList(List<FanModel> fansInfo)
    {
        var fanConfigCategory = GetSelectedFanMatrixCode();
        var fullUnitType = new UnitTypeRec(FsValues.FsString.FsType.ToString(), FsValues.FsString.Gen);
        var fanOptionPricing = EcatRepo.GetFanPrices(fullUnitType, SelectedFanType.ToString());
        var fanOptionFS = FeatureString.CreateInstance(FsValues.FsString.FullFeatureString);
        foreach (var fInfo in fansInfo)
        {
            // Each candidate carries the current fan type's backdraft flag before its components
            // are built and priced.
            fInfo.Fan.HasDamper = IsBackdraft;

            var fanOptionComponents = GetFanSelectionComponents(fInfo);
            try
            {
                string mixFanOptionFS = "0";

                // With no matrix loaded, the fan configuration option is set to "0".
                if (FeatureMatrixItems.Count != 0)
                {
                    mixFanOptionFS = FeatureMatrixItems.First(f => f.FeatureCode == fanConfigCategory).GetFeatureValueFromComponents(fanOptionComponents);
                }

                fanOptionFS.SetFeatureByName(fanConfigCategory, mixFanOptionFS);
                fanOptionFS.SetFeatureByName(fInfo.Fan.FanFeatureCode1, fInfo.Fan.FanFeatureValue1);

                var fanPrice = fanOptionPricing.Keys.FirstOrDefault(k => fanOptionFS.MeetsCondition(k));
                fInfo.Fan.Price = string.IsNullOrWhiteSpace(fanPrice) ? 888888m : fanOptionPricing[fanPrice];
                fInfo.Fan.Price *= fInfo.Fan.Price < 888888m ? fInfo.Fan.Qty : 1;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "[FanEnabledUnitViewModel] ApplyPricesToFanList");
                TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "FanEnabledUnitViewModel.ApplyPricesToFanList", AppSettings, _serviceProvider);
                fInfo.Fan.Price = 777777m;
            }

            fInfo.FanInformation.Price = fInfo.Fan.Price;
            fInfo.FanInformation.FanFeatureValue1 = fInfo.Fan.FanFeatureValue1;
        }
    }

    public virtual void UpdateSelectedFanModelDataFromUI()
    {
        // Skipped until a motor is assigned. A null casing counts as ODP, and SelectedRpm must
        // have a value by then since .Value is read.
        if (SelectedFanModel.EcatMotor is not null)
        {
            SelectedFanModel.VfdQty = ExObject.To(SelectedVfdCount, 0);
            SelectedFanModel.EcatMotor.IsOdpCasing = SelectedCasing?.Equals("ODP") ?? true;//set casing
            SelectedFanModel.EcatMotor.IsStandardEfficiency = SelectedEfficiency.Equals("ECM");
            SelectedFanModel.EcatMotor.Rpm = SelectedRpm.Value;
            SelectedFanModel.EcatMotor.IsShaftGrounding = IsShaftGrounding;
            SelectedFanModel.Fan.HasDamper = IsBackdraft;
        }
    }

    /// <summary>
    /// update the FC feature script when the the vfd type combobox or isGrounding checkbox are changed
    /// </summary>
    protected virtual void UpdateVfdFCode()
    {
        // A VFD type category of "N/A" means nothing is written; otherwise one code combining VFD
        // type and shaft grounding is set through FsValues.
        string featureCategory = _unit.FsValues.FsString.UnitOptions.Cat_VFD_Type;

        if (featureCategory != "N/A")
        {
            string fCode = FansModel.GetVfdShaftValue(SelectedVfdType, IsShaftGrounding);
            _unit.FsValues.SetCategoryValue(featureCategory, fCode, true, true);
        }
    }

    /// <summary>
    /// Offers the valid options of the VFD type category whose descriptions do not start with
    /// "Shaft", labelled with type descriptions from VfdTypeInfo. With no such options, a single
    /// "0" labelled "Standard" is offered. The selection is then read back from the feature string
    /// through GetVfdCodeValue.
    /// </summary>
    protected virtual void SetVFDTypeItems()
    {
        var fCode = _unit.FeatureString.UnitOptions.Cat_VFD_Type;
        if (fCode == "N/A")
        {
            return;
        }
        FansModel.VfdTypeInfo ??= GetVFDTypeData();

        var filterOpts = FeatureStringValues.GetValidOptionsDescriptionDictionary(_unit.FsValues, fCode).Where(w => !w.Value.StartsWith("Shaft"));
        FansModel.VfdTypeOptions = [];

        if (filterOpts.Any())
        {
            foreach (var opt in filterOpts)
            {
                FansModel.VfdTypeOptions.Keys.Add(opt.Key);
                FansModel.VfdTypeOptions[opt.Key] = FansModel.VfdTypeInfo.First(f => f.Code == opt.Key).TypeDescription;
            }
        }
        else
        {
            FansModel.VfdTypeOptions.Keys.Add("0");
            FansModel.VfdTypeOptions["0"] = "Standard";
        }

        VfdTypeItems.Clear();
        FansModel.VfdTypeOptions.ToList().ForEach(pair => VfdTypeItems.Add(pair));

        var useFeatureChar = _unit.FeatureString.FeatureByName(fCode, false);

        SelectedVfdType = FansModel.GetVfdCodeValue(useFeatureChar);
    }

    /// <summary>
    /// A unit is valid only with a fan and motor chosen and no fan selection or performance run
    /// pending.
    /// </summary>
    public override bool Valid()
    {
        return base.Valid() && SelectedFan != null && SelectedFanMotor != null && !RunFanPerf && !RunPerfCalc;
    }

    /// <summary>
    /// Returns immediately when already blocked, which is what stops handlers from re-entering each
    /// other. Otherwise it blocks, marks busy, runs the action and restores both flags, also after
    /// an exception, which is logged, sent as telemetry and shown with the action's method name
    /// instead of being rethrown. Busy returns to its prior value rather than false, so an outer
    /// busy state survives.
    /// </summary>
    protected void RunWithoutUIReaction(Action action)
    {
        if (BlockUIReaction)
        {
            return;
        }

        var originalIsBusyState = IsBusy;
        BlockUIReaction = true;
        IsBusy = true;
        try
        {
            action();
            BlockUIReaction = false;
            IsBusy = originalIsBusyState;
        }
        catch (Exception ex)
        {
            BlockUIReaction = false;
            IsBusy = originalIsBusyState;

            Result rv = new();
            rv.Codes.Add("FanEvents", 0);
            Log.Error(ex, "[FanEnabledViewModel.RunWithoutUIReaction(" + action.Method.Name + ")]");
            TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "FanEnabledUnitViewModel.RunWithoutUIReaction", AppSettings, _serviceProvider);
            rv.IsError = true;
            rv.Error = ex;
            rv.Message = action.Method.Name + ": " + ex.Message;
            rv.Title = "Fan Selection Error:";
            rv.FeatureStrings.Add(_unit.FeatureString.FullFeatureString);
            rv.Data = _unit.OperatingConditions;
            ShowErrorMessage(rv);
        }
    }

    /// <summary>
    /// Matches the motor size option of the current motor HP category, else takes the first row; an
    /// empty motor list makes First throw.
    /// </summary>
    protected virtual void SetSelectedMotorFromFeatureString()
    {
        SelectedFanMotor = FanMotors.FirstOrDefault(m => m.MotorSizeFeatureValue == _unit.FeatureString.FeatureByName(GetSelectedMotorHPCode(), false)) ?? FanMotors.First();
    }

    protected virtual string GetMotorConfigCode()
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// Returns the named component of the matrix value for the category's current option, or an
    /// empty string when the option has no matrix value; the category must exist in
    /// FeatureMatrixItems and the component key in that value.
    /// </summary>
    protected string GetCurrentMatrixComponentForFeatureCode(string featureCode, string componentName)
    {
        var option = _unit.FeatureString.FeatureByName(featureCode, false);
        var matrixValue = FeatureMatrixItems.FirstOrDefault(m => m.FeatureCode == featureCode)!.FeatureValues.FirstOrDefault(v => v.FeatureValue == option);

        return matrixValue != null ? matrixValue.Components[componentName] : "";
    }

    public void DisplayComponent(ComponentModel ctModel)
    {
        DisplayComponent(ctModel.Id);
    }

    protected virtual void Undo()
    {
    }

    /// <summary>
    /// Works only while RunPerfCalc is set, clearing it first so a second call does nothing until
    /// the next change; on failure it is set again and an error result returned. On success, or
    /// with nothing pending, the result is null. Sections are built from the last EngineResult, and
    /// SBR or sound reports are opened when the settings ask for them.
    /// </summary>
    public override Result GetPerformanceSummary()
    {
        Result? result = null;

        if (RunPerfCalc)
        {
            RunPerfCalc = false;

            try
            {
                IsBusy = true;
                UnitHasHeat = GetUnitHasHeat();

                GetUnitPerfData(EngineResult);
                GetCoolingPerfData(EngineResult);

                if (UnitHasHeat)
                {
                    GetHeatingPerfData(EngineResult);
                }

                GetRatingPerfData(EngineResult);
                // This produces a report that must be included with SBR

                if (AppSettings.OrderSettings.SBR)
                {
                    _snackbarUpdate.Clear();
                    _snackbarUpdate.Content = "Generating SBR reports";
                    Messenger.Send(new SnackbarUpdateMessage(_snackbarUpdate));

                    //Open SBR reports
                    EngineResult.UnitOutput.SysbalReports.ForEach(r => Messenger.Send(new OutputRptShowMessage(r)));
                }

                if (AppSettings.ShowSoundDebugReport && EngineResult.UnitOutput.SoundReports.Any())
                {
                    _snackbarUpdate.Clear();
                    _snackbarUpdate.Content = "Generating Sound report";
                    Messenger.Send(new SnackbarUpdateMessage(_snackbarUpdate));

                    //Open Sound reports
                    EngineResult.UnitOutput.SoundReports.ForEach(r => Messenger.Send(new OutputRptShowMessage(r)));
                }

                SaveCmd?.NotifyCanExecuteChanged();
            }
            catch (Exception ex)
            {
                RunPerfCalc = true;
                Log.Error(ex, "[FanEnabledUnitViewModel.GetPerformanceSummary]");
                TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "FanEnabledUnitViewModel.GetPerformanceSummary", AppSettings, _serviceProvider);
                result = new Result(true, "Performance Summary Calculation")
                {
                    Message = FormatLogMsg("There was an error running performance calculations; contact ECat support", ex),
                    Data = _unit.OperatingConditions,
                    Error = ex
                };
                result.FeatureStrings.Add(_unit.FeatureString.FullFeatureString);
                ShowErrorMessage(result);
            }
            finally
            {
                IsBusy = false;
            }
        }

        return result;
    }

    /// <summary>
    /// A row is added only for values the report has, and the rating section is shown when at least
    /// one row was added.
    /// </summary>
    protected virtual void GetRatingPerfData(EngineResult engRes)
    {
        PerfRatingData.Clear();
        ShowPerfRating = false;

        var tempVal = engRes.ReportDictionary.GetValue(ReportDictionaryEnergyEfficiency.CoolingCapacity);
        if (!string.IsNullOrEmpty(tempVal))
        {
            PerfRatingData.Add(new PerformanceData() { Name = "Cooling Capacity (MBH)", Value = tempVal ?? "" });
            ShowPerfRating = true;
        }

        tempVal = engRes.ReportDictionary.GetValue(ReportDictionaryEnergyEfficiency.EER_UnitCoolingModeRatedAHRI);
        if (!string.IsNullOrEmpty(tempVal))
        {
            PerfRatingData.Add(new PerformanceData() { Name = "Cooling EER", Value = tempVal ?? "" });
            ShowPerfRating = true;
        }

        tempVal = engRes.ReportDictionary.GetValue(ReportDictionaryEnergyEfficiency.IEER_UnitCoolingModeRatedAHRI);
        if (!string.IsNullOrEmpty(tempVal))
        {
            PerfRatingData.Add(new PerformanceData() { Name = "Cooling IEER", Value = tempVal ?? "" });
            ShowPerfRating = true;
        }

        tempVal = engRes.ReportDictionary.GetValue(ReportDictionaryEnergyEfficiency.EER_UnitCoolingModeOperating);
        if (!string.IsNullOrEmpty(tempVal))
        {
            PerfRatingData.Add(new PerformanceData() { Name = "Application EER @ Op Conditions", Value = tempVal ?? "" });
            ShowPerfRating = true;
        }
    }

    /// <summary>
    /// True when any of the six heat sources is present; GetPerformanceSummary uses it to decide
    /// whether heating rows are built.
    /// </summary>
    public bool GetUnitHasHeat()
    {
        return _unit.HasWaterSourceHeatPump || _unit.HasAirSourceHeatPump || _unit.HasGasHeat || _unit.HasElectricHeat || _unit.HasSteamHeat || _unit.HasHotWaterHeat;
    }
    /// <summary>
    /// Altitude comes from the unit; both static pressures come from the engine report in inches of
    /// water gauge.
    /// </summary>
    protected virtual void GetUnitPerfData(EngineResult engRes)
    {
        PerfUnitData.Clear();
        PerfUnitData.Add(new PerformanceData() { Name = "Site Altitude", Value = $"{_unit.Altitude} ft" });
        PerfUnitData.Add(new PerformanceData() { Name = "External", Value = engRes.ReportDictionary.GetValue(ReportDictionaryUnitInformation.SupplyFanExternalStaticPressure) + " in. wg" });
        PerfUnitData.Add(new PerformanceData() { Name = "Total", Value = engRes.ReportDictionary.GetValue(ReportDictionaryStaticPressure.SupplyFanTotalStaticPressure) + " in. wg" });
    }

    /// <summary>
    /// Serializes the last engine report, or returns an empty string when there is no result or
    /// report yet.
    /// </summary>
    protected override string GetUnitPerformanceValues()
    {
        return EngineResult?.ReportDictionary?.Serialize() ?? "";
    }

    #region INavigableViewModel
    public override void OnNavigatedTo(object parameter = null)
    {
        // Clears the status bar and sends an IsDialogOpen change message before base navigation;
        // OnNavigatingFrom sends the reverse pair of flags.
        ShowStatusBarMessage(null, "");
        Messenger.Send(new IsDialogPropertyChangedMessage(this, nameof(MainViewModel.IsDialogOpen), false, true));
        base.OnNavigatedTo(parameter);
    }

    public override void OnNavigatingFrom(object parameter = null)
    {
        //Prevent from permanently removing SB12 while the filter widget is up
        CanFilterCategories = false;
        Messenger.Send(new IsDialogPropertyChangedMessage(this, nameof(MainViewModel.IsDialogOpen), true, false));

        //Only navigate from in the SplitUnitViewModel, don't cause a circular loop to occur
        if (SplitOwner == null)
        {
            base.OnNavigatingFrom(parameter);
        }
    }

    #endregion

    /// <summary>
    /// Heat pump rows can appear together with one other heat type; of gas, electric, hot water and
    /// steam only the first present, in that order, adds capacity and air temperature rows, while
    /// the heating type row appears for any of them. A heat pump without a total capacity entry
    /// shows "Not Operational".
    /// </summary>
    protected virtual void GetHeatingPerfData(EngineResult engRes)
    {
        PerfHeatingData.Clear();
        PerfHeatingData.Add(new PerformanceData() { Name = "Heating CFM", Value = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingGeneral.MixedAirAirFlowRate) ?? "" });

        string dB;
        string wB;

        if (_unit.HasAirSourceHeatPump || _unit.HasWaterSourceHeatPump)
        {
            PerfHeatingData.Add(new PerformanceData() { Name = "Heat Pump", Value = "" });
            string cap = engRes.ReportDictionary.ContainsKey(ReportDictionaryHeatPump.TotalCapacity) ? engRes.ReportDictionary.GetValue(ReportDictionaryHeatPump.TotalCapacity) + " MBH" : "Not Operational";

            PerfHeatingData.Add(new PerformanceData() { Name = "Total Capacity", Value = cap });
            dB = engRes.ReportDictionary.GetValue(ReportDictionaryHeatPump.EnteringAirDryBulb);
            wB = engRes.ReportDictionary.GetValue(ReportDictionaryHeatPump.EnteringAirWetBulb);
            PerfHeatingData.Add(new PerformanceData() { Name = "Entering Air", Value = dB + " °F DB/" + wB + " °F WB" });
            dB = engRes.ReportDictionary.GetValue(ReportDictionaryHeatPump.LeavingAirDryBulb);
            wB = engRes.ReportDictionary.GetValue(ReportDictionaryHeatPump.LeavingAirWetBulb);
            PerfHeatingData.Add(new PerformanceData() { Name = "Leaving Air", Value = dB + " °F DB/" + wB + " °F WB" });
        }

        if (_unit.HasGasHeat || _unit.HasElectricHeat || _unit.HasHotWaterHeat || _unit.HasSteamHeat)
        {
            PerfHeatingData.Add(new PerformanceData() { Name = "Heating Type", Value = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingGeneral.HeatDescription) ?? "" });
        }

        if (_unit.HasGasHeat)
        {
            PerfHeatingData.Add(new PerformanceData() { Name = "Input", Value = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.CapacityInputMBH) + " MBH" });
            PerfHeatingData.Add(new PerformanceData() { Name = "Total Capacity", Value = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.CapacityOutputMBH) + " MBH" });
            dB = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.HeaterEnteringAirDryBulb);
            wB = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.HeaterEnteringAirWetBulb);
            PerfHeatingData.Add(new PerformanceData() { Name = "Entering Air", Value = dB + " °F DB/" + wB + " °F WB" });
            dB = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.HeaterLeavingAirDryBulb);
            wB = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.HeaterLeavingAirWetBulb);
            PerfHeatingData.Add(new PerformanceData() { Name = "Leaving Air", Value = dB + " °F DB/" + wB + " °F WB" });
        }
        else if (_unit.HasElectricHeat)
        {
            PerfHeatingData.Add(new PerformanceData() { Name = "Total Capacity", Value = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionElectricHeat.CapacityOutput_kW) + " kW" });
            dB = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionElectricHeat.HeaterEnteringAirDryBulb);
            wB = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionElectricHeat.HeaterEnteringAirWetBulb);
            PerfHeatingData.Add(new PerformanceData() { Name = "Entering Air", Value = dB + " °F DB/" + wB + " °F WB" });
            dB = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionElectricHeat.HeaterLeavingAirDryBulb);
            wB = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionElectricHeat.HeaterLeavingAirWetBulb);
            PerfHeatingData.Add(new PerformanceData() { Name = "Leaving Air", Value = dB + " °F DB/" + wB + " °F WB" });

        }
        else if (_unit.HasHotWaterHeat)
        {
            PerfHeatingData.Add(new PerformanceData() { Name = "Total Capacity", Value = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.CapacityTotal) + " MBH" });
            dB = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.CoilEnteringAirDryBulb);
            wB = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.CoilEnteringAirWetBulb);
            PerfHeatingData.Add(new PerformanceData() { Name = "Entering Air", Value = dB + " °F DB/" + wB + " °F WB" });
            dB = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.CoilLeavingAirDryBulb);
            wB = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.CoilLeavingAirWetBulb);
            PerfHeatingData.Add(new PerformanceData() { Name = "Leaving Air", Value = dB + " °F DB/" + wB + " °F WB" });
        }
        else if (_unit.HasSteamHeat)
        {
            PerfHeatingData.Add(new PerformanceData() { Name = "Total Capacity", Value = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.CapacityOutput_MBH) + " MBH" });
            dB = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.HeaterEnteringAirDryBulb);
            wB = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.HeaterEnteringAirWetBulb);
            PerfHeatingData.Add(new PerformanceData() { Name = "Entering Air", Value = dB + " °F DB/" + wB + " °F WB" });
            dB = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.HeaterLeavingAirDryBulb);
            wB = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.HeaterLeavingAirWetBulb);
            PerfHeatingData.Add(new PerformanceData() { Name = "Leaving Air", Value = dB + " °F DB/" + wB + " °F WB" });
        }
    }

    /// <summary>
    /// The first row is the header naming the Gross and Net columns; temperature rows reuse those
    /// columns for dry bulb and wet bulb, and latent capacity has only a net value.
    /// </summary>
    protected virtual void GetCoolingPerfData(EngineResult engRes)
    {
        PerfCoolingData.Clear();
        PerfCoolingData.Add(new CoolingModel() { Name = "", GrossValue = "Gross", NetValue = "Net" });
        PerfCoolingData.Add(new CoolingModel("Total Capacity", engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitCapacityTotalGross) + " MBH", engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitCapacityTotalNet) + " MBH"));
        PerfCoolingData.Add(new CoolingModel("Sensible Capacity", engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitCapacitySensibleGross) + " MBH", engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitCapacitySensibleNet) + " MBH"));
        PerfCoolingData.Add(new CoolingModel("Latent Capacity", "", engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitLatentCapacity) + " MBH"));
        PerfCoolingData.Add(new CoolingModel("Mixed Air Temp", engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.MixedAirDryBulb) + " °F DB", engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.MixedAirWetBulb) + " °F WB"));
        PerfCoolingData.Add(new CoolingModel("Entering Air Temp", engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.CoolingCoilEnteringDryBulb) + " °F DB", engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.CoolingCoilEnteringWetBulb) + " °F WB"));
        PerfCoolingData.Add(new CoolingModel() { Name = "Lv Air Temp (Coil)", GrossValue = engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.CoolingCoilLeavingDryBulb) + " °F DB", NetValue = engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.CoolingCoilLeavingWetBulb) + " °F WB" });
        PerfCoolingData.Add(new CoolingModel() { Name = "Lv Air Temp (Unit)", GrossValue = engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitLeavingAirDryBulb) + " °F DB", NetValue = engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitLeavingAirWetBulb) + " °F WB" });
    }

    /// <summary>
    /// Components are loaded later through the dispatcher with BeginInvoke, and only for units that
    /// are neither being repriced nor split, so IsBusy has already been cleared when
    /// GetComponentsForUnit runs.
    /// </summary>
    public override void SetData(object data)
    {
        try
        {
            IsBusy = true;
            base.SetData(data);

            if (!_isRepricing && !IsSplitUnit)
            {
                System.Windows.Application.Current.Dispatcher.BeginInvoke(() =>
                {
                    GetComponentsForUnit();
                });
            }
        }
        finally
        {
            IsBusy = false;
        }
    }

    //Only used when filtering feature categories so it includes selectable options
    public override ObservableCollection<FeatureStringCategory> GetFeatureCategories()
    {

        ObservableCollection<FeatureStringCategory> cats;

        // A split unit offers only categories with at least one option selectable for splits, and
        // locks with a note any category whose code occurs in the restriction string; other units
        // use the base list.
        if (IsSplitUnit)
        {
            string restrictedCagegories = EcatRepo.GetSplitCategoryRestrictions(FsValues.FsString.FsType.ToString(), FsValues.FsString.Gen);

            var splitCategories = new ObservableCollection<FeatureStringCategory>();
            foreach (var fc in FSInfo.FeatureCategories.Where(fc => fc.Options.Any(o => o.IsFeatureSelectableForSplits)))
            {
                splitCategories.Add(fc);
            }
            cats = splitCategories;

            cats.ForEach(fc =>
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
            cats = base.GetFeatureCategories();
        }

        return cats;
    }

    public override ObservableCollection<FeatureStringCategory> GetModelCategories()
    {
        ObservableCollection<FeatureStringCategory> cats;

        // Same split filtering and locking as GetFeatureCategories, applied to model categories.
        if (IsSplitUnit)
        {
            string restrictedCagegories = EcatRepo.GetSplitCategoryRestrictions(FsValues.FsString.FsType.ToString(), FsValues.FsString.Gen);
            var splitCategories = new ObservableCollection<FeatureStringCategory>();
            foreach (var fc in FSInfo.ModelCategories.Where(fc => fc.Options.Any(o => o.IsFeatureSelectableForSplits)))
            {
                splitCategories.Add(fc);
            }
            cats = splitCategories;

            cats.ForEach(fc =>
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
            cats = base.GetModelCategories();
        }

        return cats;
    }

    #region Heat Staging
    public override void ShowSpaDialog()
    {
        ShowControlsSpaDialog();
    }

    /// <summary>
    /// Shows the validation message with an OK/Cancel prompt and returns the button choice under
    /// the "msgbox" code for the caller to act on; nothing else is changed here.
    /// </summary>
    public virtual Result OnFanSelectionError(FanValidationResult fanValRes)
    {
        Result rv = new();

        StringBuilder sb = new();
        sb.AppendLine(fanValRes.Message);
        sb.AppendLine();
        sb.Append("Press OK to use the defaults, Cancel to reselect new fans.");

        MessageBoxResult res = ((IMessageBoxService)AppService.GetInstance().ServiceProvider.GetService(typeof(IMessageBoxService))).ShowMessageBox(sb.ToString(), "ECat 6 Information", MessageBoxButton.OkCancel);
        rv.Codes.Add("msgbox", (int)res);

        return rv;
    }

    /// <summary>
    /// Recomputes mixed air only when the unit manager asks for it, then validates and runs
    /// performance. Warnings are shown and set the "heat-cool" code; when requested, each component
    /// whose id is 4, 6, 7 or 9 must pass CheckForValidHeater, and the first failure becomes the
    /// error result. Exceptions are logged and returned, not shown.
    /// </summary>
    public virtual Result PreFanAvailabilityCheck(bool runHeatStaging)
    {
        Result rv = new();
        rv.Codes.Add("hasheatstaging", 0);

        try
        {
            InitializeUnitManager();
            if (UnitManager.MustCalculateMixedAir())
            {
                CalculateConditions();
            }

            var validationGroup = UnitManager.RunPreBuildValidation();
            validationGroup.AddValidationResults(UnitManager.RunPerformance());
            if (validationGroup.HighestValidationResult == ValidationEnum.Warning)
            {
                ((IMessageBoxService)AppService.GetInstance().ServiceProvider.GetService(typeof(IMessageBoxService))).ShowMessageBox(validationGroup.ValidationMessages, "Fan Validation Check", MessageBoxButton.OK);
                rv.Codes["heat-cool"] = 0;
            }

            if (runHeatStaging && !rv.IsError)
            {
                int[] heatTypes = [4, 6, 7, 9];
                var heatComponents = ComponentList.Where(cm => heatTypes.Contains(cm.Id)).ToList();

                if (heatComponents?.Count > 0)
                {
                    foreach (var cm in heatComponents)
                    {
                        Result res = ((IHeatStagingComponent)_compDict[cm.Id]).CheckForValidHeater();
                        if (res.IsError)
                        {
                            throw new Exception(res.Message);
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            rv.IsError = true;
            rv.Error = ex;
            rv.Message = ex.Message;
            rv.Title = "Pre Fan Availability Check";
            rv.FeatureStrings.Add(_unit.FeatureString.FullFeatureString);
            rv.Data = _unit.OperatingConditions;
            Log.Error(ex, "[PreFanAvailabilityCheck]");
        }

        return rv;
    }

    private void OnPerformanceDictionaryChanged(object s, DictionaryEventArgs e)
    {
        UpdateFeatureStringFromPerformance(e);
    }

    #endregion
}
#pragma warning restore CS8625, CS8618, CS8602, CS8603
