/*
 * Keeps a unit view model's component list in step with the unit's options, prices the unit, opens
 * the SPA and tag dialogs, and checks operating-condition inputs. The component updaters share two
 * structures: `_compDict`, which maps a component Id to its view model, and `ComponentList`, which
 * holds the models. Each add puts the component in both, each remove takes it out of both, and
 * after a removal the selection moves to the first remaining component. `UpdateUnitListPrice`
 * totals the category option prices, fan prices, controls, warranty and surcharge, then writes the
 * total and a per-row breakdown to the unit and the order detail. The dialog accept paths call it
 * again, and `UpdateWarrantyPriceOptions` reuses the pre-warranty total that it leaves behind.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text.Json;

using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Comparers;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Models;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.FeatureStrings;
using QUANOTO.Models.Ecat32Db;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Drawing;
using QUANOTO.UnitControls;
using QUANOTO.UnitControls.Interfaces;

using Microsoft.Extensions.DependencyInjection;

using Serilog;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units
{
    /// <summary>
    /// Represents the base class for all unit view models.
    /// </summary>
    public abstract partial class UnitViewModelBase : PerformanceViewModelBase, INavigableViewModel, IDataErrorInfo
    {
        #region Update/Validate Methods

        /// <summary>
        /// This method determines if we need to add or remove the Modulating Reheat component.
        /// </summary>
        private void UpdateModulatingReheatComponentsForUnit()
        {
            ComponentModel? component = null;

            if (Unit.HasModulatingReheat)
            {
                component = new ModulatingReheatModel(new ModulatingReheatTypeModel(Unit.OCCooling));

                // A new model is built on every call only to obtain its Id. This check stops a
                // second copy from being added when modulating reheat is already present.
                if (!_compDict.ContainsKey(component.Id))
                {
                    _compDict.Add(component.Id, new ModulatingReheatViewModel((ModulatingReheatModel)component, Unit));
                    ComponentList.Add(component);
                }
            }
            else
            {
                // The component is found by its display type, not by Id, because no model exists
                // to supply an Id when the option is off.
                component = ComponentList.FirstOrDefault(c => c.DisplayType == typeof(ModulatingReheatViewModel));

                if (component != null)
                {
                    // Removing from both the list and the dictionary keeps them in step. Later
                    // lookups `_compDict[component.Id]` rely on every listed model having an
                    // entry.
                    ComponentList.Remove(component);
                    _compDict.Remove(component.Id);
                    // Selection moves to the first remaining component. If the list is now empty,
                    // `SelectedComponent` is left as it was.
                    component = ComponentList.FirstOrDefault();
                    if (component != null)
                    {
                        SelectedComponent = (ComponentViewModelBase)_compDict[component.Id];
                    }
                }
            }
        }

        /// <summary>
        /// This method determines if we need to add or remove the Preheat components.
        /// </summary>
        private void UpdatePreheatComponentsForUnit()
        {
            // Records whether any preheat component was removed, so the selection is reset once at
            // the end rather than after each removal.
            bool bNewSel = false;
            ComponentModel? comp = null;

            // First remove any component that should not present.
            if (!Unit.FeatureString.UnitOptions.Has_DirectFirePreheat)
            {
                // All removals run before any adds. Each preheat type is checked on its own flag,
                // so several preheat components can be present at the same time.
                if ((comp = ComponentList.FirstOrDefault(c => c.DisplayType == typeof(DirectFiredPreheatViewModel))) != null)
                {
                    ComponentList.Remove(comp);
                    _compDict.Remove(comp.Id);

                    bNewSel = true;
                }
            }
            if (!Unit.HasHotWaterPreheat)
            {
                if ((comp = ComponentList.FirstOrDefault(c => c.DisplayType == typeof(HotWaterPreheatViewModel))) != null)
                {
                    ComponentList.Remove(comp);
                    _compDict.Remove(comp.Id);

                    bNewSel = true;
                }
            }
            if (!Unit.HasElectricPreheat)
            {
                if ((comp = ComponentList.FirstOrDefault(c => c.DisplayType == typeof(ElectricPreheatViewModel))) != null)
                {
                    ComponentList.Remove(comp);
                    _compDict.Remove(comp.Id);

                    bNewSel = true;
                }
            }
            if (!Unit.HasSteamPreheat)
            {
                if ((comp = ComponentList.FirstOrDefault(c => c.DisplayType == typeof(SteamPreheatViewModel))) != null)
                {
                    ComponentList.Remove(comp);
                    _compDict.Remove(comp.Id);

                    bNewSel = true;
                }
            }

            // Now add any component that should be added.
            if (Unit.FeatureString.UnitOptions.Has_DirectFirePreheat)
            {
                // Adds mirror the removal conditions. The fresh model supplies the Id, and the Id
                // check makes repeated calls leave an already-present component untouched.
                comp = new DirectFiredPreheatModel(new DirectFiredPreheatTypeModel(Unit.OCHeating));
                if (!_compDict.ContainsKey(comp.Id))
                {
                    _compDict.Add(comp.Id, new DirectFiredPreheatViewModel((DirectFiredPreheatModel)comp, Unit));
                    ComponentList.Add(comp);
                }
            }
            if (Unit.HasHotWaterPreheat)
            {
                comp = new HotWaterPreheatModel(new HotWaterPreheatTypeModel(Unit.OCHeating));
                if (!_compDict.ContainsKey(comp.Id))
                {
                    _compDict.Add(comp.Id, new HotWaterPreheatViewModel((HotWaterPreheatModel)comp, Unit));
                    ComponentList.Add(comp);
                }
            }
            if (Unit.HasElectricPreheat)
            {
                comp = new ElectricPreheatModel(new ElectricPreheatTypeModel(Unit.OCHeating));
                if (!_compDict.ContainsKey(comp.Id))
                {
                    _compDict.Add(comp.Id, new ElectricPreheatViewModel((ElectricPreheatModel)comp, Unit));
                    ComponentList.Add(comp);
                }
            }
            if (Unit.HasSteamPreheat)
            {
                comp = new SteamPreheatModel(new SteamPreheatTypeModel(Unit.OCHeating));
                if (!_compDict.ContainsKey(comp.Id))
                {
                    _compDict.Add(comp.Id, new SteamPreheatViewModel((SteamPreheatModel)comp, Unit));
                    ComponentList.Add(comp);
                }
            }

            // The selection is reset only when something was removed; adding alone keeps the
            // current selection.
            if (bNewSel)
            {
                comp = ComponentList.FirstOrDefault();
                if (comp != null)
                {
                    SelectedComponent = (ComponentViewModelBase)_compDict[comp.Id];
                }
            }
        }

        /// <summary>
        /// Updates the static pressure components for the unit based on the selected fan options.
        /// </summary>
        protected void UpdateStaticPressureComponentsForUnit()
        {
            bool bNewSel = false;
            ComponentModel? comp = null;

            if (Unit.FeatureString.UnitOptions.Has_SAFan)
            {
                // The pressure component is built from both the cooling and the heating operating
                // conditions.
                comp = new PressureModel(new PressureTypeModel(Unit.OCCooling, Unit.OCHeating));
                // The view model is constructed before the Id check. It only reaches the
                // dictionary when no entry with that Id exists yet.
                PressureViewModel? staticPressureVm = new PressureViewModel((PressureModel)comp, Unit);

                if (!_compDict.ContainsKey(comp.Id))
                {
                    _compDict.Add(comp.Id, staticPressureVm);
                    // Inserted at index 0, so static pressure heads the list, whereas the other
                    // components are appended.
                    ComponentList.Insert(0, comp);
                }
            }
            else
            {
                // The component is looked up by display type and cast to `PressureModel`. Removing
                // it sets `bNewSel` so the selection moves off it.
                comp = (PressureModel?)ComponentList.FirstOrDefault(c => c.DisplayType == typeof(PressureViewModel));
                if (comp != null)
                {
                    ComponentList.Remove(comp);
                    _compDict.Remove(comp.Id);
                    bNewSel = true;
                }
            }

            if (bNewSel)
            {
                comp = ComponentList.FirstOrDefault();
                if (comp != null)
                {
                    SelectedComponent = (ComponentViewModelBase)_compDict[comp.Id];
                }
            }
        }

        /// <summary>
        /// Updates the SPA category after the controls SPA dialog has been accepted.
        /// </summary>
        protected virtual void UpdateSpaCategoryFromControlSpa(FeatureStringCategory fsCategory)
        {
        }

        /// <summary>
        /// Updates the special paint pricing using the current unit dimensions.
        /// </summary>
        protected virtual void UpdateSpecialPaintPricing(FeatureOption option)
        {
            // Dimensions are taken in inches from the unit's current size, including the air
            // tunnel length. Category pricing is then recomputed through the repository from these
            // values.
            UnitDimensions dimensions = new UnitDimensions()
            {
                Length_in = Unit.UnitLength,
                Width_in = Unit.UnitWidth,
                Height_in = Unit.UnitHeight,
                LengthAirTunnel_in = Unit.AirTunnelLengthIn
            };
            UnitRepo.UpdateUnitCategoryPricing(Unit, dimensions);
        }

        /// <summary>
        /// Update unit list price
        /// </summary>
        public virtual void UpdateUnitListPrice()
        {
            // Without an order detail, neither the price nor the breakdown is touched.
            if (_orderDetail != null)
            {
                string warrantyOpt = string.Empty;
                Decimal dPrice = 0m;

                List<UnitPriceDetail> lUnitPriceDetails = [];
                // Every category value in the feature string produces one breakdown row.
                var keys = Unit.FsValues.CategoryValues;

                foreach (var cat in keys)
                {
                    var element = cat.Value.GetCurrentPrice(Unit.FeatureString, 1);
                    // A category key starting with 'F' is typed "Feature", and any other key
                    // "Base". `First` throws if a key has no matching category in `FsInfo`, so
                    // every key must exist there.
                    lUnitPriceDetails.Add(new UnitPriceDetail()
                    {
                        Type = cat.Key.StartsWith('F') ? "Feature" : "Base",
                        Category = cat.Key,
                        Option = cat.Value.Option,
                        OptionDescription = cat.Value.Description,
                        CategoryDescription = Unit.FsInfo.Categories.First(c => c.Code == cat.Key).Description,
                        OptionPrice = element,
                        OrderDetailId = _orderDetail.Id
                    });

                    // The warranty option's price stays out of the running total; only its option
                    // code is remembered, so its row can be repriced later. If several categories
                    // count as warranty, the last one seen wins.
                    if (IsWarrantyOption(cat.Value))
                    {
                        warrantyOpt = cat.Value.Option;
                    }
                    else
                    {
                        dPrice += element;
                    }
                }

                // Fan prices are added to the total. The breakdown list is passed by ref so fan
                // pricing works on the same list.
                dPrice += GetFanTotalPrice(ref lUnitPriceDetails);

                List<string>? listSpaNumbers = null;

                // A failure while pricing controls is logged and reported but does not stop
                // pricing. The total then simply lacks the controls amount.
                try
                {
                    // Only the control SPA records (their SBA numbers) feed the controls pricing.
                    listSpaNumbers = [.. _orderDetail.SpecialInfoRecs.Where(si => si.SpaType == "Control").Select(si => si.SBA)];

                    // The control service is chosen from the unit's feature string. A null result
                    // means no controls row and no controls cost.
                    IControlService? cService = ControlServiceFactory.GetInstance().GetControlService(Unit.FeatureString, DataService.EcatRepo, AppService.GetInstance().ServiceProvider);
                    if (cService != null)
                    {
                        Controls cons = cService.GetControls(listSpaNumbers, "");
                        dPrice = dPrice + cons.TotalPrice;

                        lUnitPriceDetails.Add(new UnitPriceDetail()
                        {
                            Type = "Detail",
                            Category = "Controls",
                            Option = "ControlSPA",
                            OptionDescription = cons.ControlsType,
                            CategoryDescription = "Controls",
                            OptionPrice = cons.TotalPrice,
                            OrderDetailId = _orderDetail.Id!
                        });
                    }
                    else
                    {
                        Log.Warning("[UnitViewModelBase] Unable to get ControlService");
                        if (listSpaNumbers != null)
                        {
                            string sSpaNumbers = string.Join(",", listSpaNumbers);
                            // The feature string and SPA numbers are logged so the unpriced case
                            // can be traced.
                            Log.Debug($"[UpdateUnitListPrice] FS {Unit.FeatureString.FullFeatureString} spa numbers: {sSpaNumbers}");
                        }
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex, "[UnitViewModelBase]");
                    if (listSpaNumbers != null)
                    {
                        string sSpaNumbers = string.Join(",", listSpaNumbers);
                        Log.Debug($"[UpdateUnitListPrice] FS {Unit.FeatureString.FullFeatureString} spa numbers: {sSpaNumbers}");
                    }
                    // The telemetry call is not awaited, so pricing continues straight away.
                    TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "UnitViewModelBase.UpdateUnitListPrice", AppSettings, _serviceProvider);
                }

                // The pre-warranty total includes base, feature, fan and controls prices. It is
                // kept for `UpdateWarrantyPriceOptions`, and the warranty price is computed from
                // this same amount.
                _preWarrantyUnitPrice = dPrice;
                _warrantyPrice = GetWarrantyPrice(Unit.FeatureString, dPrice);
                dPrice += _warrantyPrice;

                // The row recorded for the warranty option receives the computed warranty price in
                // place of its category price.
                var warrantyPriceDetail = lUnitPriceDetails.FirstOrDefault(up => up.Option == warrantyOpt);

                if (warrantyPriceDetail != null)
                {
                    warrantyPriceDetail.OptionPrice = _warrantyPrice;
                }


                // The surcharge percentage applies to the total after warranty. For example,
                // 10,000 with a `SurchargePct` of 2.5 gives 250, making the total 10,250.
                _surchargePrice = (dPrice * (decimal)_orderDetail.JobScenario.OrderHeader.SurchargePct) / 100;
                lUnitPriceDetails.Add(new UnitPriceDetail()
                {
                    Type = "Detail",
                    Category = "Surcharge",
                    Option = "Surcharge",
                    OptionDescription = "Surcharge price",
                    CategoryDescription = "Surcharge",
                    OptionPrice = _surchargePrice,
                    OrderDetailId = _orderDetail.Id!
                });
                dPrice += _surchargePrice;


                // The total is written to both `Unit.ListPrice` and `PricePerUnit`. The order
                // detail's breakdown is replaced as a whole by the rows built here.
                Unit.ListPrice = PricePerUnit = dPrice;
                _orderDetail.UnitPriceDetail = lUnitPriceDetails;
            }
        }

        /// <summary>
        /// Updates the unit line item adders for the current unit based on the current adders and market type.
        /// </summary>
        protected virtual void UpdateUnitLineItemAdders()
        {
            // Adders are looked up for both the current feature string and the original one, so
            // adders that are no longer needed can be found.
            var adders = UnitRepo.GetUnitLineItemAdders(Unit.FeatureString);

            var lstAdder = UnitRepo.GetUnitLineItemAdders(_originalFS);

            // Every current adder is passed to the add call within the repository's current
            // transaction.
            OrderRepo.AddOrderDetailAdders([new(_orderDetail, adders)], OrderRepo.GetCurrentTransaction());

            // Adders present for the original feature string but absent now are deleted, with
            // matching done by `UnitLineItemAdderComparer`. For example, original {A,B} and
            // current {B,C} delete only A.
            var result = lstAdder.Except(adders, new UnitLineItemAdderComparer()).ToList();
            OrderRepo.DeleteOrderDetailAdders([new(_orderDetail, result)], OrderRepo.GetCurrentTransaction());

            // Check/find any stranded adders and delete them.
            if (OrderRepo.DeleteStrandedAdders(_orderDetail, adders, OrderRepo.GetCurrentTransaction()).Result is Exception ex)
            {
                Log.Error("[DeleteStrandedAdders]", ex.Message);
            }
        }

        /// <summary>
        /// Updates the available warranty options for the unit based on the selected warranty list.
        /// </summary>
        protected virtual void UpdateWarrantyPriceOptions(List<FeatureOption> list, FsCatOptInput input)
        {
            // Each warranty option is priced by setting the input's option value to it and
            // computing the warranty against the stored pre-warranty total. The same price is
            // written to every size entry. Afterwards `_warrantyPrice` and `input.OptionValue`
            // hold the values for the last option in the list.
            foreach (FeatureOption op in list)
            {
                input.OptionValue = op.Option;
                _warrantyPrice = GetWarrantyPrice(input, _preWarrantyUnitPrice);

                foreach (string key in op.PricesBySize.Keys)
                {
                    op.PricesBySize[key].CalculatedPrice = _warrantyPrice;
                }
            }
        }

        /// <summary>
        /// Indicates whether the unit configuration is valid.
        /// </summary>
        public virtual bool Valid()
        {
            // The unit is valid only when no option is flagged invalid and no viewer segment is in
            // the `Invalid` state.
            bool isValid = FSInfo.DetermineInvalidOptions(FsValues).Count == 0;
            bool foundIncompleteSegments = FeatureStringViewerSegments.Any(seg => seg.State == FeatureStringViewerSegmentState.Invalid);
            return isValid && !foundIncompleteSegments;
        }

        #endregion

        #region Navigation Methods


        /// <summary>
        /// Handles the click event for a feature string viewer control by navigating to the corresponding feature category.
        /// </summary>
        private void OnFeatureStringViewerClicked(object parameter)
        {
            // The parameter is cast with `as` and then dereferenced, so it must be a
            // `FeatureStringViewerSegment`. Segments with an empty category are ignored.
            var segment = parameter as FeatureStringViewerSegment;
            if (segment!.Category == "")
            {
                return;
            }

            // The category is matched by comparing the segment's category with each category
            // code's key in the feature string. If nothing matches, the default value is passed
            // on.
            FeatureStringCategory category = FSInfo.Categories.FirstOrDefault(cat => FsValues.FsString.GetKey(cat.Code) == segment!.Category);
            NavigateToFeatureCategory(category);
        }

        /// <summary>
        /// Navigate to feature category
        /// </summary>
        /// <param name="category"></param>
        public virtual void NavigateToFeatureCategory(FeatureStringCategory category)
        {
            // Choosing a category also switches to tab index 0.
            FSCategory = category;
            SelectedTabIndex = 0;
        }


        #endregion

        #region Open Dialog Methods

        /// <summary>
        /// Shows the Controls SPA dialog.
        /// </summary>
        public virtual void ShowControlsSpaDialog()
        {
            // View has made the request to view the View Controls dialog.
            // Use the View service to show the dialog.
            if (_canShowControlSpa)
            {
                // The flag blocks a second Controls SPA dialog while one is open. The `finally`
                // block clears it even if building or showing the dialog throws.
                _canShowControlSpa = false;
                try
                {
                    EditControlSpaViewModel vm = new EditControlSpaViewModel(_orderDetail, Unit);
                    vm.SetData(FSCategory);
                    vm.SetOrderRepository(OrderRepo);
                    if (AppService.GetInstance().ServiceProvider.GetService(typeof(IDialogService)) is IDialogService dialogService)
                    {
                        if (dialogService.ShowControlSPADialog(vm) == DialogResult.OK)
                        {
                            IsModified = true;
                            // On OK the price is refreshed first, then the previous category value
                            // is restored if one was saved, then the subclass hook runs. The
                            // displayed options are rebuilt last so they reflect all of these
                            // changes.
                            UpdateUnitListPrice();
                            if (_prevVal != null)
                            {
                                FsValues.SetCategoryValue(FSCategory.Code, _prevVal, true, true);
                            }

                            UpdateSpaCategoryFromControlSpa(FSCategory);

                            DisplayedOptions = GetDisplayedOptions();
                        }
                    }
                }
                finally
                {
                    _canShowControlSpa = true;
                }
            }
        }

        /// <summary>
        /// Shows the Non Standard SPA dialog.
        /// </summary>
        public virtual void ShowSpaDialog()
        {
        }

        /// <summary>
        /// Shows the custom SPA dialog and refreshes the displayed options after editing
        /// SPA options.
        /// </summary>
        public virtual void ShowCustomSpaDialog()
        {
            // The flag is cleared before the custom SPA dialog opens.
            IgnoreNextReguest = false;
            // View has made the request to view the View Special dialog.
            // Use the View service to show the dialog.
            EditSpaViewModel vm = new EditSpaViewModel(_orderDetail, Unit);
            vm.SetData(FSCategory);
            vm.SetOrderRepository(OrderRepo);

            if (AppService.GetInstance().ServiceProvider.GetService(typeof(IDialogService)) is IDialogService dialogService)
            {
                if (dialogService.ShowCustomSPADialog(vm) == DialogResult.OK)
                {
                    IsModified = true;
                    // On OK the unit is marked modified, repriced and its displayed options
                    // rebuilt.
                    UpdateUnitListPrice();

                    DisplayedOptions = GetDisplayedOptions();

                    // If the edit leaves no SPA records on the order detail, the SPA category
                    // options are reset.
                    if (_orderDetail.SpecialInfoRecs!.Count == 0)
                        ResetSPACategoryOptions();
                }
            }
        }

        /// <summary>
        /// Shows the Edit Tags dialog.
        /// </summary>
        public void ShowEditTagsDialog()
        {
            // View has made the request to view the View Special dialog.
            // Use the View service to show the dialog.
            Result result = AppService.GetInstance().ServiceProvider.GetService<IDialogService>()!.ShowEditUnitTagsDialog(this);

            // The dialog service is required here and is not null-checked. Any result other than
            // Cancel applies the tags, and the result data must then be a tuple of the tag list
            // and tag text.
            if ((DialogResult)result.Codes["DialogResult"] != DialogResult.Cancel)
            {
                (List<OrderDetailTag>? tags, string? tag) = (ValueTuple<List<OrderDetailTag>, string>)result.Data!;
                OrderDetail.OrderDetailTags = tags!;
                Tag = tag;
            }
        }

        /// <summary>
        /// The design air cooling and heating checks run only when `EnableSCFM_ACFM` is on.
        /// Otherwise they return a new `Result` that this method leaves unset.
        /// </summary>
        public Result IsDesignAirCoolingSCFMValid()
        {
            Result r = new ();

            if (AppSettings.EnableSCFM_ACFM)
            {
                r = ValidateOC(DesignAirCoolingSCFM, OperatingConditionName.DesignAirCoolingSCFM);
            }

            return r;
        }

        public Result IsDesignAirCoolingACFMValid()
        {
            Result r = new ();

            if (AppSettings.EnableSCFM_ACFM)
            {
                r = ValidateOC(DesignAirCoolingACFM, OperatingConditionName.DesignAirCoolingACFM);
            }

            return r;
        }

        public Result IsDesignAirCoolingDryBulbValid()
        {
            Result r = new ();

            if (AppSettings.EnableSCFM_ACFM)
            {
                r = ValidateOC(DesignAirCoolingDryBulb, OperatingConditionName.DesignAirCoolingDryBulb);
            }

            return r;
        }

        public Result IsDesignAirCoolingWetBulbValid()
        {
            Result r = new ();

            if (AppSettings.EnableSCFM_ACFM)
            {
                r = ValidateOC(DesignAirCoolingWetBulb, OperatingConditionName.DesignAirCoolingWetBulb);
            }

            return r;
        }

        public Result IsDesignAirHeatingSCFMValid()
        {
            Result r = new ();

            if (AppSettings.EnableSCFM_ACFM)
            {
                r = ValidateOC(DesignAirHeatingSCFM, OperatingConditionName.DesignAirHeatingSCFM);
            }

            return r;
        }

        public Result IsDesignAirHeatingACFMValid()
        {
            Result r = new ();

            if (AppSettings.EnableSCFM_ACFM)
            {
                r = ValidateOC(DesignAirHeatingACFM, OperatingConditionName.DesignAirHeatingACFM);
            }

            return r;
        }

        public Result IsDesignAirHeatingDryBulbValid()
        {
            Result r = new ();

            if (AppSettings.EnableSCFM_ACFM)
            {
                r = ValidateOC(DesignAirHeatingDryBulb, OperatingConditionName.DesignAirHeatingDryBulb);
            }

            return r;
        }

        public Result IsDesignAirHeatingWetBulbValid()
        {
            Result r = new ();

            if (AppSettings.EnableSCFM_ACFM)
            {
                r = ValidateOC(DesignAirHeatingWetBulb, OperatingConditionName.DesignAirHeatingWetBulb);
            }

            return r;
        }



        #endregion

        /// <summary>
        /// Unlike the design air checks, the mixed air checks always call `ValidateOC`, whatever
        /// the SCFM/ACFM setting.
        /// </summary>
        public Result IsMixedAirCoolingSCFMValid()
        {
            return ValidateOC(MixedAirCoolingSCFM, OperatingConditionName.MixedAirCoolingSCFM);
        }

        public Result IsMixedAirCoolingACFMValid()
        {
            return ValidateOC(MixedAirCoolingACFM, OperatingConditionName.MixedAirCoolingACFM);
        }

        public Result IsMixedAirCoolingDryBulbValid()
        {
            return ValidateOC(MixedAirCoolingDryBulb, OperatingConditionName.MixedAirCoolingDryBulb);
        }

        public Result IsMixedAirCoolingWetBulbValid()
        {
            return ValidateOC(MixedAirCoolingWetBulb, OperatingConditionName.MixedAirCoolingWetBulb);
        }

        public Result IsMixedAirHeatingSCFMValid()
        {
            return ValidateOC(MixedAirHeatingSCFM, OperatingConditionName.MixedAirHeatingSCFM);
        }
    }
}
