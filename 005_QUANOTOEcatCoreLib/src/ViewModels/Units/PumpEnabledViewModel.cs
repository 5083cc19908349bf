/*
 * Drives the pump section of a unit page: it turns the unit's F3A feature-code matrix and the
 * order's saved pump details into option lists for pump configuration, pump, motor, VFD type, VFD
 * quantity and motor efficiency, and writes user choices back into the unit's feature string
 * values. SetData loads the components of the current F3A value into _comps and picks a pump
 * scope. The scope change fills the configuration list and calls RefreshPumpSelectionSystem, which
 * restores the saved configuration and pump, then the VFD and efficiency selections. Selections
 * cascade through property setters: a configuration fills the pump list, a pump fills the motor
 * list, and a motor fills RPM, voltage and price. Handlers check IsInitializing so that restoring
 * saved choices neither writes to the feature string nor marks the unit modified; only user-driven
 * changes do.
 */
using QUANOTO.Domain.Extension;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Interface;
using CommunityToolkit.Mvvm.Input;
using MaterialDesignExtensions.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MaterialDesignThemes.Wpf;
using Serilog;
using System.Windows.Threading;
using QUANOTO.Unit.Services.Models;
using System.Windows;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.AppServices;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units
{
    /// <summary>
    /// Represents the <see cref="UnitViewModelBase"/> for a pump level pump select.
    /// </summary>
    public class PumpEnabledViewModel : UnitViewModelBase
    {
        /// <summary>
        /// Component names used as keys into the F3A matrix components and into _comps.
        /// </summary>
        protected const string PUMP_QUANTITY = "PumpQuantity";
        protected const string MOTOR_EFFICIENCY = "MotorEfficiency";
        protected const string VFD_QUANTITY = "VFDQuantity";
        protected const string PUMP_CONFIGURATION = "PumpConfiguration";
        protected const string VFD_TYPE = "VFDType";

        /// <summary>
        /// The unit's feature code matrix. Every option-list builder takes its item whose
        /// FeatureCode is F3A, and First throws if that item is absent. GetPumpDefault reloads it
        /// from the feature string before writing.
        /// </summary>
        protected List<FeatureCodeMatrix> _matrixItems;
        /// <summary>
        /// Maps component name to value for the unit's current F3A feature value and is set in
        /// SetData. The Get*Data methods read its PumpConfiguration entry, so it must be set before
        /// they run. GetPumpDefault overwrites its entries.
        /// </summary>
        protected Dictionary<string, string> _comps;
        protected bool _updateFSV;
        protected bool _runPumpPerf = true;
        protected double _gpm;
        protected double _pd;
        protected decimal _motorPrice;
        protected string _savedPumpFS;
        protected string _newPumpFS;
        protected bool _unitHasPump = false;
        protected bool _pumpHasVFD = false;
        protected string _pumpTypesLabel = "Building";

        /// <summary>
        /// The motor efficiencies list.
        /// </summary>
        public ObservableCollection<MotorEffListItem> AvailableMotorEff { get; set; } = [];

        /// <summary>
        /// The pump calculate configuration list.
        /// </summary>
        public ObservableCollection<PumpConfigItem> AvailablePumpConfigs { get; set; } = [];

        /// <summary>
        /// The pump calculate pump list.
        /// </summary>
        public ObservableCollection<PumpListItem> AvailablePumpsList { get; set; } = [];

        /// <summary>
        /// The pump calculate motor list.
        /// </summary>
        public ObservableCollection<IMotor> AvailableMotorsList { get; set; } = [];

        /// <summary>
        /// The available VFD quantity list.
        /// </summary>
        public ObservableCollection<string> AvailableVfdQty { get; set; } = [];

        /// <summary>
        /// The available VFD types list.
        /// </summary>
        public ObservableCollection<VFDTypeListItem> AvailableVfdTypes { get; set; } = [];

        /// <summary>
        /// The available voltage list.
        /// </summary>
        public ObservableCollection<string> AvailableVoltageList { get; set; } = [];

        /// <summary>
        /// Gets/Sets a value indicating whether the pump performance still needs to run.
        /// </summary>
        public bool RunPumpPerf { get => _runPumpPerf; set => SetProperty(ref _runPumpPerf, value); }

        /// <summary>
        /// The Building and Recirculating pump types.
        /// </summary>
        protected ObservableCollection<INavigationItem> _unitPumpTypes = [];

        /// <summary>
        /// The Entering water gpm load.
        /// </summary>
        public double GPM { get => _gpm; set => SetProperty(ref _gpm, value); }

        /// <summary>
        /// The Entering water PD load.
        /// </summary>
        public double PD { get => _pd; set => SetProperty(ref _pd, value); }

        /// <summary>
        /// The pump types label for this particular unit's building/recirculating . Chilled water or Chilled/Hot water.
        /// </summary>
        public string PumpTypesLabel { get => _pumpTypesLabel; set => SetProperty(ref _pumpTypesLabel, value); }

        /// <summary>
        /// The motor price.
        /// </summary>
        public decimal MotorPrice { get => _motorPrice; set => SetProperty(ref _motorPrice, value); }

        /// <summary>
        /// The saved pump feature string.
        /// </summary>
        public string SavedPumpFS { get => _savedPumpFS; set => SetProperty(ref _savedPumpFS, value); }

        /// <summary>
        /// The new pump feature string.
        /// </summary>
        public string NewPumpFS { get => _newPumpFS; set => SetProperty(ref _newPumpFS, value); }

        /// <summary>
        /// Gets/Sets a value indicating if the unit has a pump.
        /// </summary>
        public bool UnitHasPump { get => _unitHasPump; set { if (SetProperty(ref _unitHasPump, value) && _unitHasPump) InitializePumpUI(); } }

        /// <summary>
        /// Gets/Sets a value indicating if the pump has a VFD.
        /// </summary>
        public bool PumpHasVFD { get => _pumpHasVFD; set => SetProperty(ref _pumpHasVFD, value); }

        /// <summary>
        /// The selected motor efficiency.
        /// </summary>
        public MotorEffListItem SelectedMotorEff { get => _selMotorEff; set { if (SetProperty(ref _selMotorEff, value) && value is not null) OnSelectedMoterEfficiencyChanged(); } }

        protected MotorEffListItem _selMotorEff;

        /// <summary>
        /// The selected pump configuration.
        /// </summary>
        public PumpConfigItem SelectedPumpConfig { get => _selectedPumpConfig; set { if (SetProperty(ref _selectedPumpConfig, value) && value is not null) OnSelectedPumpConfigChanged(); } }

        protected PumpConfigItem _selectedPumpConfig;

        /// <summary>
        /// The selected pump.
        /// </summary>
        public PumpListItem SelectedPump { get => _selectedPump; set { if (SetProperty(ref _selectedPump, value) && value is not null) OnSelectedPumpChanged(); } }

        private PumpListItem _selectedPump;

        /// <summary>
        /// The selected motor.
        /// </summary>
        public IMotor SelectedMotor { get => _selectedMotor; set { if (SetProperty(ref _selectedMotor, value) && value is not null) OnSelectedMotorChanged(); } }

        private IMotor _selectedMotor;

        /// <summary>
        /// The selected number of VFDs.
        /// </summary>
        public string SelectedVfdQty { get => _selectedVfdQty; set { if (SetProperty(ref _selectedVfdQty, value) && value is not null) OnSelecedVfdQtyChanged(); } }

        protected string _selectedVfdQty;

        /// <summary>
        /// The selected VFD type.
        /// </summary>
        public VFDTypeListItem SelectedVfdType { get => _selectedVfdType; set { if (SetProperty(ref _selectedVfdType, value) && value is not null) OnSelectedVFDTypeChanged(); } }

        protected VFDTypeListItem _selectedVfdType;

        /// <summary>
        /// The selected voltage.
        /// </summary>
        public string SelectedVoltage { get => _selectedVoltage; set => SetProperty(ref _selectedVoltage, value); }

        protected string _selectedVoltage;

        /// <summary>
        /// Gets/Sets the <see cref="ObservableCollection{T}"/> of a <see cref="INavigationItem"/> for the building and recirculating pump types.
        /// </summary>
        public ObservableCollection<INavigationItem> UnitPumpTypes { get => _unitPumpTypes; set => SetProperty(ref _unitPumpTypes, value); }

        /// <summary>
        /// The selected pump scope. Building or Recirculating.
        /// </summary>
        public PumpScopeEnum SelectedPumpScope { get => _selectedPumpScope; set { if (SetProperty(ref _selectedPumpScope, value)) OnSelectedPumpScopeChanged(); } }

        private PumpScopeEnum _selectedPumpScope;

        /// <summary>
        /// The selected motor RPM.
        /// </summary>
        public double? SelectedRPM { get => _selectedRPM; set { if (SetProperty(ref _selectedRPM, value)) OnSelectedRPMChanged(); } }

        protected double? _selectedRPM;

        /// <summary>
        /// Passed to the telemetry call when a pump configuration change fails.
        /// </summary>
        private readonly IServiceProvider _serviceProvider;

        /// <summary>
        /// Gets/Sets the <see cref="ObservableCollection{T}"/> of a double.
        /// </summary>
        public ObservableCollection<double?> AvailableRPMList { get; set; } = [];

        #region Commands

        /// <summary>
        /// Gets/Sets the value for CalculateCmd.
        /// </summary>
        public IRelayCommand CalculateCmd { get; set; }

        /// <summary>
        /// Gets/Sets the value for DefaultsCmd.
        /// </summary>
        public IRelayCommand DefaultsCmd { get; set; }

        /// <summary>
        /// Gets/Sets the value for UndoCmd.
        /// </summary>
        public IRelayCommand UndoCmd { get; set; }

        /// <summary>
        /// Gets/Sets the value for PreviewCmd.
        /// </summary>
        public IRelayCommand PreviewCmd { get; set; }

        #endregion Commands

        /// <summary>
        /// Initializes a new instance of the <see cref="PumpEnabledViewModel"/>.
        /// </summary>
        public PumpEnabledViewModel()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PumpEnabledViewModel"/>.
        /// </summary>
        public PumpEnabledViewModel(string pageTitle, UnitBase unit = null) : base(pageTitle, unit)
        {
            // Stays true through construction. SetData sets it again and clears it in its finally
            // block, and only after that do selections write to the feature string.
            IsInitializing = true;
            // F3A is the pump feature code whose matrix supplies every option list in this class.
            _matrixItems = [.. UnitRepo.GetMatrixForFeatureString(unit.FeatureString)];
            Tag = "CH #1";

            CalculateCmd = new RelayCommand(Calculate);
            DefaultsCmd = new RelayCommand(RestoreDefaults);
            UndoCmd = new RelayCommand(Undo);
            PreviewCmd = new RelayCommand(Preview);


            // Resolves the user from the application's service provider when the base class left
            // it null. The telemetry call in OnSelectedPumpConfigChanged reads User.AuthedInfo.
            if (User is null)
            {
                User = (IQuanotoUser)AppService.GetInstance().ServiceProvider.GetService(typeof(IQuanotoUser));
            }

            _serviceProvider = AppService.GetInstance().ServiceProvider;
        }

        /// <summary>
        /// The repricing view model: the unit's pump matrix, which SetData reads, and nothing else.
        /// </summary>
        public PumpEnabledViewModel(UnitBase unit, bool isRepricing) : base(unit, isRepricing)
        {
            // Loaded the same way as in the page constructor, so SetData can find the F3A
            // components.
            _matrixItems = [.. UnitRepo.GetMatrixForFeatureString(unit.FeatureString)];
        }

        /// <summary>
        /// Finalizes instances of the <see cref="PumpEnabledViewModel"/>
        /// </summary>
        ~PumpEnabledViewModel()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Deactivating and unregistering from the messenger first keeps messages from
                // reaching the instance while its collections are released.
                IsActive = false;
                Messenger.UnregisterAll(this);
                CalculateCmd = null;
                DefaultsCmd = null;
                UndoCmd = null;
                PreviewCmd = null;
                AvailableRPMList = null;
                AvailableMotorEff = null;
                AvailablePumpConfigs = null;
                AvailablePumpsList = null;
                AvailableMotorsList = null;
                AvailableVfdQty = null;
                AvailableVfdTypes = null;
                AvailableVoltageList = null;
                UnitPumpTypes = null;
            }
            // Base cleanup runs on both the disposing and the finalizer paths.
            base.Dispose(disposing);
        }

        /// <summary>
        /// The body is empty and virtual, so CalculateCmd does nothing unless a derived class
        /// overrides this.
        /// </summary>
        protected virtual void Calculate()
        {

        }

        protected virtual void GetMotorEfficiencyData()
        {
            // Rebuilt from scratch on each call. The efficiency options are looked up with only
            // the current pump configuration as the filter key, so another configuration can yield
            // a different list.
            AvailableMotorEff.Clear();

            Dictionary<string, string> Comps = new()
            {
                { PUMP_CONFIGURATION, _comps[PUMP_CONFIGURATION] }
            };

            // First throws if the matrix has no F3A item. GetValue returns the MotorEfficiency
            // values as strings, and each one is wrapped in a list item.
            List<string> values = _matrixItems.First(f => f.FeatureCode == "F3A").GetMatrixComponents(Comps).GetValue(MOTOR_EFFICIENCY);

            foreach (string item in values)
            {
                AvailableMotorEff.Add(new MotorEffListItem(item));
            }
        }

        protected decimal GetMotorPrice()
        {
            // Returns the same fixed amount for every motor. OnSelectedMotorChanged assigns it to
            // MotorPrice.
            return 888_888.88m;
        }

        protected virtual void GetPumpConfigData()
        {
            AvailablePumpConfigs.Clear();

            // No filter is passed here, so every pump configuration in the F3A matrix is offered.
            List<string> values = _matrixItems.First(f => f.FeatureCode == "F3A").GetMatrixComponents().GetValue(PUMP_CONFIGURATION);

            foreach (string value in values)
            {
                // Matrix values must be exact PumpConfigurationEnum names. Enum.Parse throws on
                // any other string, which stops the list partway.
                PumpConfigurationEnum item = (PumpConfigurationEnum)Enum.Parse(typeof(PumpConfigurationEnum), value);

                AvailablePumpConfigs.Add(new PumpConfigItem(item));
            }
        }

        protected void GetPumpDefault(PumpConfigurationEnum config)
        {
            // Resets _comps to the defaults for the chosen configuration: a standard VFD type,
            // high efficiency and one pump.
            _comps[PUMP_CONFIGURATION] = config.ToString();
            _comps[VFD_TYPE] = "Standard";
            _comps[MOTOR_EFFICIENCY] = "High";
            _comps[PUMP_QUANTITY] = "1";

            // Two single pumps set no VFD quantity, so whatever quantity _comps already held is kept.
            switch (config)
            {

                case PumpConfigurationEnum.SinglePump:
                    _comps[VFD_QUANTITY] = "1";
                    break;

                case PumpConfigurationEnum.DualArmPumps:
                    _comps[VFD_QUANTITY] = "2";
                    break;

                case PumpConfigurationEnum.TwoSinglePumps:
                    break;
            }

            // The matrix is reloaded before the lookup so that it reflects the unit's current
            // feature string.
            _matrixItems = [.. UnitRepo.GetMatrixForFeatureString(Unit.FeatureString)];

            // Looks up the F3A feature value whose components match the updated _comps and writes
            // it as the unit's F3A category value. For example, choosing DualArmPumps sets
            // VFDQuantity to 2 and stores whichever F3A value the matrix maps those components to.
            Unit.FsValues.SetCategoryValue("F3A", _matrixItems.First(f => f.FeatureCode == "F3A").GetFeatureValueFromComponents(_comps));
        }

        /// <summary>
        /// Gets instructional label information.
        /// </summary>
        /// <remarks>
        /// This string is instructional for the user.
        /// </remarks>
        /// <returns>A Tag given to the pump.</returns>
        protected virtual string GetPumpLabelInfo()
        {
            // The base version gives an empty label, so SavedPumpFS and NewPumpFS only show text
            // when a derived class overrides this.
            return "";
        }

        protected virtual void GetVfdQtyData()
        {
            AvailableVfdQty.Clear();

            Dictionary<string, string> Comps = new()
            {
                { PUMP_CONFIGURATION, _comps[PUMP_CONFIGURATION] }
            };

            // Uses the same configuration-only filter as the other option lists.
            List<string> values = _matrixItems.First(f => f.FeatureCode == "F3A").GetMatrixComponents(Comps).GetValue(VFD_QUANTITY);

            // The whole list of quantity strings is added in one call. OnSelectedVFDTypeChanged
            // later picks the first entry other than 0 from it.
            AvailableVfdQty.Add(values);
        }

        protected virtual void GetVfdTypeData()
        {
            AvailableVfdTypes.Clear();

            Dictionary<string, string> Comps = new()
            {
                { PUMP_CONFIGURATION, _comps[PUMP_CONFIGURATION] }
            };

            // These are the VFD types for the current configuration. OnSelecedVfdQtyChanged looks
            // for the one whose MatrixValue is None when the quantity is 0.
            List<string> values = _matrixItems.First(f => f.FeatureCode == "F3A").GetMatrixComponents(Comps).GetValue(VFD_TYPE);
            foreach (string item in values)
            {
                AvailableVfdTypes.Add(new VFDTypeListItem(item));
            }
        }

        /// <summary>
        /// Sets the initial Unit Selected Pump text label in the UI.
        /// </summary>
        protected virtual void InitializePumpUI()
        {
            // Called from the UnitHasPump setter only when the value changes to true, so the
            // navigation items are rebuilt once for each change into a unit with a pump.
            SetPumpTypeNavigationItems();
            NewPumpFS = GetPumpLabelInfo();
        }

        protected virtual void OnSelectedMotorChanged()
        {
            // Each motor offers only its nominal RPM and one voltage entry, so both lists hold a
            // single item that is selected right away.
            AvailableRPMList.Clear();
            AvailableRPMList.Add(SelectedMotor.RPM_nominal);
            SelectedRPM = SelectedMotor.RPM_nominal;

            AvailableVoltageList.Clear();
            // Formatted as voltage/phase/frequency. For example, a motor with Voltage 460, Phase 3
            // and Frequency_nominal 60 gives 460/3/60.
            AvailableVoltageList.Add($"{SelectedMotor.Voltage}/{SelectedMotor.Phase}/{SelectedMotor.Frequency_nominal}");
            SelectedVoltage = AvailableVoltageList.FirstOrDefault();

            MotorPrice = GetMotorPrice();

            // While saved selections are being restored, the feature string and the modified flag
            // are left as they are.
            if (!IsInitializing)
            {
                // Records the motor choice as its own feature code and value in the unit's feature
                // string values.
                Unit.FsValues.SetCategoryValue(SelectedMotor.MotorTypeFeatureCode, SelectedMotor.MotorTypeFeatureValue);

                IsModified = true;
                NewPumpFS = GetPumpLabelInfo();
            }
        }

        protected virtual void OnSelectedMoterEfficiencyChanged()
        {
        }

        protected virtual void OnSelectedPumpChanged()
        {
            // Replacing the motor list and selecting its first entry runs OnSelectedMotorChanged,
            // which refreshes RPM, voltage and price. First throws if the assembly lists no
            // motors.
            AvailableMotorsList.Clear();
            AvailableMotorsList.Add(SelectedPump.PumpAssembly.MotorList);
            SelectedMotor = AvailableMotorsList.First();

            if (!IsInitializing)
            {
                // Writes both feature code/value pairs that identify the pump, the second pair
                // before the first.
                Unit.FsValues.SetCategoryValue(SelectedPump.PumpAssembly.Pump.FeatureCode2, SelectedPump.PumpAssembly.Pump.FeatureValue2);
                Unit.FsValues.SetCategoryValue(SelectedPump.PumpAssembly.Pump.FeatureCode1, SelectedPump.PumpAssembly.Pump.FeatureValue1);
                NewPumpFS = GetPumpLabelInfo();
                IsModified = true;
            }
        }

        protected virtual void OnSelectedPumpConfigChanged()
        {
            try
            {
                IsBusy = true;
                // The same configuration is applied to both the building and the recirculating
                // pump type of the unit's cooling conditions before performance is recalculated.
                Unit.OCCooling.ChillerBuildingPumpType = SelectedPumpConfig.Configuration;
                Unit.OCCooling.ChillerRecirculatingPumpType = SelectedPumpConfig.Configuration;

                // A failed performance calculation is only logged, so the pump list is still
                // rebuilt.
                try
                {
                    CalculateUnitPerformanceNoEngRes();
                }
                catch (Exception ex) { Log.Error(ex, "[PumpEnabledViewModel]"); }

                // Only a user change resets the F3A components to defaults. During a restore the
                // saved feature value stays in place.
                if (!IsInitializing)
                {
                    GetPumpDefault(SelectedPumpConfig.Configuration);
                }

                AvailablePumpsList.Clear();

                // Pumps come from the building or the recirculating selection set according to the
                // current scope, and each gets the same fixed price.
                if (SelectedPumpScope == PumpScopeEnum.BuildingPump)
                {
                    foreach (IPumpAssemblyForSelection pump in UnitManager.BuildingPumpAssembliesForSelection)
                    {
                        AvailablePumpsList.Add(new PumpListItem(pump, 99_999.99m));
                    }
                }
                else
                {
                    foreach (IPumpAssemblyForSelection pump in UnitManager.RecirculatingPumpAssembliesForSelection)
                    {
                        AvailablePumpsList.Add(new PumpListItem(pump, 99_999.99m));
                    }
                }

                // During a restore, RefreshPumpSelectionSystem(true) is already the caller and
                // chooses the saved pump. So only a user change leads to the first pump being
                // picked here.
                if (!IsInitializing)
                {
                    RefreshPumpSelectionSystem(false);
                }
            }
            catch (Exception ex)
            {
                // Any failure in the steps above is logged and reported instead of being rethrown.
                Log.Error(ex, "[PumpEnabledViewModel]");

                // The telemetry send is fire-and-forget, so a send failure does not reach this handler.
                // This needs User and its AuthedInfo to be set.
                TelemetryService.SendErrorTelemetryAsync(
                    ex,
                    User.AuthedInfo.Email,
                    "PumpEnabledViewModel.OnSelectedPumpConfigChanged",
                    AppSettings,
                    _serviceProvider);
            }
            finally
            {
                // Cleared even when an error was handled.
                IsBusy = false;
            }
        }

        protected virtual void OnSelectedPumpScopeChanged()
        {
            // Flow rate and head come from the building values for either scope.
            SetEnteringConditions();

            // The configuration list must be filled before RefreshPumpSelectionSystem looks up the
            // saved configuration in it.
            GetPumpConfigData();

            RefreshPumpSelectionSystem(true);
        }

        protected virtual void OnSelectedRPMChanged()
        {

        }

        protected virtual void OnSelecedVfdQtyChanged()
        {
            // A quantity string of 0 means no VFD; any other string, such as 1 or 2, means the
            // pump has one.
            PumpHasVFD = SelectedVfdQty != "0";

            if (!IsInitializing)
            {
                if (!PumpHasVFD)
                {
                    // The backing field is set directly so OnSelectedVFDTypeChanged does not run
                    // and send the quantity back; the notification below updates the view. If no
                    // type has MatrixValue None, the selection becomes null.
                    _selectedVfdType = AvailableVfdTypes.FirstOrDefault(vt => vt.MatrixValue == "None");
                }
                else
                {
                    _selectedVfdType = AvailableVfdTypes.FirstOrDefault();
                }

                OnPropertyChanged("SelectedVfdType");
            }
        }

        protected virtual void OnSelectedVFDTypeChanged()
        {
            // None marks the no-VFD type, and every other type counts as having a VFD.
            PumpHasVFD = SelectedVfdType.MatrixValue != "None";

            if (!IsInitializing)
            {
                // For example, with quantities 0, 1 and 2 offered, choosing a real VFD type sets
                // the quantity to 1 and choosing None sets it to 0. The field is written directly
                // so the quantity handler does not run in turn.
                _selectedVfdQty = PumpHasVFD ? AvailableVfdQty.First(vq => vq != "0") : "0";
                OnPropertyChanged("SelectedVfdQty");
            }
        }

        protected virtual void Preview()
        {
            // Opens the chart preview dialog for the assembly of the selected pump, so a pump must
            // be selected.
            ShowDialog(typeof(ViewModels.Dialogs.PumpChartPreviewViewModel), SelectedPump.PumpAssembly);
        }

        /// <summary>
        /// The goal here is to create a system of winning pump/vfd/motor combinations.
        /// </summary>
        public virtual void RefreshPumpSelectionSystem(bool initializing)
        {
            if (initializing)
            {
                // Saved pump details are matched by comparing their PumpScope text with the enum
                // name of the current scope.
                UnitPumpDetail detail = _orderDetail.UnitPumpDetails.FirstOrDefault(pump => pump.PumpScope == SelectedPumpScope.ToString());

                if (detail is not null)
                {
                    PumpConfigurationEnum config = (PumpConfigurationEnum)Enum.Parse(typeof(PumpConfigurationEnum), detail.PumpConfiguration);

                    // Setting the configuration runs OnSelectedPumpConfigChanged, which fills
                    // AvailablePumpsList for the saved-pump lookup below. A saved configuration
                    // that is no longer offered falls back to the first one.
                    SelectedPumpConfig = AvailablePumpConfigs.FirstOrDefault(cfg => cfg.Configuration == config);

                    if (SelectedPumpConfig is null)
                    {
                        SelectedPumpConfig = AvailablePumpConfigs.First();
                    }

                    string savedPumpName = _orderDetail.UnitPumpDetails.FirstOrDefault(pump => pump.PumpScope == SelectedPumpScope.ToString())?.Name;

                    if (savedPumpName is not null)
                    {
                        // A saved pump that is no longer in the list falls back to the first pump.
                        // If there is no detail for this scope, no configuration or pump is chosen
                        // here.
                        SelectedPump = AvailablePumpsList.FirstOrDefault(p => p.Name == savedPumpName);

                        if (SelectedPump is null)
                        {
                            SelectedPump = AvailablePumpsList.First();
                        }
                    }
                }
            }
            else
            {
                // After a user configuration change, the first pump in the rebuilt list is chosen.
                SelectedPump = AvailablePumpsList.First();
            }

            // These three lists depend on the PumpConfiguration entry in _comps, so they are
            // rebuilt after the configuration is settled.
            GetVfdTypeData();
            GetVfdQtyData();
            GetMotorEfficiencyData();

            List <FeatureValueMatrix> values = _matrixItems.First(f => f.FeatureCode == "F3A").FeatureValues;

            // Finds the matrix row for the unit's current F3A value so that its components can
            // restore the VFD and efficiency selections.
            FeatureValueMatrix fvMatrix = values.FirstOrDefault(v => v.FeatureValue == Unit.FeatureString.FeatureByName("F3A", false));
            if(fvMatrix is not null)
            {
                bool initialized = IsInitializing;
                // IsInitializing is forced to true so the two VFD handlers do not overwrite each
                // other's values. The finally block then restores the caller's state.
                IsInitializing = true;
                try
                {
                    SelectedVfdType = AvailableVfdTypes.FirstOrDefault(t => t.MatrixValue == fvMatrix.Components.GetValue(VFD_TYPE));
                    SelectedVfdQty = fvMatrix.Components.GetValue(VFD_QUANTITY);
                    SelectedMotorEff = AvailableMotorEff.FirstOrDefault(t => t.MatrixValue == fvMatrix.Components.GetValue(MOTOR_EFFICIENCY));
                }
                finally
                {
                    IsInitializing = initialized;
                }
            }
        }

        public override void SetData(object data)
        {
            try
            {
                IsBusy = true;
                IsInitializing = true;
                base.SetData(data);

                // Queued on the dispatcher instead of running inline. When SetData runs on the UI
                // thread, GetComponentsForUnit runs only after this method returns.
                Application.Current.Dispatcher.BeginInvoke(() => { GetComponentsForUnit(); });

                // Setting this to true runs InitializePumpUI through the setter.
                UnitHasPump = Unit.FeatureString.UnitOptions.Has_BuildingPump || Unit.FeatureString.UnitOptions.Has_RecirculatingPump;

                if (UnitHasPump)
                {
                    string option = Unit.FsValues.GetCategoryValue("F3A").Option;

                    // Loads the components of the unit's current F3A option. First throws if the
                    // matrix has no row for that option.
                    _comps = _matrixItems.First(f => f.FeatureCode == "F3A").FeatureValues.Where(fv => fv.FeatureValue == option).First().Components;

                    // The label of the saved selection is captured before any selection changes.
                    SavedPumpFS = GetPumpLabelInfo();

                    // The building scope is chosen only when the order has exactly one pump detail
                    // and that detail is for the building pump; every other case opens on
                    // recirculating.
                    if (_orderDetail.UnitPumpDetails.Count == 1)
                    {
                        if (_orderDetail.UnitPumpDetails.Any(upd => upd.PumpScope == PumpScopeEnum.BuildingPump.ToString()))
                        {
                            SelectedPumpScope = PumpScopeEnum.BuildingPump;
                            // Returning from inside try still runs the finally block, so the busy
                            // and initializing flags are cleared.
                            return;
                        }
                    }

                    // If the scope already had this value, the setter reports no change and the
                    // lists are not loaded.
                    SelectedPumpScope = PumpScopeEnum.RecirculatingPump;
                }
            }
            finally
            {
                IsBusy = false;
                // From here on, selection changes are treated as user edits.
                IsInitializing = false;
            }
        }

        public virtual void SetEnteringConditions()
        {
            GPM = Unit.OCCooling.ChillerBuildingFlowRate_gpm;

            PD = Unit.OCCooling.ChillerBuildingHead_ft;
        }

        /// <summary>
        /// Sets the UI text for a different pump enable type. Building/Recirculating Pumps.
        /// </summary>
        protected virtual void SetPumpTypeNavigationItems()
        {
            UnitPumpTypes.Clear();

            // The building item is always first and selected. A recirculating item follows only
            // when the unit has that option.
            UnitPumpTypes.Add(new FirstLevelNavigationItem()
            {
                Label = "Building",
                Icon = PackIconKind.PumpOutline,
                IsSelected = true
            });

            if (Unit.FeatureString.UnitOptions.Has_RecirculatingPump)
            {
                UnitPumpTypes.Add(new FirstLevelNavigationItem()
                {
                    Label = "Recirculating",
                    Icon = PackIconKind.PumpOutline,
                });
            }
        }

        protected virtual void Undo()
        {
        }

        public override bool Valid()
        {
            // Valid only once both the pump performance and the unit performance calculations no
            // longer need to run.
            return base.Valid() && !RunPumpPerf && !RunPerfCalc;
        }
    }
}
