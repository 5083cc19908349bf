using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Method;
using QUANOTO.Platform.Domain.Objects;
using CommunityToolkit.Mvvm.Messaging;
using Serilog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components {
    /// <inheritdoc cref="IHeatStagingComponent"/>
    /// Summary description for PreheatStagingViewModelBase.
    public class PreheatStagingViewModelBase : PerformanceComponentViewModel,  IHeatStagingComponent {
        /// <summary>
        /// The heat staging data for preheat.
        /// </summary>
        protected HeatStagingAvailability _heatData;
        /// <summary>
        /// The actual heat staging option.
        /// </summary>
        protected HeatingStagingOption _hso;
        private string _errMsg;
        /// <summary>
        /// Gets or sets the error message.
        /// </summary>
        /// <value>The error message.</value>
        public string ErrMsg {
            get { return _errMsg; }
            set { SetProperty(ref _errMsg, value); }
        }

        private ObservableCollection<HeatingStagingOption> _heaterList = new ObservableCollection<HeatingStagingOption>();
        /// <summary>
        /// Gets or sets the heater list.
        /// </summary>
        /// <value>The heater list.</value>
        public ObservableCollection<HeatingStagingOption> HeaterList {
            get => _heaterList;
            set { SetProperty(ref _heaterList, value); }
        }
        // helps us figure out if we need to update the heat staging data
        /// <summary>
        /// Gets or sets whether we are updating from featurestring values.
        /// </summary>
        protected bool _updatingFromFeaturestring;
        private HeatingStagingOption _selectedHeater;
        /// <summary>
        /// Gets or sets the selected heater.
        /// </summary>
        /// <value>The selected heater.</value>
        public HeatingStagingOption SelectedHeater {
            get => _selectedHeater;
            set {
                if (SetProperty(ref _selectedHeater, value)) {
                    // You need this to send message to main content before it gets swapped
                    IsBusy = true;
                    ErrMsg = string.Empty;
                    if (_selectedHeater != null) {
                        // A copy is stored so later edits to the listed option do not change the
                        // selection already applied.
                        _hso = _selectedHeater.CopyOf();
                        bool fromFeaturestring = _updatingFromFeaturestring;
                        // The work is queued on the dispatcher and runs after this setter returns;
                        // IsBusy is cleared only when the queued work ends.
                        Application.Current.Dispatcher.BeginInvoke(new Action(() => {
                            try {
                                if (this is DirectFiredPreheatViewModel DFP) {
                                    // The copied option is written to whichever preheat model this
                                    // instance holds; other subclasses skip this step.
                                    DFP.Model.Data.HeatingStagingOption = _hso;
                                }
                                else if (this is ElectricPreheatViewModel EPH) {
                                    EPH.Model.Data.HeatingStagingOption = _hso;
                                }
                                // have to set the hso before doing this, causes error if after.
                                // Updating the UI causes this to be called again.
                                UnitManager.SetSelectedPreHeatOption(_hso);
                                UnitManager.RunPerformance();
                                // Feature values are written back only for user selections; while
                                // loading from the feature string this would feed the same values
                                // back in.
                                if (!fromFeaturestring) {
                                    _updateFSV = true;
                                    try {
                                        // need to have last one update
                                        int k = _selectedHeater.FeatureOptionPairs.Count;
                                        foreach (var pair in _selectedHeater.FeatureOptionPairs) {
                                            k--;
                                            bool last = k == 0;
                                            Unit.FsValues.SetCategoryValue(pair.Key, pair.Value, last, last);
                                        }
                                    }
                                    finally {
                                        // The flag is reset in finally so a failed write does not
                                        // leave feature updates suppressed.
                                        _updateFSV = false;
                                    }
                                }

                                var unitOuptut = UnitManager.GetUnitOutput();
                                var PVM = new QUANOTO.Platform.Domain.Method.PerformanceValuesManager();
                                var pv = PVM.GetPerformanceValues(unitOuptut, unitOuptut.UnitFeatureString, unitOuptut.UnitFeatureStringCondensingUnit, Unit.OperatingConditions, Unit.Tag, "", "372.1");

                                // Cleared and refilled in place, so the existing bound collection
                                // is kept.
                                PerformanceData.Clear();
                                GetPerformanceData(pv).ForEach(pd => PerformanceData.Add(pd));

                                // A12 if there are no valid heaters defined (we have to have 1)
                                ErrMsg = SelectedHeater.HeatSelectionValidation.ValidationMessages;

                            } catch (Exception ex) {
                                Log.Error(ex, "[PreheatStagingViewModelBase] Error setting selected heater");
                                // Any failure in the deferred update is shown as one generic
                                // message; the exception itself goes only to the log.
                                var result = new Result(true, "Performance failed catastrophically.", "\"Edit Unit canceled. Change conditions or related features before attempting a similar change again.\"");
                                ShowErrorMessage(result, true);
                            } finally {
                                IsBusy = false;
                            }
                        }));
                    } else {
                        IsBusy = false;
                    }
                }
            }
        }

        /// <inheritdoc/>
        public PreheatStagingViewModelBase() { }
        /// <inheritdoc/>

        public PreheatStagingViewModelBase(QUANOTO.Unit.Services.Models.UnitBase unit, Type modelType) : base(unit, modelType) { }

        /// <inheritdoc/>
        public override List<QUANOTO.Ecat.Domain.Objects.PerformanceData> CalculateConditions(Type typeModel = null) {
            // The following is needed for unit and component validation
            // 1. Calculate mixed air condition
            var cmTemps = CalculateMixedAirCondition(Unit.FeatureString, Unit.OperatingConditions, false);
            // Mixed air must be computed and broadcast before unit performance, which uses the
            // current air conditions.
            Messenger.Send(new CombinedTempModelChangeMessage(cmTemps));
            // 2. Calculate unit performance, passing in currrent air conditions
            EngineResult = CalculateUnitPerformance();

            return GetPerformanceData(EngineResult.ReportDictionary);
        }
        /// <inheritdoc/>
        public void CheckAndResetHeatStaging(FeatureOption option) {
        }

        /// <inheritdoc/>
        public Result CheckForValidHeater() {
            // With no valid heater the result is an error carrying the current ErrMsg, and no
            // performance run happens.
            Result result = new Result(!HasValidHeater(), "Preheat Staging", ErrMsg);
            
            if (!result.IsError) {
                try {
                    InitializeUnitManager();
                    UnitManager.RunPerformance();
                    var list = UnitManager.AllHeatStagingAvailability.PreHeaters;
                    // All the values in FeatureOptionPairs must be matched
                    foreach (var key in _hso.FeatureOptionPairs.Keys) {
                        list = list.Where(h => Unit.FeatureString.FeatureByName(key) == h.FeatureOptionPairs[key]).ToList();
                    }
                    var testOption = list.FirstOrDefault();
                    // If no heater matches, the message falls back to a fixed text; if one matches
                    // but is invalid, its own validation messages are used.
                    if (testOption != null && testOption.IsValidHeater) {
                        UnitManager.SetSelectedPreHeatOption(_hso);
                    }
                    else {
                        result.IsError = true;
                        result.Message = testOption != null ? testOption.HeatSelectionValidation.ValidationMessages : "Invalid preheater selection";
                    }
                }
                catch (Exception ex) {
                    result.IsError = true;
                    result.Message = ex.Message;
                    result.Error = ex;
                }
            }

            return result;
        }

        /// <inheritdoc/>
        public bool HasValidHeater() {
            return _selectedHeater != null && _selectedHeater.IsValidHeater;
        }
        /// <summary>
        /// Using the featurestring data, grab the appropriate
        /// </summary>
        /// <returns>HeatingStagingOption.</returns>
        protected HeatingStagingOption GetHeatStagingFromFeaturestring() {
            HeatingStagingOption reheatsv = null;
            // Returns null when the list is null or empty; the keys of the first heater are
            // assumed to exist in every heater.
            if (_heatData.PreHeaters != null) {
                if (_heatData.PreHeaters.Count > 0) {
                    var keys = _heatData.PreHeaters[0].FeatureOptionPairs.Keys;
                    var list = _heatData.PreHeaters;
                    foreach (var key in keys) {
                        list = list.Where(h => Unit.FeatureString.FeatureByName(key) == h.FeatureOptionPairs[key]).ToList();
                    }
                    reheatsv = list.FirstOrDefault();
                }
            }
            return reheatsv;
        }
        /// <summary>
        /// Gets the performance data.
        /// </summary>
        /// <param name="pv">The pv.</param>
        /// <returns>List&lt;PerformanceData&gt;.</returns>
        protected virtual List<PerformanceData> GetPerformanceData(PerformanceValues pv) {
            // need to overwrite this
            return new List<PerformanceData>();
        }
        /// <inheritdoc/>
        public virtual void InitializeComponentData() {
            // Performance must run first so the unit manager's staging availability is current
            // when options are read.
            CalcPerformance();
            SetPreheatOptions();
        }
        /// <summary>
        /// Sets the preheat options.
        /// </summary>
        protected virtual void SetPreheatOptions() {
            try {
                // Reading the availability can throw after a failed performance run; it is then
                // treated as missing and reported below.
                _heatData = UnitManager.AllHeatStagingAvailability;
            } catch (Exception ex) {
                _heatData = null;
                Log.Error(ex, "[PreheatStagingViewModelBase] Performance error; setting heat data to null");
            }
            if (_heatData != null) {

                HeaterList.Clear();
                ErrMsg = string.Empty;
                // Set while the list is rebuilt and the selection made so those steps do not write
                // back to the feature string or reload heater data.
                _updatingFromFeaturestring = true;
                foreach (var h in _heatData.PreHeaters) {
                    // Only valid heaters are listed, so an invalid current selection cannot be
                    // picked from the list.
                    if (h.IsValidHeater) {
                        HeaterList.Add(h);
                    }
                }

                // The selection list only contains suggested valid heaters.  If they are not met, then
                // They won't be shown.  So, we should use the current featurestring
                var currentOption = GetHeatStagingFromFeaturestring();
                // The matching listed heater is chosen by displayed model; if none matches,
                // SelectedHeater becomes null and no update runs.
                if (currentOption != null && currentOption.IsValidHeater) {
                    SelectedHeater = HeaterList.Where(s => s.DisplayedHeaterModel == currentOption.DisplayedHeaterModel).ToList().FirstOrDefault();
                } else {
                    SelectedHeater = HeaterList.FirstOrDefault();
                }
                _updatingFromFeaturestring = false;
            } else {
                Log.Error($"[PreheatStagingViewModelBase] Null heat staging data");
                var result = new Result(true, "E6 Error", "The heat staging data is missing or null");
                ShowErrorMessage(result, true);
            }
        }
        /// <inheritdoc/>
        public override void UpdateViewModelProps(QUANOTO.FeatureStrings.FeatureOption option = null, QUANOTO.FeatureStrings.FeatureStringCategory cat = null) {
            if (!_updatingFromFeaturestring) {
                // Heater data is reloaded only for categories that need it and for an option other
                // than "0".
                if (cat != null && cat.ChangeRequiresHeaterData && option != null && option.Option != "0") {
                    // Re-initialize unit manager to make sure the feature strings are in sync
                    InitializeUnitManager();
                    UnitManager.RunPerformance();
                    SetPreheatOptions();
                }
            }
        }
    }
}
