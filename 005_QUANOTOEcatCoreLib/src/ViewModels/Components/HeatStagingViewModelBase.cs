/*
 * Manages a three-level heater choice for a unit: a heater size, then a staging option valid for
 * that size, then an optional auxiliary heater for that staging. SetHeatStagingOptions rebuilds
 * the lists from UnitManager.AllHeatStagingAvailability and restores the choice from a given
 * option or from the current feature string. User choices write their feature option pairs into
 * the unit's feature string values, store a working copy in _hso, rerun performance through
 * UnitManager, and refill PerformanceData through the GetPerformanceData override. The
 * _updatingFromFeaturestring flag marks a sync from the feature string; while it is set, setters
 * neither write back nor pick defaults. InitializeUI calculates performance before building the
 * lists and then clears IsInitializing.
 */
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Extensions;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Method;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Unit.Services.Models;
using Microsoft.Extensions.Configuration;
using Serilog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Components
{
    public class HeatStagingViewModelBase : PerformanceComponentViewModel, IHeatStagingComponent
    {
        /// <summary>
        /// Cached availability from UnitManager, refreshed only in SetHeatStagingOptions and null
        /// after a failed fetch.
        /// </summary>
        protected HeatStagingAvailability? _heatData;
        /// <summary>
        /// Working copy of the selected staging, holding at most one copied auxiliary heater. It is
        /// what gets handed to UnitManager and the model data.
        /// </summary>
        protected HeatingStagingOption? _hso;
        /// <summary>
        /// Set while lists are synced from the feature string, so setters skip writing feature
        /// values and choosing default selections.
        /// </summary>
        protected bool _updatingFromFeaturestring = false;
        private string? _errMsg;

        public string? ErrMsg
        {
            get => _errMsg;
            set => SetProperty(ref _errMsg, value);
        }

        #region Auxiliary Heat
        private bool _showAuxiliaryHeat;

        public bool ShowAuxiliaryHeat
        {
            get => _showAuxiliaryHeat;
            set
            {
                // The reaction runs only on an actual change outside initialization: performance
                // is recalculated and the heater lists are rebuilt, since the valid auxiliary
                // choices depend on this flag.
                if (SetProperty(ref _showAuxiliaryHeat, value) && !IsInitializing)
                {
                    CalcPerformance();
                    SetHeatStagingOptions();
                }
            }
        }
        #endregion

        #region Main Heat

        private ObservableCollection<MainHeatListItem> _mainHeatList = [];

        public ObservableCollection<MainHeatListItem> MainHeatList
        {
            get => _mainHeatList;
            set => SetProperty(ref _mainHeatList, value);
        }

        private MainHeatListItem? _selectedMainHeat;

        public MainHeatListItem? SelectedMainHeat
        {
            get => _selectedMainHeat;
            set
            {
                // On a change, the staging list is rebuilt from this size's options, keeping only
                // valid heaters. When not syncing, the first valid staging is selected, which
                // through its setter writes feature values and runs performance. If no staging is
                // valid, ErrMsg collects the distinct validation messages of every option for the
                // size, joined with no separator.
                if (SetProperty(ref _selectedMainHeat, value))
                {
                    StagingList.Clear();
                    ErrMsg = string.Empty;
                    if (_selectedMainHeat != null)
                    {
                        foreach (HeatingStagingOption heatOpt in _selectedMainHeat.HeatingStagingOptions)
                        {
                            if (heatOpt.IsValidHeater)
                                StagingList.Add(heatOpt);
                        }
                        if (!_updatingFromFeaturestring)
                        {
                            SelectedStaging = StagingList.FirstOrDefault();
                            if (SelectedStaging == null)
                                _selectedMainHeat.HeatingStagingOptions.Select(hso => hso.HeatSelectionValidation.ValidationMessages)
                                    .Distinct().ToList().ForEach(e => ErrMsg += e);
                        }
                    }
                }
            }
        }
        #endregion Main Heat

        #region Staging
        private ObservableCollection<HeatingStagingOption> _stagingList = [];

        public ObservableCollection<HeatingStagingOption> StagingList
        {
            get => _stagingList;
            set => SetProperty(ref _stagingList, value);
        }

        private HeatingStagingOption? _selectedStaging;
        public HeatingStagingOption? SelectedStaging
        {
            get => _selectedStaging;
            set
            {
                // The whole update runs with IsBusy set, and the finally block clears it even if a
                // step throws.
                if (SetProperty(ref _selectedStaging, value))
                {
                    try
                    {
                        IsBusy = true;

                        // The auxiliary list always follows the new staging and includes only
                        // valid auxiliary heaters; a null or invalid staging leaves it empty.
                        AuxList.Clear();
                        if (_selectedStaging?.AuxiliaryHeaters != null)
                        {
                            foreach (HeatingStagingOption heatOpt in _selectedStaging.AuxiliaryHeaters)
                            {
                                if (heatOpt.IsValidHeater)
                                    AuxList.Add(heatOpt);
                            }
                        }

                        if (_selectedStaging != null && _selectedStaging.IsValidHeater)
                        {
                            bool runPerformance = true;
                            // A copy is stored without auxiliary heaters, so only an explicitly
                            // chosen auxiliary heater, added later by CopyAuxHeatStagingOption,
                            // reaches UnitManager.
                            _hso = _selectedStaging.CopyOf();
                            _hso.AuxiliaryHeaters = null;
                            try
                            {
                                // right now both gas heat viewModel and electric heat viewModel have a Model with a Data property
                                // so just going to use a switch here for now to update the view model data depending on what it is.
                                switch (this)
                                {
                                    case GasHeatViewModel ghvm:
                                        ghvm.Model.Data.HeatingStagingOption = _hso;
                                        break;
                                    case ElectricHeatViewModel ehvm:
                                        ehvm.Model.Data.HeatingStagingOption = _hso;
                                        break;
                                }

                                if (!_updatingFromFeaturestring)
                                {
                                    // _updateFSV stays set for the duration of the feature value
                                    // writes and is reset in the finally block even if a write
                                    // throws.
                                    _updateFSV = true;
                                    try
                                    {
                                        // have to do this because heating staging list was being corrupted by
                                        // setting the feature values, so we can get away from it before we set the values
                                        Dictionary<string, string> featureOptionPairs = [];
                                        foreach (var kvp in _selectedStaging.FeatureOptionPairs)
                                            featureOptionPairs.Add(kvp.Key, kvp.Value);

                                        // Only the last pair saves. For example, with three pairs
                                        // the first two are set with both flags false and the
                                        // third with both true.
                                        var vCount = featureOptionPairs.Count;
                                        foreach (var kvp in featureOptionPairs)
                                        {
                                            vCount--;
                                            var saveToFS = vCount == 0;
                                            Unit.FsValues.SetCategoryValue(kvp.Key, kvp.Value, saveToFS, saveToFS);
                                        }
                                        // Clearing the field directly, without the setter, makes
                                        // the following SelectedAux assignment count as a change.
                                        // That runs its setter, which writes the auxiliary feature
                                        // values and runs performance itself. The main path then
                                        // skips its own run to avoid a second one.
                                        _selectedAux = null;
                                        if (AuxList.Count > 0)
                                        {
                                            SelectedAux = AuxList.First();
                                            runPerformance = false;
                                        }
                                    }
                                    finally { _updateFSV = false; }
                                }

                                // Performance runs here when no auxiliary heater was
                                // auto-selected, and also during a feature string sync, where
                                // auxiliary selection is left to the caller.
                                if (runPerformance)
                                {
                                    UnitManager.SetSelectedHeatOption(_hso);
                                    UnitManager.RunPerformance();
                                    UnitOutput? uOut = UnitManager.GetUnitOutput();
                                    if (uOut != null)
                                    {
                                        PerformanceValues pv = new PerformanceValuesManager().GetPerformanceValues(uOut,
                                            uOut.UnitFeatureString, uOut.UnitFeatureStringCondensingUnit,
                                            Unit.OperatingConditions, Unit.Tag, "", "372.1");
                                        // The rows are replaced rather than appended, so
                                        // PerformanceData always reflects the latest run.
                                        PerformanceData.Clear();
                                        GetPerformanceData(pv).ForEach(pd => PerformanceData.Add(pd));
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // Failures are logged and swallowed, so the selection stays
                                // changed even if performance could not be refreshed.
                                Log.Error(ex, $"[{nameof(HeatStagingViewModelBase)}]");
                            }
                        }
                        else
                            ErrMsg = _selectedStaging?.HeatSelectionValidation?.ValidationMessages;
                    }
                    finally
                    {
                        IsBusy = false;
                    }
                }
            }
        }
        #endregion

        #region Aux
        private ObservableCollection<HeatingStagingOption> _auxList = [];

        public ObservableCollection<HeatingStagingOption> AuxList
        {
            get => _auxList;
            set => SetProperty(ref _auxList, value);
        }

        private HeatingStagingOption? _selectedAux;
        public HeatingStagingOption? SelectedAux
        {
            get => _selectedAux;
            set
            {
                // Nothing happens until a staging has produced _hso. Setting null just drops the
                // auxiliary heater from _hso without rerunning performance.
                if (SetProperty(ref _selectedAux, value) && _hso != null)
                {
                    _hso.AuxiliaryHeaters = null;
                    if (_selectedAux != null)
                    {
                        if (!_updatingFromFeaturestring)
                        {
                            // Same save-on-last rule as the staging path: only the final pair is
                            // written with both flags true.
                            var vCount = _selectedAux.FeatureOptionPairs.Count;
                            foreach (var kvp in _selectedAux.FeatureOptionPairs)
                            {
                                vCount--;
                                var saveToFS = vCount == 0;
                                Unit.FsValues.SetCategoryValue(kvp.Key, kvp.Value, saveToFS, saveToFS);
                            }
                        }
                        // The copy has to be in _hso before SetSelectedHeatOption so the run
                        // includes the auxiliary heater.
                        CopyAuxHeatStagingOption(_selectedAux);
                        UnitManager.SetSelectedHeatOption(_hso);
                        UnitManager.RunPerformance();
                        UnitOutput? uOut = UnitManager.GetUnitOutput();

                        // uOut is checked for null here, as in the main staging path.
                        if (uOut != null)
                        {
                            PerformanceValues pv = new PerformanceValuesManager().GetPerformanceValues(uOut,
                                uOut.UnitFeatureString, uOut.UnitFeatureStringCondensingUnit,
                                Unit.OperatingConditions, Unit.Tag, "", "372.1");
                            PerformanceData.Clear();
                            GetPerformanceData(pv).ForEach(pd => PerformanceData.Add(pd));
                        }
                    }
                }
            }
        }
        #endregion

        public HeatStagingViewModelBase() { }
        public HeatStagingViewModelBase(UnitBase unit, Type modelType) : base(unit, modelType) { }

        #region Methods
        /// <summary>
        /// A rerun is needed when no option is given, or when the changed category is not one of
        /// the current staging's feature keys. The lists are then rebuilt if no option was given or
        /// if the current heater size no longer exists in the new availability. When an option is
        /// given, _hso must already be set.
        /// </summary>
        public void CheckAndResetHeatStaging(FeatureOption? option)
        {
            if (option == null || (option != null && !_hso.FeatureOptionPairs.Keys.Contains(option.Category)))
            {
                InitializeUnitManager();
                UnitManager.RunPerformance();
                if (option == null || !UnitManager.AllHeatStagingAvailability.MainHeatersBySize.ContainsKey(_hso.HeaterSize))
                    SetHeatStagingOptions();
            }
        }

        public Result CheckForValidHeater()
        {
            // The result starts as an error when HasValidHeater fails. In that case the detailed
            // checks are skipped and a generic message replaces ErrMsg.
            Result result = new Result(!HasValidHeater(), "Heat Staging", ErrMsg);
            if (!result.IsError)
            {
                try
                {
                    InitializeUnitManager();
                    UnitManager.RunPerformance();
                    // Reruns performance and filters this size's heaters down to those whose
                    // feature option values all match the current feature string. For example,
                    // with keys A and B, heaters (A=1,B=2) and (A=1,B=3), and a feature string of
                    // A=1,B=3, only the second remains. A missing size throws from the dictionary
                    // indexer, and the catch turns that into an error result.
                    List<HeatingStagingOption> heaters = UnitManager.AllHeatStagingAvailability.MainHeatersBySize[_hso.HeaterSize];
                    foreach (string key in _hso.FeatureOptionPairs.Keys)
                        heaters = [.. heaters.Where(h => Unit.FeatureString.FeatureByName(key, false) == h.FeatureOptionPairs[key])];

                    HeatingStagingOption? heatingStagingOption = heaters.FirstOrDefault();
                    // The first surviving heater must be valid. If it is, _hso is pushed back into
                    // UnitManager; otherwise its validation text, or a generic message if none
                    // matched, becomes the error.
                    if (heatingStagingOption != null && heatingStagingOption.IsValidHeater)
                        UnitManager.SetSelectedHeatOption(_hso);
                    else
                    {
                        result.IsError = true;
                        result.Message = heatingStagingOption != null ? heatingStagingOption.HeatSelectionValidation.ValidationMessages : "Invalid heater selection";
                    }
                }
                catch (Exception ex)
                {
                    result.IsError = true;
                    result.Message = ex.Message;
                    result.Error = ex;
                }
            }
            else
                result.Message = "Missing or invalid heater selection";

            return result;
        }

        /// <summary>
        /// A staging is always required. An auxiliary heater is also required, and must be valid,
        /// only while auxiliary heat is shown.
        /// </summary>
        public bool HasValidHeater()
        {
            bool retval = _selectedStaging != null && _selectedStaging.IsValidHeater;
            if (retval && _showAuxiliaryHeat)
                retval = _selectedAux != null && _selectedAux.IsValidHeater;

            return retval;
        }

        /// <summary>
        /// The chosen auxiliary heater itself has its own AuxiliaryHeaters cleared, and its copy
        /// becomes the only auxiliary heater on _hso, replacing any earlier one.
        /// </summary>
        private void CopyAuxHeatStagingOption(HeatingStagingOption hso)
        {
            HeatingStagingOption auxHSO = hso.CopyOf();
            hso.AuxiliaryHeaters = null;
            _hso.AuxiliaryHeaters = [];
            _hso.AuxiliaryHeaters.Add(auxHSO);
        }

        /// <summary>
        /// Rebuilds the option that matches the current feature string. The keys of the first main
        /// heater filter all main heaters, which assumes every heater shares those keys. The first
        /// match is copied, then its auxiliary list is narrowed the same way, and may end up empty.
        /// It returns null when there are no main heaters or no match, and it needs _heatData
        /// non-null, which its only caller ensures.
        /// </summary>
        protected HeatingStagingOption? GetHeatStagingFromFeaturestring()
        {
            HeatingStagingOption? heatingStagingOption = null;

            if (_heatData.MainHeaters != null && _heatData.MainHeaters.Count > 0)
            {
                var heaters = _heatData.MainHeaters;
                foreach (string key in _heatData.MainHeaters[0].FeatureOptionPairs.Keys)
                    heaters = heaters.Where(h => Unit.FeatureString.FeatureByName(key, false) == h.FeatureOptionPairs[key]).ToList();

                heatingStagingOption = heaters.FirstOrDefault()?.Copy();
                if (heatingStagingOption != null)
                {
                    if (heatingStagingOption.AuxiliaryHeaters?.Count > 0)
                    {
                        heaters = heatingStagingOption.AuxiliaryHeaters;
                        foreach (var key in heatingStagingOption.AuxiliaryHeaters[0].FeatureOptionPairs.Keys)
                            heaters = heaters.Where(h => Unit.FeatureString.FeatureByName(key, false) == h.FeatureOptionPairs[key]).ToList();

                        heatingStagingOption.AuxiliaryHeaters = heaters?.ToList();
                    }
                }
            }

            return heatingStagingOption;
        }

        /// <summary>
        /// The base returns no rows; concrete heater view models supply the display rows.
        /// </summary>
        protected virtual List<PerformanceData> GetPerformanceData(PerformanceValues pv)
        { return []; }

        /// <summary>
        /// The data is used as the preselected staging only when it is a HeatingStagingOption.
        /// IsInitializing is cleared even if setup throws, so later property changes react
        /// normally.
        /// </summary>
        public override void InitializeUI(object? data = null)
        {
            try
            {
                CalcPerformance();
                SetHeatStagingOptions(data is HeatingStagingOption ? data as HeatingStagingOption : null);
            }
            finally
            {
                IsInitializing = false;
            }
        }

        /// <summary>
        /// Rebuilds the size list from availability, then restores the selection from hso, or from
        /// the feature string when hso is null. Any failure while building or selecting is logged
        /// and reported as an error message rather than thrown.
        /// </summary>
        protected virtual void SetHeatStagingOptions(HeatingStagingOption? hso = null)
        {
            bool performanceRequired = false;
            try
            {
                _heatData = UnitManager.AllHeatStagingAvailability;
            }
            catch (Exception ex)
            {
                _heatData = null;
                Log.Error(ex, $"[{nameof(HeatStagingViewModelBase)}] Performance error; setting heat data to null");
            }
            if (_heatData != null)
            {
                MainHeatList.Clear();
                try
                {
                    foreach (var keyValuePair in _heatData.MainHeatersBySize)
                    {
                        // Each size key becomes one list item built from the key and the
                        // HeaterSize of that size's first option; an empty option list for a size
                        // throws here and is reported through the catch.
                        MainHeatListItem hd = new MainHeatListItem(keyValuePair.Key, keyValuePair.Value[0].HeaterSize);
                        MainHeatList.Add(hd);
                        foreach (var heater in keyValuePair.Value)
                        {
                            hd.HeatingStagingOptions.Add(heater);
                        }
                    }

                    var currentOption = hso ?? GetHeatStagingFromFeaturestring();
                    if (currentOption != null)
                    {
                        try
                        {
                            // Selections below run in sync mode, so the staging and auxiliary
                            // setters do not write the feature string back, and the size setter
                            // does not auto-pick a staging.
                            _updatingFromFeaturestring = true;

                            // The size is matched by Label against the option's HeaterSize,
                            // falling back to the first size. An empty size list is treated as
                            // invalid data.
                            SelectedMainHeat = MainHeatList.FirstOrDefault(h => h.Label == currentOption.HeaterSize);
                            if (SelectedMainHeat == null)
                            {
                                if (MainHeatList.Count > 0)
                                    SelectedMainHeat = MainHeatList[0];
                                else
                                    throw new Exception("Missing or invalid heating data");
                            }

                            // The staging is matched by DisplayedHeaterModel within the chosen
                            // size. When nothing matches, the first staging is used and marked for
                            // a performance run after the sync. An empty staging list throws here
                            // and lands in the catch.
                            SelectedStaging = StagingList.Where(s => s.DisplayedHeaterModel == currentOption.DisplayedHeaterModel).ToList().FirstOrDefault();
                            if (SelectedStaging == null)
                            {
                                SelectedStaging = StagingList[0];
                                performanceRequired = true;
                            }

                            // A saved auxiliary heater is matched by HeaterModel, falling back to
                            // the first one listed. With no saved auxiliary heater, the first one
                            // is picked only when auxiliary heat is shown.
                            if (currentOption.AuxiliaryHeaters?.Count > 0)
                            {
                                SelectedAux = AuxList.FirstOrDefault(a => a.HeaterModel == currentOption.AuxiliaryHeaters[0].HeaterModel);
                                if (SelectedAux == null && AuxList.Count > 0)
                                    SelectedAux = AuxList[0];
                            }
                            else if (ShowAuxiliaryHeat && AuxList.Count > 0)
                            {
                                SelectedAux = AuxList[0];
                            }
                        }
                        finally { _updatingFromFeaturestring = false; }
                    }
                    else
                    {
                        // With nothing to restore, the first entries are chosen outside sync mode,
                        // so their setters write the feature string and run performance.
                        SelectedMainHeat = MainHeatList.FirstOrDefault();
                        SelectedStaging = StagingList.FirstOrDefault();
                        if (AuxList.Count > 0)
                            SelectedAux = AuxList.First();
                    }
                    // The performance command runs only after the sync flag is cleared, and only
                    // when the saved staging could not be found.
                    if (performanceRequired)
                        CalcPerformanceCmd.Execute(null);
                }
                catch (Exception ex)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine($"The heat staging data is invalid or the heater is invalid.");
                    sb.Append($"Select a different heater or heater staging.");
                    Log.Error(ex, $"[{nameof(HeatStagingViewModelBase)}]");
                    Result result = new Result(true, "E6 Error", sb.ToString());
                    ShowErrorMessage(result, true);
                }
            }
            else
            {
                Log.Error($"[{nameof(HeatStagingViewModelBase)}] Null heat staging data");
                Result result = new Result(true, "E6 Error", "The heat staging data is missing or null");
                ShowErrorMessage(result, true);
            }
        }

        public override void UpdateViewModelProps(FeatureOption? option = null, FeatureStrings.FeatureStringCategory? cat = null)
        {
            try
            {
                IsBusy = true;
                // update our UI from existing feature string
                // only if we have received a FSV changed message with a category that has heater impact
                if (!_updatingFromFeaturestring && cat != null && cat.ChangeRequiresHeaterData && cat.Code != "B1" && option != null && option.Option != "0")
                {
                    Dictionary<string, string>.KeyCollection? keys = null;

                    if (_heatData?.MainHeaters?.Count > 0)
                        keys = _heatData.MainHeaters[0].FeatureOptionPairs.Keys;

                    #region Hack to make unit work with changes to Unit Control size, voltage, coil, vent, etc
                    // A category outside the staging's own feature keys, such as other unit
                    // settings, changes what heaters are available. It therefore forces a full
                    // rerun and rebuild, and the finally still clears IsBusy after the early
                    // return.
                    if (keys == null || !keys.Contains(option.Category))
                    {
                        InitializeUnitManager();
                        UnitManager.RunPerformance();
                        SetHeatStagingOptions();
                        return;
                    }
                    #endregion

                    if (_heatData?.MainHeaters?.Count > 0)
                    {
                        if (keys != null && keys.Contains(option.Category))
                        {
                            foreach (string heatOpt in keys)
                            {
                                if (heatOpt == option.Category)
                                {
                                    // A category that a staging controls is applied by finding a
                                    // staging in the current list with that value. It is selected
                                    // with its size in sync mode, so the feature string is not
                                    // written back. If no staging carries the value, the selection
                                    // is left unchanged.
                                    HeatingStagingOption? hso = StagingList.FirstOrDefault(h => h.FeatureOptionPairs[heatOpt] == option.Option);
                                    if (hso == null)
                                        break;

                                    try
                                    {
                                        _updatingFromFeaturestring = true;
                                        SelectedMainHeat = MainHeatList.First(h => h.Label == hso.HeaterSize);
                                        SelectedStaging = hso;
                                    }
                                    finally { _updatingFromFeaturestring = false; }
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            finally { IsBusy = false; }
        }
        #endregion
    }
}
