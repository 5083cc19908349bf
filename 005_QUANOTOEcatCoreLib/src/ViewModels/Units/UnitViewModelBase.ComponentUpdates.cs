/*
 * Keeps a unit's component list in step with its equipment flags and its feature string. Each
 * Update*ComponentsForUnit method reads flags on Unit. When a flag is set, it builds the component
 * model and, if that model's Id is not yet in _compDict, creates the view model and adds the pair
 * to _compDict and ComponentList. When a flag is cleared, it removes the pair and selects the
 * first remaining component. ComponentList holds models and _compDict holds the matching view
 * models keyed by the same Id, so the two must change together for SelectedComponent lookups to
 * work. Feature string edits go through UpdateModelWithFeatureStringChanges, which refreshes the
 * viewer segments and then recomputes dimensions and price.
 */
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Ecat.Domain;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Types;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Events;
using QUANOTO.Unit.Services.Interfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;
using Serilog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units
{
    public abstract partial class UnitViewModelBase : PerformanceViewModelBase, INavigableViewModel, IDataErrorInfo
    {
        #region Methods

        #region Protected Methods
        /// <summary>
        /// Adds, refreshes or removes the variable capacity compressor component. Any exception is
        /// logged, shown to the user and sent to telemetry, so it never escapes to the caller.
        /// Being virtual, derived units can replace this behaviour.
        /// </summary>
        protected virtual void UpdateCompressorComponentsForUnit()
        {
            ComponentModel cm = null;
            try
            {
                // Both conditions are required. A non-internal user on a unit that has the
                // compressor falls into the else branch, which removes any existing compressor
                // component.
                if (User.IsInternal && this.Unit.HasVariableCapacityCompressor)
                {
                    // A fresh model is built on every call from the current cooling and heating
                    // conditions. Its Id is the lookup key, so a second call finds the existing
                    // view model and only swaps in the new model.
                    cm = new VariableCapacityCompressorModel(
                        new VariableCapacityCompressorTypeModel(this.Unit.OCCooling, this.Unit.OCHeating));
                    if (!_compDict.ContainsKey(cm.Id))
                    {
                        var vm = new VariableCapacityCompressorViewModel((VariableCapacityCompressorModel)cm, this.Unit);
                        // Staging options are applied only when the view model is first created.
                        // Later calls replace just the Model and do not reapply them.
                        vm.SetCompressorValues(UnitManager.GetUnitStagingOptions());

                        _compDict.Add(cm.Id, vm);
                        this.ComponentList.Add(cm);
                    }
                    else
                    {
                        ((VariableCapacityCompressorViewModel)_compDict[cm.Id]).Model = (VariableCapacityCompressorModel)cm;
                    }
                }
                else
                {
                    // No model is built on this path, so the existing entry is found by its view
                    // model type rather than by Id.
                    cm = ComponentList.FirstOrDefault(c => c.DisplayType == typeof(VariableCapacityCompressorViewModel));
                    if(cm != null)
                    {
                        ComponentList.Remove(cm);
                        _compDict.Remove(cm.Id);
                        // After a removal, selection moves to the first remaining component. If
                        // the list is now empty, SelectedComponent is left as it was.
                        cm = ComponentList.FirstOrDefault();
                        if(cm != null)
                        {
                            // The indexer throws KeyNotFoundException if the first model has no
                            // view model in _compDict. That exception is caught below.
                            SelectedComponent = (ComponentViewModelBase)_compDict[cm.Id];
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e, "[UpdateCompressorComponentsForUnit]");

                // The error result carries the exception and the unit's operating conditions,
                // along with the full feature string added on the next line.
                Result r = new Result(true, "ECat 6 Compressor Error", "There was an error updating the compressor option")
                {
                    Error = e,
                    Data = this.Unit.OperatingConditions
                };
                r.FeatureStrings.Add(_unit.FeatureString.FullFeatureString);
                ShowErrorMessage(r);

                // Called without await, so the catch block returns as soon as the call is started.
                TelemetryService.SendErrorTelemetryAsync(e, User.AuthedInfo.Email, "UnitViewModelBase.UpdateCompressorComponentsForUnit", AppSettings, _serviceProvider, this.Unit.FeatureString.FullFeatureString, this.Unit.OperatingConditions.FirstOrDefault().ToString());
            }
        }
        /// <summary>
        /// Handles three condenser-side components. Unlike the single-component methods, it records
        /// removals in compRemoved and reselects only once, after all three checks.
        /// </summary>
        protected void UpdateCondenserComponentsForUnit()
        {
            bool compRemoved = false;
            ComponentModel cm = null;

            #region WaterSourceHeatPump
            // When the component already exists, the else branch below replaces its Model with one
            // built from the current operating conditions.
            if (this.Unit.HasWaterSourceHeatPump)
            {
                cm = new WaterSourceHeatPumpModel(
                    new WaterSourceHeatPumpTypeModel(this.Unit.OCCooling, this.Unit.OCHeating));
                if (!_compDict.ContainsKey(cm.Id))
                {
                    _compDict.Add(cm.Id, new WaterSourceHeatPumpComponentViewModel((WaterSourceHeatPumpModel)cm, this.Unit));
                    this.ComponentList.Add(cm);
                }
                else
                {
                    ((WaterSourceHeatPumpComponentViewModel)_compDict[cm.Id]).Model = (WaterSourceHeatPumpModel)cm;
                }
            }
            else
            {
                cm = ComponentList.FirstOrDefault(c => c.DisplayType == typeof(WaterSourceHeatPumpComponentViewModel));
                if (cm != null)
                {
                    ComponentList.Remove(cm);
                    _compDict.Remove(cm.Id);
                    compRemoved = true;
                }
            }
            #endregion WaterSourceHeatPump
            #region WaterCooledCondenser
            // A water-cooled condenser is excluded whenever a water source heat pump is present.
            // For example, with both flags true, this branch is skipped and an existing
            // water-cooled condenser is removed below.
            if (this.Unit.HasWaterCooledCondenser && !this.Unit.HasWaterSourceHeatPump)
            {
                cm = new WaterCooledCondenserModel(
                    new WaterCooledCondenserTypeModel(this.Unit.OCCooling));
                if (!_compDict.ContainsKey(cm.Id))
                {
                    _compDict.Add(cm.Id, new WaterCooledCondenserViewModel((WaterCooledCondenserModel)cm, this.Unit));
                    this.ComponentList.Add(cm);
                }
                else
                {
                    ((WaterCooledCondenserViewModel)_compDict[cm.Id]).Model = (WaterCooledCondenserModel)cm;
                }
            }
            else
            {
                cm = ComponentList.FirstOrDefault(c => c.DisplayType == typeof(WaterCooledCondenserViewModel));
                if (cm != null)
                {
                    ComponentList.Remove(cm);
                    _compDict.Remove(cm.Id);
                    compRemoved = true;
                }
            }
            #endregion WaterCooledCondenser
            #region DxAirHandler
            // The DX air handler is independent of the other two checks and may coexist with
            // either.
            if (this.Unit.HasDxAirHandler)
            {
                cm = new DxAirHandlerModel(
                    new DxAirHandlerTypeModel(this.Unit.OCCooling));
                if (!_compDict.ContainsKey(cm.Id))
                {
                    _compDict.Add(cm.Id, new DxAirHandlerViewModel((DxAirHandlerModel)cm, this.Unit));
                    this.ComponentList.Add(cm);
                }
                else
                {
                    ((DxAirHandlerViewModel)_compDict[cm.Id]).Model = (DxAirHandlerModel)cm;
                }
            }
            else
            {
                cm = ComponentList.FirstOrDefault(c => c.DisplayType == typeof(DxAirHandlerViewModel));
                if (cm != null)
                {
                    ComponentList.Remove(cm);
                    _compDict.Remove(cm.Id);
                    compRemoved = true;
                }
            }
            #endregion DxAirHandler
            // Selection is reset at most once per call, even if two or three components were
            // removed.
            if (compRemoved)
            {
                cm = ComponentList.FirstOrDefault();
                if (cm != null)
                {
                    SelectedComponent = (ComponentViewModelBase)_compDict[cm.Id];
                }
            }
        }
        /// <summary>
        /// Handles the chilled water coil and the waterside economizer. When either view model
        /// already exists, it is kept with its original model, so no new model is pushed to it
        /// here.
        /// </summary>
        protected void UpdateCoolingComponentsForUnit()
        {
            ComponentModel cm = null;
            if (this.Unit.HasChilledWaterCoil)
            {
                cm = new ChilledWaterCoilModel(
                    new ChilledWaterCoilTypeModel(this.Unit.OCCooling));
                if (!_compDict.ContainsKey(cm.Id))
                {
                    _compDict.Add(cm.Id, new ChilledWaterCoilViewModel((ChilledWaterCoilModel)cm, this.Unit));
                    this.ComponentList.Add(cm);
                }
            }
            else
            {
                cm = ComponentList.FirstOrDefault(c => c.DisplayType == typeof(ChilledWaterCoilViewModel));
                if (cm != null)
                {
                    ComponentList.Remove(cm);
                    _compDict.Remove(cm.Id);
                    // Each removal reselects right away, so removing both components sets
                    // SelectedComponent twice in one call.
                    cm = ComponentList.FirstOrDefault();
                    if (cm != null)
                    {
                        SelectedComponent = (ComponentViewModelBase)_compDict[cm.Id];
                    }
                }
            }
            if (this.Unit.HasWatersideEconomizer)
            {
                cm = new WatersideEconomizerModel(
                    new WatersideEconomizerTypeModel(this.Unit.OCCooling));
                if (!_compDict.ContainsKey(cm.Id))
                {
                    _compDict.Add(cm.Id, new WatersideEconomizerViewModel((WatersideEconomizerModel)cm, this.Unit));
                    this.ComponentList.Add(cm);
                }
            }
            else
            {
                cm = ComponentList.FirstOrDefault(c => c.DisplayType == typeof(WatersideEconomizerViewModel));
                if (cm != null)
                {
                    ComponentList.Remove(cm);
                    _compDict.Remove(cm.Id);
                    cm = ComponentList.FirstOrDefault();
                    if (cm != null)
                    {
                        SelectedComponent = (ComponentViewModelBase)_compDict[cm.Id];
                    }
                }
            }

        }
        /// <summary>
        /// The exhaust fan model is built from the heating conditions only.
        /// </summary>
        protected void UpdateExhaustComponentsForUnit()
        {
            ComponentModel cm = null;
            if (this.Unit.HasExhaustFan)
            {
                cm = new ExhaustFanModel(
                    new ExhaustFanTypeModel(this.Unit.OCHeating));
                if (!_compDict.ContainsKey(cm.Id))
                {
                    _compDict.Add(cm.Id, new ExhaustFanViewModel((ExhaustFanModel)cm, this.Unit));
                    this.ComponentList.Add(cm);
                }
                else
                {
                    ((ExhaustFanViewModel)_compDict[cm.Id]).Model = (ExhaustFanModel)cm;
                }
            }
            else
            {
                cm = ComponentList.FirstOrDefault(c => c.DisplayType == typeof(ExhaustFanViewModel));
                if (cm != null)
                {
                    ComponentList.Remove(cm);
                    _compDict.Remove(cm.Id);
                    cm = ComponentList.FirstOrDefault();
                    if (cm != null)
                    {
                        SelectedComponent = (ComponentViewModelBase)_compDict[cm.Id];
                    }
                }
            }
        }
        #endregion Protected Methods
        #region Public Methods
        /// <summary>
        /// Copies each category/value pair returned by a performance run into the feature string.
        /// The two true arguments are passed unchanged for every pair. A null argument does
        /// nothing.
        /// </summary>
        public void UpdateFeatureStringFromPerformance(DictionaryEventArgs e)
        {
            if(e != null)
            {
                foreach (var kvp in e.DictionaryArg)
                {
                    FsValues.SetCategoryValue(kvp.Key, kvp.Value, true, true);
                }
            }
        }
        #endregion Public Methods
        #region Private Methods
        /// <summary>
        /// Feature string change handler. It does nothing until FSCategory is set. Otherwise it
        /// re-resolves this category's option, refreshes every segment, then updates dimensions and
        /// pricing in that order.
        /// </summary>
        void UpdateModelWithFeatureStringChanges(object s, FeatureStringUpdateEventArgs e)
        {
            if (this.FSCategory != null)
            {
                var optVal = FsValues.FsString.FeatureByName(FSCategory.Code);
                // Picks the option whose code equals the current value and whose condition the
                // feature string meets. If none qualifies, FsOption becomes null.
                var newFSO = FSCategory.Options.Where(opt => opt.Option == optVal && FsValues.FsString.MeetsCondition(opt.ConditionString)).FirstOrDefault();
                if(newFSO != this.FsOption)
                {
                    this.FsOption = newFSO;
                }

                // Segments are refreshed before the length and price steps, so the run-performance
                // flags and change messages are raised first.
                UpdateFeatureStringViewerSegments();

                // The unit length is recomputed for any length-affecting category except GEN, and
                // for GEN only when its option is RN or RQ. With a null FsOption (no matching
                // option meeting its condition) the GEN branch is skipped.
                if (this.FSCategory.FeatureAffectsUnitLength && ((this.FSCategory.Code != "GEN") || (this.FSCategory.Code == "GEN" && this.FsOption != null && "RN;RQ".Contains(this.FsOption.Option))))
                {

                    // Special paint pricing is updated only when UpdateUnitDimensions returns
                    // true.
                    if (UnitRepo.UpdateUnitDimensions(this.Unit))
                    {
                        UpdateSpecialPaintPricing(this.FsOption);
                    }
                }

                // The list price is recomputed on every change that reaches this point, whether or
                // not the length changed.
                UpdateUnitListPrice();
            }
        }
        /// <summary>
        /// Walks the category codes in the feature string's list order, skipping codes with no
        /// value pair. For each segment it resolves the option, computes the segment's state,
        /// raises run flags and sends a change message when the option moved. Exceptions go to
        /// telemetry and an error dialog.
        /// </summary>
        private void UpdateFeatureStringViewerSegments()
        {
            bool unitLengthChangedFeature = false; // In case of multiple changes
            try
            {
                foreach (var catCode in FsValues.FsString.GetStringListConstructor())
                {
                    if (FsValues.FsString.FeatureValuePairs.Any(fvp => fvp.Key == catCode))
                    {
                        // Neither cat nor seg is null-checked. A code with no matching category or
                        // segment throws NullReferenceException, which the catch below handles.
                        var cat = FsValues.FsInfo.Categories.FirstOrDefault(c => c.Code == catCode);
                        var seg = FeatureStringViewerSegments.FirstOrDefault(seg => seg.Category == catCode);
                        // This first match ignores conditions. The query below then prefers a
                        // same-code option whose condition holds, so among duplicate codes the
                        // valid variant wins. If none is valid, the first match stays and the
                        // segment is marked Invalid.
                        var fsOption = cat.Options.FirstOrDefault(o => o.Option == FsValues.FsString.FeatureByName(cat.Code));
                        if (fsOption != null)
                        {
                            var opts = cat.Options.Where(opt => opt.Option == fsOption.Option && FsValues.FsString.MeetsCondition(opt.ConditionString));
                            if (opts != null && opts.Any())
                            {
                                fsOption = opts.First();
                            }

                            // State rules: an unmet condition gives Invalid; an option different
                            // from _prevFsValues gives Changed; a segment that was Invalid and is
                            // now valid gives Changed; otherwise the state is kept. Example:
                            // previous value A, new value B with its condition met, so the state
                            // is Changed.
                            seg.State =
                                !FsValues.FsString.MeetsCondition(fsOption.ConditionString) ?
                                    FeatureStringViewerSegmentState.Invalid :
                                    (fsOption.Option != _prevFsValues[catCode]) ?
                                    FeatureStringViewerSegmentState.Changed :
                                    seg.State == FeatureStringViewerSegmentState.Invalid ?
                                    FeatureStringViewerSegmentState.Changed :
                                    seg.State;
                            // Compared against the previous value before it is overwritten further
                            // down.
                            if (fsOption.Option != _prevFsValues[catCode])
                            {
                                if (cat.ChangesRequireFanSelection)
                                {
                                    // The cast throws InvalidCastException when this unit is not a
                                    // FanEnabledUnitViewModel. The catch below reports it.
                                    var fanUnit = (FanEnabledUnitViewModel)this;
                                    fanUnit.RunFanPerf = true;
                                    this.RunPerfCalc = true;
                                }
                                if (cat.ChangesRequirePerformanceCalculation)
                                {
                                    this.RunPerfCalc = true;
                                }
                            }
                            // The shown option is always updated, even when the segment is
                            // Invalid.
                            seg.Option = fsOption.Option;


                            if (cat.FeatureAffectsUnitLength && !unitLengthChangedFeature)
                            {
                                unitLengthChangedFeature = true;
                            }

                            // The stored value advances, and the message is sent, only for a
                            // Changed segment. Trace: previous value A and new value B are entered
                            // with B's condition unmet, so the state is Invalid and A stays
                            // stored. Once the condition is met, the state becomes Changed, B is
                            // stored and the message goes out then.
                            if (seg.State == FeatureStringViewerSegmentState.Changed && _prevFsValues[catCode] != fsOption.Option)
                            {
                                _prevFsValues[catCode] = fsOption.Option;
                                // Recipients get both the resolved option and its category.
                                Messenger.Send<FeatureOptionChangedMessage>(new FeatureOptionChangedMessage(fsOption, cat));
                            }

                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Telemetry is started before the dialog is shown.
                TelemetryService.SendErrorTelemetryAsync(e, User.AuthedInfo.Email, "UnitViewModelBase.UpdateFeatureStringSegments", this.AppSettings, _serviceProvider, this.Unit.FeatureString.FullFeatureString, this.Unit.OperatingConditions.FirstOrDefault().ToString());

                var sb = new StringBuilder();
                sb.AppendLine("There was an issue updating the unit's featurestring data.  Please contact support");
                sb.Append(e.Message);
                Result r = new Result(true, "E6 Featurestring Error", sb.ToString())
                {
                    Error = e
                };
                r.FeatureStrings.Add(_unit.FeatureString.FullFeatureString);
                ShowErrorMessage(r);
            }
        }
        /// <summary>
        /// Removes heat components whose flags are cleared, then adds those whose flags are set.
        /// compRemoved defers the reselection to the end, so it sees the final list.
        /// </summary>
        private void UpdateHeatComponentsForUnit()
        {
            bool compRemoved = false;
            ComponentModel cm = null;
            // If removing heat types, remove heat type componet viewmodels
            if (!this.Unit.HasGasHeat)
            {
                cm = this.ComponentList.FirstOrDefault(c => c.DisplayType == typeof(GasHeatViewModel));
                if (cm != null)
                {
                    this.ComponentList.Remove(cm);
                    _compDict.Remove(cm.Id);
                    compRemoved = true;
                }
            }
            if (!this.Unit.HasElectricHeat)
            {
                cm = this.ComponentList.FirstOrDefault(c => c.DisplayType == typeof(ElectricHeatViewModel));
                if (cm != null)
                {
                    this.ComponentList.Remove(cm);
                    _compDict.Remove(cm.Id);
                    compRemoved = true;
                }
            }
            if (!this.Unit.HasSteamHeat)
            {
                cm = this.ComponentList.FirstOrDefault(c => c.DisplayType == typeof(SteamHeatViewModel));
                if (cm != null)
                {
                    this.ComponentList.Remove(cm);
                    _compDict.Remove(cm.Id);
                    compRemoved = true;
                }
            }
            if (!this.Unit.HasHotWaterHeat)
            {
                cm = this.ComponentList.FirstOrDefault(c => c.DisplayType == typeof(HotWaterHeatViewModel));
                if (cm != null)
                {
                    this.ComponentList.Remove(cm);
                    _compDict.Remove(cm.Id);
                    compRemoved = true;
                }
            }
            // If adding, create components and add to vm collections
            if (this.Unit.HasGasHeat)
            {
                // Gas and electric heat models take both heating and cooling conditions. Steam and
                // hot water heat models take heating conditions only.
                cm = new GasHeatModel(
                    new GasHeatTypeModel(this.Unit.OCHeating, this.Unit.OCCooling));
                if (!_compDict.ContainsKey(cm.Id))
                {
                    var vm = new GasHeatViewModel((GasHeatModel)cm, this.Unit);
                    // InitializeUI runs before the view model is registered. The existing-gas
                    // branch below reruns InitializeUI but keeps the old Model.
                    vm.InitializeUI();
                    _compDict.Add(cm.Id, vm);
                    this.ComponentList.Add(cm);
                }
                else
                {
                    ((GasHeatViewModel)_compDict[cm.Id]).InitializeUI();
                }
            }
            if (this.Unit.HasElectricHeat)
            {
                cm = new ElectricHeatModel(
                    new ElectricHeatTypeModel(this.Unit.OCHeating, this.Unit.OCCooling));
                if (!_compDict.ContainsKey(cm.Id))
                {
                    var vm = new ElectricHeatViewModel((ElectricHeatModel)cm, this.Unit);
                    vm.InitializeUI();
                    _compDict.Add(cm.Id, vm);
                    this.ComponentList.Add(cm);
                }
            }
            if (this.Unit.HasSteamHeat)
            {
                cm = new SteamHeatModel(
                    new SteamHeatTypeModel(this.Unit.OCHeating));
                if (!_compDict.ContainsKey(cm.Id))
                {
                    _compDict.Add(cm.Id, new SteamHeatViewModel((SteamHeatModel)cm, this.Unit));
                    this.ComponentList.Add(cm);
                }
            }
            if (this.Unit.HasHotWaterHeat)
            {
                cm = new HotWaterHeatModel(
                    new HotWaterHeatTypeModel(this.Unit.OCHeating));
                if (!_compDict.ContainsKey(cm.Id))
                {
                    _compDict.Add(cm.Id, new HotWaterHeatViewModel((HotWaterHeatModel)cm, this.Unit));
                    this.ComponentList.Add(cm);
                }
            }
            // Reselection happens only when something was removed. Adding a component never
            // changes the selection.
            if(compRemoved)
            {
                cm = ComponentList.FirstOrDefault();
                if (cm != null)
                {
                    SelectedComponent = (ComponentViewModelBase)_compDict[cm.Id];
                }
            }
        }
        /// <summary>
        /// Asks each heating-staging component to check and reset its staging for the given option.
        /// It selects components whose Id is in heatTypes.
        /// </summary>
        protected virtual void UpdateHeatStagingComponentData(FeatureOption option = null)
        {
            int[] heatTypes = { 4, 6, 7, 9 };
            try
            {
                var heatingComponentVMs = this.ComponentList.Where(cm => heatTypes.Contains(cm.Id)).ToList();
                // Each view model is cast to IHeatStagingComponent. A view model that does not
                // implement it throws InvalidCastException, which is only logged, and the
                // remaining components in the loop are skipped.
                if (heatingComponentVMs?.Count > 0)
                {
                    foreach (var cm in heatingComponentVMs)
                    {
                        ((IHeatStagingComponent)_compDict[cm.Id]).CheckAndResetHeatStaging(option);
                    }
                }
            }
            catch (Exception e)
            {
                Log.Error(e, "[UpdateHeatStagingComponentData]");
            }
        }
        /// <summary>
        /// Adds or removes the heat wheel component. Its model is built without operating
        /// conditions, and an existing view model is left unchanged.
        /// </summary>
        private void UpdateHeatWheelComponentsForUnit()
        {
            ComponentModel cm = null;
            if (this.Unit.HasHeatwheel)
            {
                cm = new HeatWheelModel(
                    new HeatWheelTypeModel());
                if (!_compDict.ContainsKey(cm.Id))
                {
                    _compDict.Add(cm.Id, new HeatWheelViewModel((HeatWheelModel)cm, this.Unit));
                    this.ComponentList.Add(cm);
                }
            }
            else
            {
                cm = ComponentList.FirstOrDefault(c => c.DisplayType == typeof(HeatWheelViewModel));
                if (cm != null)
                {
                    ComponentList.Remove(cm);
                    _compDict.Remove(cm.Id);
                    cm = ComponentList.FirstOrDefault();
                    if (cm != null)
                    {
                        SelectedComponent = (ComponentViewModelBase)_compDict[cm.Id];
                    }
                }
            }
        }
        #endregion Private Methods
        #endregion Methods
    }
}
