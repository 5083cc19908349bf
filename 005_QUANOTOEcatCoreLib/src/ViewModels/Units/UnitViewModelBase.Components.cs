/*
 * Builds the set of performance components shown for a unit and supplies option, category and
 * pricing helpers for the unit view model. GetComponentsForUnit reads the unit's flags and feature
 * string options and creates a fresh model for each component that applies. For each model it
 * either registers a new view model in _compDict under the model's Id or gives the new model to
 * the view model already stored there. It then merges the fresh models into ComponentList by Id,
 * removes components that no longer apply and repairs SelectedComponent. GetDisplayedOptions
 * filters the current category's options by feature string conditions and passes them to
 * GetOptionPricing, which uses the repository's category map type to decide whether warranty
 * pricing is applied.
 */
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using System.Data;
using DocumentFormat.OpenXml.Wordprocessing;
using QUANOTO.Extensions;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Unit.Services.Factories;
using CommunityToolkit.Mvvm.Messaging;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using Colors = System.Windows.Media.Colors;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units
{
    public abstract partial class UnitViewModelBase : PerformanceViewModelBase, INavigableViewModel, IDataErrorInfo
    {
        #region virtual methods
        /// <summary>
        /// Rebuilds the unit's component list and is safe to call again: _compDict is shared across
        /// calls, so a component that keeps its Id keeps its view model instance and only that view
        /// model's Model is swapped. It reads Unit, _orderDetail and User directly, so these need
        /// to be set before it runs.
        /// </summary>
        public virtual void GetComponentsForUnit()
        {
            IsBusy = true;
            // The message carries the old and new busy values; since IsBusy was just set to true,
            // !IsBusy gives the old value false.
            Messenger.Send(new IsBusyPropertyChangedMessage(this, nameof(IsBusy), !IsBusy, IsBusy));

            //copy the components for the unit passed in to a list so we can pass it to the unit info control
            List<ComponentModel> newList = new List<ComponentModel>();
            //PressureModel
            if(this.Unit.FeatureString.UnitOptions.Has_SAFan)
            {
                // Every block below follows this pattern: build the model from Unit.OCCooling
                // and/or Unit.OCHeating, add it to newList, then add or refresh the view model in
                // _compDict. A view model is always constructed, but it is only kept when the Id
                // is not yet in the dictionary.
                PressureModel pressure = new PressureModel(new PressureTypeModel(this.Unit.OCCooling, this.Unit.OCHeating));
                var pressureVM = new PressureViewModel(pressure, Unit);
                newList.Add(pressure);
                // The else branch casts the stored entry back to the same view model type, so an
                // Id has to map to one component type across calls.
                if (!_compDict.ContainsKey(pressure.Id))
                {
                    _compDict.Add(pressure.Id, pressureVM);
                }
                else
                {
                    ((PressureViewModel)_compDict[pressure.Id]).Model = pressure;
                }
            }

            // The mixed air bypass and return air bypass blocks are independent, so both
            // components can be listed at once.
            if (this.Unit.HasMixedAirBypass)
            {
                MABypassPercentModel mabypassModel = new MABypassPercentModel(new MABypassPercentTypeModel(this.Unit.OCCooling, this.Unit.OCHeating));
                MABypassPercentViewModel mabypassVM = new MABypassPercentViewModel(mabypassModel, Unit);
                newList.Add(mabypassModel);
                if (!_compDict.ContainsKey(mabypassModel.Id))
                {
                    _compDict.Add(mabypassModel.Id, mabypassVM);
                }
                else
                {
                    ((MABypassPercentViewModel)_compDict[mabypassModel.Id]).Model = mabypassModel;
                }
            }

            if (this.Unit.HasReturnAirBypass)
            {
                RABypassPercentModel rabypassModel = new RABypassPercentModel(new RABypassPercentTypeModel(this.Unit.OCCooling, this.Unit.OCHeating));
                RABypassPercentViewModel rabypassVM = new RABypassPercentViewModel(rabypassModel, Unit);
                newList.Add(rabypassModel);
                if (!_compDict.ContainsKey(rabypassModel.Id))
                {
                    _compDict.Add(rabypassModel.Id, rabypassVM);
                }
                else
                {
                    ((RABypassPercentViewModel)_compDict[rabypassModel.Id]).Model = rabypassModel;
                }
            }

            if (this.Unit.HasWaterSourceHeatPump)
            {
                WaterSourceHeatPumpModel cWaterSourceHeatPumpModel = new WaterSourceHeatPumpModel(new WaterSourceHeatPumpTypeModel(this.Unit.OCCooling, this.Unit.OCHeating));
                newList.Add(cWaterSourceHeatPumpModel);
                if (!_compDict.ContainsKey(cWaterSourceHeatPumpModel.Id))
                {
                    _compDict.Add(cWaterSourceHeatPumpModel.Id, new WaterSourceHeatPumpComponentViewModel(cWaterSourceHeatPumpModel, Unit));
                }
                else
                {
                    ((WaterSourceHeatPumpComponentViewModel)_compDict[cWaterSourceHeatPumpModel.Id]).Model = cWaterSourceHeatPumpModel;
                }
            }

            // When the unit has both a water-cooled condenser and a water source heat pump, only
            // the heat pump component is listed.
            if (this.Unit.HasWaterCooledCondenser && !this.Unit.HasWaterSourceHeatPump)
            {
                WaterCooledCondenserModel cWaterCooledCondenserModel = new WaterCooledCondenserModel(new WaterCooledCondenserTypeModel(this.Unit.OCCooling));
                WaterCooledCondenserViewModel wcCondenserVM = new WaterCooledCondenserViewModel(cWaterCooledCondenserModel, Unit);
                newList.Add(cWaterCooledCondenserModel);
                if (!_compDict.ContainsKey(cWaterCooledCondenserModel.Id))
                {
                    _compDict.Add(cWaterCooledCondenserModel.Id, wcCondenserVM);
                }
                else
                {
                    ((WaterCooledCondenserViewModel)_compDict[cWaterCooledCondenserModel.Id]).Model = cWaterCooledCondenserModel;
                }
            }

            if (this.Unit.HasDxAirHandler)
            {
                DxAirHandlerModel cDxAirHandlerModel = new DxAirHandlerModel(new DxAirHandlerTypeModel(this.Unit.OCCooling));
                DxAirHandlerViewModel dxAirHandlerVM = new DxAirHandlerViewModel(cDxAirHandlerModel, Unit);
                newList.Add(cDxAirHandlerModel);
                if (!_compDict.ContainsKey(cDxAirHandlerModel.Id))
                {
                    _compDict.Add(cDxAirHandlerModel.Id, dxAirHandlerVM);
                }
                else
                {
                    ((DxAirHandlerViewModel)_compDict[cDxAirHandlerModel.Id]).Model = cDxAirHandlerModel;
                }
            }

            if (this.Unit.HasChilledWaterCoil)
            {
                ChilledWaterCoilModel cChilledWaterCoilModel = new ChilledWaterCoilModel(new ChilledWaterCoilTypeModel(this.Unit.OCCooling));
                ChilledWaterCoilViewModel chilledWaterCoilVM = new ChilledWaterCoilViewModel(cChilledWaterCoilModel, Unit);
                newList.Add(cChilledWaterCoilModel);
                if (!_compDict.ContainsKey(cChilledWaterCoilModel.Id))
                {
                    _compDict.Add(cChilledWaterCoilModel.Id, chilledWaterCoilVM);
                }
                else
                {
                    ((ChilledWaterCoilViewModel)_compDict[cChilledWaterCoilModel.Id]).Model = cChilledWaterCoilModel;
                }
            }

            if (this.Unit.HasWatersideEconomizer)
            {
                WatersideEconomizerModel cWatersideEconomizerModel = new WatersideEconomizerModel(new WatersideEconomizerTypeModel(this.Unit.OCCooling));
                WatersideEconomizerViewModel watersideEconomizerVM = new WatersideEconomizerViewModel(cWatersideEconomizerModel, Unit);
                newList.Add(cWatersideEconomizerModel);
                if (!_compDict.ContainsKey(cWatersideEconomizerModel.Id))
                {
                    _compDict.Add(cWatersideEconomizerModel.Id, watersideEconomizerVM);
                }
                else
                {
                    ((WatersideEconomizerViewModel)_compDict[cWatersideEconomizerModel.Id]).Model = cWatersideEconomizerModel;
                }
            }

            if (this.Unit.HasExhaustFan)
            {
                ExhaustFanModel cExhaustFanModel = new ExhaustFanModel(new ExhaustFanTypeModel(this.Unit.OCCooling));
                ExhaustFanViewModel exhaustFanVM = new ExhaustFanViewModel(cExhaustFanModel, Unit);
                newList.Add(cExhaustFanModel);
                if (!_compDict.ContainsKey(cExhaustFanModel.Id))
                {
                    _compDict.Add(cExhaustFanModel.Id, exhaustFanVM);
                }
                else
                {
                    ((ExhaustFanViewModel)_compDict[cExhaustFanModel.Id]).Model = cExhaustFanModel;
                }
            }

            if (this.Unit.HasHeatwheel)
            {
                // Unlike the other components, the heat wheel type model is built without any
                // operating condition.
                HeatWheelModel hWheelmodel = new HeatWheelModel(new HeatWheelTypeModel());
                var hWheelviewModel = new HeatWheelViewModel(hWheelmodel, Unit);
                newList.Add(hWheelmodel);
                if (!_compDict.ContainsKey(hWheelmodel.Id))
                {
                    _compDict.Add(hWheelmodel.Id, hWheelviewModel);
                }
                else
                {
                    ((HeatWheelViewModel)_compDict[hWheelmodel.Id]).Model = hWheelmodel;
                }
            }

            // This component is gated by a feature string option rather than by a property of
            // Unit, the same as the pressure and chiller blocks.
            if (this.Unit.FeatureString.UnitOptions.Has_DirectFirePreheat)
            {
                DirectFiredPreheatModel cDirectFiredPreheatModel = new DirectFiredPreheatModel(new DirectFiredPreheatTypeModel(this.Unit.OCHeating));
                DirectFiredPreheatViewModel directFiredPreheatVM = new DirectFiredPreheatViewModel(cDirectFiredPreheatModel, Unit);
                newList.Add(cDirectFiredPreheatModel);
                if (!_compDict.ContainsKey(cDirectFiredPreheatModel.Id))
                {
                    _compDict.Add(cDirectFiredPreheatModel.Id, directFiredPreheatVM);
                }
                else
                {
                    ((DirectFiredPreheatViewModel)_compDict[cDirectFiredPreheatModel.Id]).Model = cDirectFiredPreheatModel;
                }
            }

            if (this.Unit.HasHotWaterPreheat)
            {
                HotWaterPreheatModel hotWaterPreheatModel = new HotWaterPreheatModel(new HotWaterPreheatTypeModel(this.Unit.OCHeating));
                HotWaterPreheatViewModel hotWaterPreheatVM = new HotWaterPreheatViewModel(hotWaterPreheatModel, Unit);
                newList.Add(hotWaterPreheatModel);
                if (!_compDict.ContainsKey(hotWaterPreheatModel.Id))
                {
                    _compDict.Add(hotWaterPreheatModel.Id, hotWaterPreheatVM);
                }
                else
                {
                    ((HotWaterPreheatViewModel)_compDict[hotWaterPreheatModel.Id]).Model = hotWaterPreheatModel;
                }
            }

            if (this.Unit.HasElectricPreheat)
            {
                ElectricPreheatModel electricPreheatModel = new ElectricPreheatModel(new ElectricPreheatTypeModel(this.Unit.OCHeating));
                ElectricPreheatViewModel electricPreheatVM = new ElectricPreheatViewModel(electricPreheatModel, Unit);
                newList.Add(electricPreheatModel);
                if (!_compDict.ContainsKey(electricPreheatModel.Id))
                {
                    _compDict.Add(electricPreheatModel.Id, electricPreheatVM);
                }
                else
                {
                    ((ElectricPreheatViewModel)_compDict[electricPreheatModel.Id]).Model = electricPreheatModel;
                }
            }

            if (this.Unit.HasSteamPreheat)
            {
                SteamPreheatModel cSteamPreheatModel = new SteamPreheatModel(new SteamPreheatTypeModel(this.Unit.OCHeating));
                SteamPreheatViewModel steamPreheatSVM = new SteamPreheatViewModel(cSteamPreheatModel, Unit);
                newList.Add(cSteamPreheatModel);
                if (!_compDict.ContainsKey(cSteamPreheatModel.Id))
                {
                    _compDict.Add(cSteamPreheatModel.Id, steamPreheatSVM);
                }
                else
                {
                    ((SteamPreheatViewModel)_compDict[cSteamPreheatModel.Id]).Model = cSteamPreheatModel;
                }
            }
            if (this.Unit.HasGasHeat)
            {
                GasHeatTypeModel gastypeModel = new GasHeatTypeModel(this.Unit.OCHeating, this.Unit.OCCooling);
                // Staging is read only from the first performance value. A null or empty string
                // leaves HeatingStagingOption as the type model constructor set it. Malformed JSON
                // throws from DeserializeObject, which ends the method before IsBusy is reset.
                if (_orderDetail.UnitPerformanceValues.Count > 0)
                {
                    string heatStaging = _orderDetail.UnitPerformanceValues[0].HeatStaging;
                    if (!string.IsNullOrEmpty(heatStaging))
                    {
                        gastypeModel.HeatingStagingOption = Newtonsoft.Json.JsonConvert.DeserializeObject<HeatingStagingOption>(heatStaging);
                    }
                }
                var gasHeatModel = new GasHeatModel(gastypeModel);
                var gasviewModel = new GasHeatViewModel(gasHeatModel, Unit);
                // InitializeUI runs only on the newly built view model; when an entry for this Id
                // already exists, the stored view model only gets the new Model and does not
                // receive this call.
                gasviewModel.InitializeUI(gastypeModel.HeatingStagingOption);
                newList.Add(gasHeatModel);

                if (!_compDict.ContainsKey(gasHeatModel.Id))
                {
                    _compDict.Add(gasHeatModel.Id, gasviewModel);
                }
                else
                {
                    ((GasHeatViewModel)_compDict[gasHeatModel.Id]).Model = gasHeatModel;
                }
            }
            // Electric heat reads the same staging string as gas heat, so a unit with both flags
            // gives both models the same staging option.
            if (this.Unit.HasElectricHeat)
            {
                ElectricHeatTypeModel electricTypeModel = new ElectricHeatTypeModel(this.Unit.OCHeating, this.Unit.OCCooling);
                if (_orderDetail.UnitPerformanceValues.Count > 0)
                {
                    string heatStaging = _orderDetail.UnitPerformanceValues[0].HeatStaging;
                    if (!string.IsNullOrEmpty(heatStaging))
                    {
                        electricTypeModel.HeatingStagingOption = Newtonsoft.Json.JsonConvert.DeserializeObject<HeatingStagingOption>(heatStaging);
                    }
                }
                var electricHeatModel = new ElectricHeatModel(electricTypeModel);
                var electricviewModel = new ElectricHeatViewModel(electricHeatModel, Unit);
                electricviewModel.InitializeUI(electricTypeModel.HeatingStagingOption);
                newList.Add(electricHeatModel);

                if (!_compDict.ContainsKey(electricHeatModel.Id))
                {
                    _compDict.Add(electricHeatModel.Id, electricviewModel);
                }
                else
                {
                    ((ElectricHeatViewModel)_compDict[electricHeatModel.Id]).Model = electricHeatModel;
                }
            }
            if (this.Unit.HasSteamHeat)
            {
                // Steam heat, hot water heat and modulating reheat use the plain pattern, with no
                // staging data.
                SteamHeatModel cSteamHeatModel = new SteamHeatModel(new SteamHeatTypeModel(this.Unit.OCHeating));
                SteamHeatViewModel steamHeatSVM = new SteamHeatViewModel(cSteamHeatModel, Unit);
                newList.Add(cSteamHeatModel);
                if (!_compDict.ContainsKey(cSteamHeatModel.Id))
                {
                    _compDict.Add(cSteamHeatModel.Id, steamHeatSVM);
                }
                else
                {
                    ((SteamHeatViewModel)_compDict[cSteamHeatModel.Id]).Model = cSteamHeatModel;
                }
            }

            if (this.Unit.HasHotWaterHeat)
            {
                HotWaterHeatModel hotWaterHeatModel = new HotWaterHeatModel(new HotWaterHeatTypeModel(this.Unit.OCHeating));
                HotWaterHeatViewModel hotWaterHeatVM = new HotWaterHeatViewModel(hotWaterHeatModel, Unit);
                newList.Add(hotWaterHeatModel);
                if (!_compDict.ContainsKey(hotWaterHeatModel.Id))
                {
                    _compDict.Add(hotWaterHeatModel.Id, hotWaterHeatVM);
                }
                else
                {
                    ((HotWaterHeatViewModel)_compDict[hotWaterHeatModel.Id]).Model = hotWaterHeatModel;
                }
            }

            if (this.Unit.HasModulatingReheat)
            {
                ModulatingReheatModel cModulatingReheatModel = new ModulatingReheatModel(new ModulatingReheatTypeModel(this.Unit.OCCooling));
                ModulatingReheatViewModel modulatingReheatSVM = new ModulatingReheatViewModel(cModulatingReheatModel, Unit);
                newList.Add(cModulatingReheatModel);
                if (!_compDict.ContainsKey(cModulatingReheatModel.Id))
                {
                    _compDict.Add(cModulatingReheatModel.Id, modulatingReheatSVM);
                }
                else
                {
                    ((ModulatingReheatViewModel)_compDict[cModulatingReheatModel.Id]).Model = cModulatingReheatModel;
                }
            }

            // ShowBuildingGpm is set after the add-or-replace step, so whichever view model is
            // stored is refreshed on every call, including a reused one.
            if (this.Unit.FeatureString.UnitOptions.Has_Chiller)
            {
                ClWaterTempModel clWaterTempModel = new ClWaterTempModel(new ClWaterTempTypeModel(this.Unit.OCCooling));
                ClWaterTempViewModel clTempVM = new ClWaterTempViewModel(clWaterTempModel, Unit);
                newList.Add(clWaterTempModel);
                if (!_compDict.ContainsKey(clWaterTempModel.Id))
                {
                    _compDict.Add(clWaterTempModel.Id, clTempVM);
                }
                else
                {
                    ((ClWaterTempViewModel)_compDict[clWaterTempModel.Id]).Model = clWaterTempModel;
                }
                ((ClWaterTempViewModel)_compDict[clWaterTempModel.Id]).ShowBuildingGpm = this.Unit.FeatureString.UnitOptions.Has_RecirculatingPump;
            }

            // The variable capacity compressor is listed only for internal users and only when the
            // unit also has the Has_SAFan option.
            if (User.IsInternal)
            {
                if (this.Unit.HasVariableCapacityCompressor && this.Unit.FeatureString.UnitOptions.Has_SAFan)
                {
                    VariableCapacityCompressorModel vccModel = new VariableCapacityCompressorModel(new VariableCapacityCompressorTypeModel(this.Unit.OCCooling, this.Unit.OCHeating));
                    VariableCapacityCompressorViewModel vccVM = new VariableCapacityCompressorViewModel(vccModel, Unit);
                    newList.Add(vccModel);
                    if (!_compDict.ContainsKey(vccModel.Id))
                    {
                        _compDict.Add(vccModel.Id, vccVM);
                    }
                    else
                    {
                        ((VariableCapacityCompressorViewModel)_compDict[vccModel.Id]).Model = vccModel;
                    }

                    // A default cooling modulation of 0 is taken to mean no compressor values are
                    // set yet. InitializeUnitManager runs before UnitManager is used, and the
                    // staging options are then passed to vccVM, the view model built in this call.
                    if (vccVM.Model.Data.DefaultModulationValueCooling == 0)
                    {
                        InitializeUnitManager();
                        vccVM.SetCompressorValues(UnitManager.GetUnitStagingOptions());
                    }
                }
            }

            //now update the actual component list
            newList.OrderBy(o => o.CompType == "Other").ThenBy(o => o.CompType).ToList().ForEach(comp =>
            {
                // Models are visited with every non-"Other" CompType first, because false sorts
                // before true, and then alphabetically by CompType; for example "Other",
                // "Heating", "Cooling" are visited as Cooling, Heating, Other. Only Ids not yet in
                // ComponentList are appended at the end. An existing entry keeps its position and
                // keeps the earlier model instance, not the one built in this call.
                if (!ComponentList.Any(f => f.Id == comp.Id))
                {
                    ComponentList.Add(comp);
                }
            });

            //removing the components that should not be there now remains
            var toRemove = new List<ComponentModel>();
            // Removals are collected first because removing from ComponentList while enumerating
            // it would make the enumerator throw.
            foreach (var comp in ComponentList)
            {
                if (!newList.Any(f => f.Id == comp.Id))
                {
                    //remove this one
                    toRemove.Add(comp);
                    // The selection is cleared before the component leaves the list, so
                    // SelectedComponent never points at a removed item.
                    if (SelectedComponent?.Id == comp.Id)
                    {
                        //we need to change the selected component to avoid a crash
                        SelectedComponent = null;
                    }
                }
            }
            // After this step, ComponentList holds exactly the Ids in newList. If the unit has no
            // applicable components, the list ends up empty.
            toRemove.ForEach(cp => ComponentList.Remove(cp));

            // Falls back to the first view model in _compDict whose component is still in
            // ComponentList. _compDict is never pruned here, so entries for removed components are skipped.
            if (_compDict.Count > 0 && SelectedComponent == null)
            {
                // If no dictionary entry matches a listed component, FirstOrDefault yields a
                // default pair whose Value is null, and SelectedComponent stays null.
                SelectedComponent = (ComponentViewModelBase)_compDict.FirstOrDefault(kv => ComponentList.Any(c => c.Id == kv.Key)).Value;
            }

            // The same message shape is sent again with old value true and new value false.
            IsBusy = false;
            Messenger.Send(new IsBusyPropertyChangedMessage(this, nameof(IsBusy), !IsBusy, IsBusy));

        }

        /// <summary>
        /// Keeps the options of FSCategory whose ConditionString the current feature string meets,
        /// and keeps only the first option for each Option value. For example, A (condition met), a
        /// second A, and B (condition not met) give [A]. The list is priced before it is copied
        /// into the returned collection, so the returned options carry any pricing changes.
        /// </summary>
        protected virtual ObservableCollection<FeatureOption> GetDisplayedOptions()
        {
            //First get teh options with unit conditionalization
            List<FeatureOption> displayedOptions = FSCategory.Options.Where(opt => FsValues.FsString.MeetsCondition(opt.ConditionString))
                .DistinctBy(opt => opt.Option).ToList();
            //Now gather the price info for all of these options
            GetOptionPricing(displayedOptions);
            //give it back
            ObservableCollection<FeatureOption> retVal = new();
            foreach (var option in displayedOptions)
            {
                retVal.Add(option);
            }
            return retVal;
        }

        /// <summary>
        /// Adds up every price returned for the unit's feature string. The outer dictionary key
        /// becomes Option, and each inner key becomes the description "&lt;key&gt; Price". For
        /// example, {"F1": {"Fan": 100, "Motor": 50}} returns 150 and appends two Detail rows for
        /// "F1". Rows are appended to the caller's list as they are built.
        /// </summary>
        protected decimal GetFanTotalPrice(ref List<UnitPriceDetail> priceDetails)
        {
            decimal totalPrice = 0.00m;
            try
            {
                var fanRepo = RepositoryFactory.GetInstance().GetFanRepository(EcatRepo);
                Dictionary<string, Dictionary<string, decimal>> fandictionary = fanRepo.GetCurrentFanAndMotorPricesForFS(Unit.FeatureString);
                foreach (var fankey in fandictionary.Keys)
                {
                    foreach (var kvp in fandictionary[fankey])
                    {
                        totalPrice += kvp.Value;
                        var detail = new UnitPriceDetail()
                        {
                            Type = "Detail",
                            Category = "Fan",
                            CategoryDescription = "Fan Prices",
                            Option = $"{fankey ?? ""}",
                            OptionDescription = $"{kvp.Key} Price",
                            OptionPrice = kvp.Value,
                            OrderDetailId = _orderDetail.Id,
                        };

                        priceDetails.Add(detail);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged and the fixed value 888888 is returned instead of a
                // partial sum. Rows added before the failure stay in priceDetails.
                Serilog.Log.Error(ex, "[UnitViewModelBase]");
                totalPrice = 888888m;
            }
            return totalPrice;
        }

        protected virtual FsCatMapType GetFsCategoryMapType(FsCatOptInput input)
        {
            // The repository result is cast directly to FsCatMapType, so its values must line up
            // with that enum's members.
            return (FsCatMapType)EcatRepo.GetFsCategoryType(input);
        }

        /// <summary>
        /// Asks the repository whether a category and option pair belongs to "Specials &amp;
        /// Paint". With no argument, it checks the current FSCategory code and FsOption value,
        /// using an empty string for either one when it is null. A passed option replaces both with
        /// that option's own category and value. Unit and its FeatureString must be set.
        /// </summary>
        protected virtual bool GetIsSpaOption(FeatureOption option = null)
        {
            var category = FSCategory != null ? FSCategory.Code : "";
            var value = FsOption != null ? FsOption.Option : "";
            if (option != null)
            {
                category = option.Category;
                value = option.Option;
            }

            var input = new FsCatOptInput
            {
                CategoryCode = category,
                OptionValue = value,
                Gen = Unit.FeatureString.Gen,
                FsType = Unit.FeatureString.FsType.ToString(),
                Description = "Specials & Paint"
            };
            return EcatRepo.IsSpaOption(input);
        }

        /// <summary>
        /// Removes split-only options from FSInfo.FeatureCategories in place, so the change
        /// persists on FSInfo and later calls find nothing more to remove. The returned collection
        /// holds the same category objects, not copies.
        /// </summary>
        public virtual ObservableCollection<FeatureStringCategory> GetFeatureCategories()
        {
            //filter out the options that are for splits only - can't have this 'Free Stress Relief Anneal Program for SOV Copper Tubes =  On' for Packaged Units
            FSInfo.FeatureCategories.ForEach(c => c.Options.RemoveAll(o => o.IsFeatureForSplitsOnly));

            ObservableCollection<FeatureStringCategory> retVal = new();
            foreach (FeatureStringCategory cat in FSInfo.FeatureCategories)
            {
                retVal.Add(cat);
            }
            return retVal;
        }

        /// <summary>
        /// Does the same filtering and wrapping as GetFeatureCategories, but for
        /// FSInfo.ModelCategories.
        /// </summary>
        public virtual ObservableCollection<FeatureStringCategory> GetModelCategories()
        {
            //filter out the options that are for splits only - can't have this 'Free Stress Relief Anneal Program for SOV Copper Tubes =  On' for Packaged Units
            FSInfo.ModelCategories.ForEach(c => c.Options.RemoveAll(o => o.IsFeatureForSplitsOnly));

            ObservableCollection<FeatureStringCategory> retVal = new();
            foreach (FeatureStringCategory cat in FSInfo.ModelCategories)
            {
                retVal.Add(cat);
            }
            return retVal;
        }

        /// <summary>
        /// Looks up the category map type once, using the first option, and applies that type to
        /// the whole list.
        /// </summary>
        protected virtual void GetOptionPricing(List<FeatureOption> options)
        {
            // An empty list returns here, which also keeps options[0] below from being read.
            if (options.Count == 0) return;
            FsCatOptInput input = new FsCatOptInput(FsValues.FsType.ToString(), FSCategory.Gen, FSCategory.Code, options[0].Option, FSCategory.Description);
            FsCatMapType fsCatType = GetFsCategoryMapType(input);

            // Only the Standard map type triggers warranty price updates. For any other type, the
            // options are left unchanged here.
            if (fsCatType == FsCatMapType.Standard)
            {
                UpdateWarrantyPriceOptions(options, input);
            }
        }
        #endregion
    }
}
