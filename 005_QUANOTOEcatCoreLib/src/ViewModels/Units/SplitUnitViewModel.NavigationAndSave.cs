/*
 * Runs and shows the split system's performance calculation, builds the air handler pick list,
 * routes feature option changes, handles the page's navigation events and saves the air handler
 * and condenser together as one split unit. The RunPerfCalc and RunFanPerf flags are the shared
 * state: the message handlers and option change handlers set them, and GetPerformanceSummary
 * consumes them, so a calculation only runs after something has requested one. IsBusy is raised
 * around both the calculation and the save and is always lowered in a finally block.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Models.Domain.Enums;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.UnitData;
using QUANOTO.Domain.Extension;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Ecat.CoreLib.Models.SplitUnits;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Reporting;
using QUANOTO.Ecat.Types;
using QUANOTO.FeatureStrings;
using QUANOTO.Models.UnitData;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Unit.Services.Models.FanMotor;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Action = System.Action;
using FanModel = QUANOTO.Unit.Services.Models.FanMotor.FanModel;
using PerformanceData = QUANOTO.Ecat.Domain.Objects.PerformanceData;
using MessageBoxButton = QUANOTO.Ecat.Types.MessageBoxButton;
using MessageBoxResult = QUANOTO.Ecat.Types.MessageBoxResult;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units
{
    public partial class SplitUnitViewModel : ViewModelBase, INavigableViewModel
    {
        /// <summary>
        /// Clears PerfUnitData and refills it with three rows: site altitude in feet, then external
        /// and total supply fan static pressure from the engine report dictionary with " in. wg"
        /// appended. Clearing first stops rows piling up across repeated calculations.
        /// </summary>
        private void GetUnitPerfData(EngineResult engRes)
        {
            this.PerfUnitData.Clear();
            this.PerfUnitData.Add(new PerformanceData() { Name = "Site Altitude ", Value = $"{this.AirHandler.Unit.Altitude} ft" });
            this.PerfUnitData.Add(new PerformanceData() { Name = "External", Value = engRes.ReportDictionary.GetValue(ReportDictionaryUnitInformation.SupplyFanExternalStaticPressure) + " in. wg" });
            this.PerfUnitData.Add(new PerformanceData() { Name = "Total", Value = engRes.ReportDictionary.GetValue(ReportDictionaryStaticPressure.SupplyFanTotalStaticPressure) + " in. wg" });
        }

        /// <summary>
        /// Asks both the air handler and the condenser to get their tags for the given scenario.
        /// The save path calls this before it writes anything.
        /// </summary>
        public void GetUnitTag(JobScenario jobScenario)
        {
            this.AirHandler.GetUnitTag(jobScenario, true);
            this.Condenser.GetUnitTag(jobScenario, true);
        }

        /// <summary>
        /// Returns null without calculating when RunPerfCalc is false, so callers get null when
        /// nothing has asked for a recalculation. The flag is cleared before the try block. The
        /// catch block sets it back to true, so a calculation that throws is tried again on the
        /// next call.
        /// </summary>
        public Result? GetPerformanceSummary()
        {
            Result? rslt = null;

            if (this.RunPerfCalc)
            {
                this.RunPerfCalc = false;

                try
                {
                    this.IsBusy = true;
                    // An exhaust fan with no assembly or no motor selects the Exhaust fan type.
                    // The return fan check below runs afterwards, so when both fans are
                    // incomplete, Return is the type that ends up selected.
                    if (this.AirHandler.Unit.HasExhaustFan && (this.AirHandler.Unit.ExhaustFan?.FanAssemblyId == null || (this.AirHandler.Unit.ExhaustFan?.SelectedMotorGuid == null)))
                    {
                        this.SelectedFanType = Ecat.Domain.Enums.FanType.Exhaust;
                    }
                    if (this.AirHandler.Unit.HasReturnFan && (this.AirHandler.Unit.ReturnFan?.FanAssemblyId == null || (this.AirHandler.Unit.ReturnFan?.SelectedMotorGuid == null)))
                    {
                        this.SelectedFanType = Ecat.Domain.Enums.FanType.Return;
                    }
                    // When there is no condenser, the null-conditional passes a null tag to the
                    // air handler's calculation.
                    rslt = this.AirHandler.CalculateUnitPerformanceSummary(this.Condenser?.Tag);
                    if (!rslt.IsError)
                    {
                        this.GetUnitPerfData(this.AirHandler.EngineResult);
                        this.GetCoolingPerfData(this.AirHandler.EngineResult);
                        // The assignment stores the heat check in UnitHasHeat and tests it in the
                        // same step, so heating rows are refreshed only for units that have heat.
                        if ((this.UnitHasHeat = this.GetUnitHasHeat()) == true)
                        {
                            this.GetHeatingPerfData(this.AirHandler.EngineResult);
                        }
                        this.GetRatingPerfData(this.AirHandler.EngineResult);
                        // With the SBR order setting on, each sysbal report goes out as its own
                        // OutputRptShowMessage. Sound reports below get the same treatment, but
                        // only when the debug setting is on and there is at least one report.
                        if (AppSettings.OrderSettings.SBR)
                        {
                            this.AirHandler.EngineResult.UnitOutput.SysbalReports.ForEach(r => base.Messenger.Send(new OutputRptShowMessage(r)));
                        }
                        if (AppSettings.ShowSoundDebugReport && this.AirHandler.EngineResult.UnitOutput.SoundReports.Any())
                        {
                            this.AirHandler.EngineResult.UnitOutput.SoundReports.ForEach(r => base.Messenger.Send(new OutputRptShowMessage(r)));
                        }
                        // Both flags are cleared only on success, and the save command re-queries
                        // its can-execute state now that the calculation has finished.
                        this.RunFanPerf = this.RunPerfCalc = false;
                        this.SaveCmd?.NotifyCanExecuteChanged();

                        // the calculation left, this is just a reset, after the calculation, they're the same.
                        if (this.Condenser != null) this.Condenser.EngineResult = this.AirHandler.EngineResult;
                    }
                    else
                    {
                        // The error text is the result message followed by a blank line, with a
                        // prompt appended when the result carries the "aborted" code.
                        StringBuilder stringBuilder = new();
                        stringBuilder.AppendLine(rslt.Message);
                        stringBuilder.AppendLine();
                        // For an aborted calculation, OK switches the fan type to Exhaust, and
                        // Cancel adds a "tabindex" code of 3 to the returned result for the caller
                        // to read. In both cases RunPerfCalc stays false.
                        if (rslt.Codes.ContainsKey("aborted"))
                        {
                            stringBuilder.Append("Press OK to use the default, Cancel to go to the selection page.");
                            if (AppService.GetInstance().ServiceProvider.GetService<IMessageBoxService>().ShowMessageBox(stringBuilder.ToString(), "ECat 6 Information", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                            {
                                SelectedFanType = Ecat.Domain.Enums.FanType.Exhaust;
                            }
                            else
                            {
                                rslt.Codes.Add("tabindex", 3);
                            }
                        }
                        else if (rslt.Error != null)
                        {
                            // Rethrowing sends the failure to the catch below, which replaces rslt
                            // with a generic error result. An error result with no exception and
                            // no "aborted" code is returned unchanged.
                            throw rslt.Error;
                        }
                    }

                }
                catch (Exception ex)
                {
                    this.RunPerfCalc = true;
                    Log.Error(ex, "[SplitUnitViewModel]");
                    // The generic error carries the exception, the air handler operating
                    // conditions and both full feature strings. The condenser string is null when
                    // there is no condenser.
                    rslt = new Result(true, "E6 Split System Error", "There was an error calculating the performance summary.")
                    { Error = ex, Data = this.AirHandler.Unit.OperatingConditions };
                    rslt.FeatureStrings.Add(this.AirHandler.Unit.FeatureString.FullFeatureString);
                    rslt.FeatureStrings.Add(this.Condenser?.Unit.FeatureString.FullFeatureString);
                    this.ShowErrorMessage(rslt, true);
                    this.SendTelemetryData(ex, nameof(GetPerformanceSummary));
                }
                finally
                {
                    this.IsBusy = false;
                }
            }
            return rslt;
        }

        /// <summary>
        /// Does nothing if no IDialogService is registered. Otherwise it opens the fan chart dialog
        /// for a one-item list holding the selected fan model and disposes the preview view model
        /// once ShowFanChartDialog returns.
        /// </summary>
        public void GoToPreview()
        {
            if (AppService.GetInstance().ServiceProvider.GetService(typeof(IDialogService)) is IDialogService dialogService)
            {
                FanChartPreviewViewModel fanCharPreviewViewModel = new([ this.AirHandler.SelectedFanModel ]);
                dialogService.ShowFanChartDialog(fanCharPreviewViewModel);
                fanCharPreviewViewModel.Dispose();
            }
        }

        /// <summary>
        /// Builds AirHandlerList from the repository. A missing User is first resolved from the
        /// service provider. LoadImgSources must run before the loop below, because each model gets
        /// its image through GetImgSource.
        /// </summary>
        protected void InitializeAirHandlers()
        {
            if(this.User == null)
            {
                this.User = (IQuanotoUser)AppService.GetInstance().GetServiceProvider().GetService(typeof(IQuanotoUser))!;
            }
            this.LoadImgSources();
            // The line flow choices are the names of the Down and Up values, in that order.
            this.LineFlowData.Add(LineFlowDir.Down.ToString());
            this.LineFlowData.Add(LineFlowDir.Up.ToString());
            List<(string, string)> subTotal = [];
            List<SplitUnitOptionStatus> data = [];
            var qryAH = EcatRepo.GetAirHandlers(this._splitUnitType, this.AppSettings.OrderSettings.Internal);
            // When the query returns an exception, it is logged and subTotal stays empty, so no
            // air handler models are added.
            if ((qryAH.Result as Exception) != null)
            {
                Log.Error(qryAH.Result as Exception, "[SplitUnitViewModel]");
            }
            else
            {
                data = qryAH.Result as List<SplitUnitOptionStatus>;
                // One entry per distinct (Gen, FStype) pair. For example, records (CB, X, size 1),
                // (CB, X, size 2) and (H3, Y, size 3) give two pairs.
                subTotal = data.Select(ah => (ah.Gen, ah.FStype)).Distinct().ToList();
            }
            foreach ((string Gen, string Fstype) in subTotal)
            {
                AirHandlerModel airHandlerModel = new(Gen, Fstype, this.GetImgSource(Gen));
                // Sizes are matched by Gen alone, so in the example above the CB model receives
                // sizes 1 and 2, and H3 receives size 3.
                data.Where(ah => ah.Gen == Gen).ForEach(rec => airHandlerModel.SizeList.Add(new UnitSize(rec.Id, rec.Size)));
                this.AirHandlerList.Add(airHandlerModel);
            }
        }

        public void InitFanMotorInfo()
        {
            // Delegates to the air handler, which sets up its own fan selection UI.
            this.AirHandler.InitFanSelectionUI();
        }

        protected void InitializeUnitManager()
        {
            // Does nothing without an air handler. Otherwise it pushes both feature strings and
            // the air handler operating conditions into the unit manager, with a null condenser
            // feature string when there is no condenser.
            this.AirHandler?.UnitManager.UpdateInputs(this.AirHandler.FeatureString, this.Condenser?.FeatureString, this.AirHandler.Unit.OperatingConditions);
        }

        private void LoadImgSources()
        {
            // Maps generation codes to pack URIs for images in the WPF application assembly.
            // GetImgSource looks these up when building air handler models.
            this._genImageSrc.Add("CB", "/QUANOTO.Ecat.WPFApp;component/Assets/split/CB.gif");
            this._genImageSrc.Add("CC", "/QUANOTO.Ecat.WPFApp;component/Assets/split/CC2.gif");
            this._genImageSrc.Add("CF", "/QUANOTO.Ecat.WPFApp;component/Assets/split/cf.png");
            this._genImageSrc.Add("H3", "/QUANOTO.Ecat.WPFApp;component/Assets/split/H3.gif");
            this._genImageSrc.Add("V3", "/QUANOTO.Ecat.WPFApp;component/Assets/split/v3.png");
            this._genImageSrc.Add("RN", "/QUANOTO.Ecat.WPFApp;component/Assets/split/rn.png");
            this._genImageSrc.Add("RQ", "/QUANOTO.Ecat.WPFApp;component/Assets/split/rq.png");
            this._genImageSrc.Add("SB", "/QUANOTO.Ecat.WPFApp;component/Assets/split/sb.png");
        }

        protected override void OnActivated()
        {
            // The four registrations use static lambdas that receive the recipient as r, so none
            // captures this. Feature option, fan performance, performance and condition change
            // messages go to OnFeatureOptionChange, OnRunFanPerformance, OnRunPerformance and
            // OnComponentRunPerf respectively.
            base.Messenger.Register<SplitUnitViewModel, FeatureOptionChangedMessage>(this, static (r, m) => r.OnFeatureOptionChange(m.Value, m.Category));
            base.Messenger.Register<SplitUnitViewModel, RunFanPerfomanceMessage>(this, static (r, m) => r.OnRunFanPerformance(m.Value));
            base.Messenger.Register<SplitUnitViewModel, RunPerformanceMessage>(this, static (r, m) => r.OnRunPerformance(m.Value));
            base.Messenger.Register<SplitUnitViewModel, ConditionChangedMessage>(this, static (r, m) => r.OnComponentRunPerf(m.Value));
        }

        private void OnAirHandlerFeatureOptionChange(FeatureOption option, FeatureStringCategory cat)
        {
            // Only categories that need a performance calculation or a fan selection request
            // recalculation. Any such change requests both the fan run and the performance run.
            if (cat.ChangesRequirePerformanceCalculation || cat.ChangesRequireFanSelection)
            {
                this.RunFanPerf = true;
                this.RunPerfCalc = true;
            }
        }

        public void OnComponentRunPerf(ComponentModel model)
        {
            // Forwards the changed component to CheckRunPerf.
            this.CheckRunPerf(model);
        }

        private void OnCondenserFeatureOptionChange(FeatureOption featureOption)
        {
            // Condenser options are ignored when no condenser is loaded.
            if (this.Condenser != null)
            {
                // The staging category code is resolved through GetCondCatCode and is not a fixed
                // string. Its check is a separate if, so it runs in addition to the category
                // checks that follow.
                string stagingCat = this.GetCondCatCode(CatCodes.Staging);
                if (featureOption.Category == stagingCat)
                {
                    this.UpdateCondenserStagingOptions();
                }
                // A SIZE change marks the line sizing inputs for update only after initialization
                // has finished.
                if(featureOption.Category == "SIZE" && this.IsInitializing == false)
                {
                    this.UpdateLineSizingInputs = true;
                }
                // An A1 change updates the air handler cooling before the condenser voltage
                // options. An A5 change sets hot gas bypass and modulating gas reheat before
                // refreshing the voltage options.
                if (featureOption.Category == "A1")
                {
                    this.UpdateAirHandlerCooling(featureOption);
                    this.UpdateCondenserVoltageOptions();
                }
                else if (featureOption.Category == "A5")
                {
                    this.SetHasHotGasBypass(featureOption, null);
                    this.UpdateModGasReheat(featureOption);
                    this.UpdateCondenserVoltageOptions();
                }
            }
        }

        protected void OnFeatureOptionChange(FeatureOption option, FeatureStringCategory cat)
        {
            // Option changes raised while IsInitializing is true are ignored entirely.
            if (!this.IsInitializing)
            {
                // An option counts as a condenser option when its Gen matches any condenser listed
                // for the selected air handler. Every other option is handled as an air handler
                // option.
                if (this.SelectedAirHandler.CondenserList.Any(cnd => cnd.Gen == option.Gen))
                {
                    this.OnCondenserFeatureOptionChange(option);
                }
                else // Air Handler options
                {
                    this.OnAirHandlerFeatureOptionChange(option, cat);
                }
            }
        }

        protected void OnRunPerformance(bool run)
        {
            // Sets the flag directly, so a false message also cancels a pending calculation.
            this.RunPerfCalc = run;
        }

        protected void OnRunFanPerformance(bool run)
        {
            // A fan performance request always implies a performance calculation. A false value
            // clears RunFanPerf but leaves RunPerfCalc as it was.
            this.RunFanPerf = run;
            if (this.RunFanPerf)
            {
                this.RunPerfCalc = true;
            }
        }

        public object? GetViewState()
        {
            // This page keeps no view state, so there is nothing to restore through SetViewState.
            return null;
        }

        public void OnNavigatedBack(object? parameter = null)
        {

        }

        public void OnNavigatedTo(object? parameter = null)
        {
            // Shows the left navigation and the menu bar through two visibility messages.
            // OnNavigatingFrom sends the mirror pair that collapses them again.
            base.Messenger.Send(
                new VisiblilityPropertyChangedMessage(
                    this,
                    "LeftNavVisibility",
                    newValue: Visibility.Visible,
                    oldValue: Visibility.Collapsed)
                );
            base.Messenger.Send(
                new VisiblilityPropertyChangedMessage(
                    this,
                    "MenuBarVisibility",
                    newValue: Visibility.Visible,
                    oldValue: Visibility.Collapsed)
                );
        }

        public void OnNavigatingFrom(object? parameter = null)
        {
            // Collapses the left navigation and the menu bar that OnNavigatedTo made visible.
            base.Messenger.Send(
                new VisiblilityPropertyChangedMessage(
                    this,
                    "LeftNavVisibility",
                    newValue: Visibility.Collapsed,
                    oldValue: Visibility.Visible)
                );
            base.Messenger.Send(
                new VisiblilityPropertyChangedMessage(
                    this,
                    "MenuBarVisibility",
                    newValue: Visibility.Collapsed,
                    oldValue: Visibility.Visible)
                );
        }

        public void OnNavigatingTo(object? parameter = null)
        {
        }
        public void SetViewState(object? viewState)
        {
            
        }

        private void Preview()
        {
        }

        /// <summary>
        /// When CanSave is false, nothing is saved and the page stays open. When either component
        /// is missing, the save is skipped but the page still navigates back.
        /// </summary>
        public void SaveAndNavigateBack()
        {
            // Save job data
            this.IsBusy = true;
            try
            {
                if (this.CanSave())
                {
                    if (this.AirHandler != null && this.Condenser != null)
                    {
                        // Terminate the binding of the parent to the child to avoid EF tracking both objects
                        ((ISplitUnit)this.AirHandler).SplitOwner = null;
                        ((ISplitUnit)this.Condenser).SplitOwner = null;

                        try
                        {
                            // Tags are fetched for both units before anything is serialized or
                            // saved.
                            this.GetUnitTag(this.SplitUnit.JobScenario);

                            var sizingData = new LineSizingData
                            {
                                LineLossTemp = this.SuctionLoss,
                                PipingInput = _pipingInput,
                                SelectedSuctionLine = SelectedSuctionLine,
                                SelectedLiquidLine = SelectedLiquidLine,
                                SelectedHgbLine = SelectedHgbLine,
                                SelectedRehLine = SelectedRehLine,
                                SelectedHeatDischargeLine = SelectedHeatDischargeLine,
                                SelectedHeatLiquidLine = SelectedHeatLiquidLine
                            };

                            // Line sizing selections are stored on the air handler order detail as
                            // indented JSON. Ignoring reference loops skips cyclic references
                            // instead of letting serialization throw.
                            this.AirHandler.OrderDetail.LineSizeData = JsonConvert.SerializeObject(
                                sizingData,
                                Formatting.Indented,
                                new JsonSerializerSettings
                                {
                                    ReferenceLoopHandling = ReferenceLoopHandling.Ignore
                                }
                            );

                            // A nameplate row is created when none exists, so index 0 is always
                            // valid for the assignment that follows.
                            if (this.AirHandler.OrderDetail.UnitNameplate.FirstOrDefault() == null)
                            {
                                this.AirHandler.OrderDetail.UnitNameplate.Add(new UnitNameplate() { OrderDetailGUID = this.AirHandler.OrderDetail.OrderDetailGUID });
                            }

                            this.AirHandler.OrderDetail.UnitNameplate[0].Nameplate =
                                this.AirHandler.EngineResult.UnitOutput.Nameplates?.Serialize();

                            if (this.Condenser.OrderDetail.UnitNameplate.FirstOrDefault() == null)
                            {
                                this.Condenser.OrderDetail.UnitNameplate.Add(new UnitNameplate() { OrderDetailGUID = this.Condenser.OrderDetail.OrderDetailGUID });
                            }

                            // Both nameplates are taken from the air handler's engine result,
                            // which GetPerformanceSummary also copies onto the condenser.
                            this.Condenser.OrderDetail.UnitNameplate[0].Nameplate =
                                this.AirHandler.EngineResult.UnitOutput.NameplatesCondensingUnit?.Serialize();

                            // Both units are saved inside the transaction before the split unit
                            // detail is filled in, because AHUId and CUId take their Id values
                            // from the saved order details.
                            OrderRepo.BeginTransaction();
                            this.AirHandler.Save();
                            this.Condenser.Save();

                            // The null-coalescing assignments keep any order detail already linked
                            // to the split unit.
                            this.SplitUnit.AirHandler ??= this.AirHandler.OrderDetail;
                            this.SplitUnit.SplitUnitDetail.AHUId = this.AirHandler.OrderDetail.Id;
                            this.SplitUnit.Condenser ??= this.Condenser.OrderDetail;
                            this.SplitUnit.SplitUnitDetail.CUId = this.Condenser.OrderDetail.Id;
                            // Inserts a new split unit or updates an existing one depending on
                            // IsNewUnit. A returned exception is rethrown so that the catch block
                            // rolls the transaction back.
                            if (OrderRepo.SaveSplitUnit(this.SplitUnit,
                                this.IsNewUnit ? DMLType.Insert : DMLType.Update, OrderRepo.GetCurrentTransaction()).Result is Exception e)
                            {
                                throw e;
                            }
                            // Clears stored errors for both order details within the same
                            // transaction, before SaveChanges commits the pending work.
                            OrderRepo.RemoveOrderDetailErrors(new List<long>() { this.AirHandler.OrderDetail.Id, this.Condenser.OrderDetail.Id }, null, OrderRepo.GetCurrentTransaction());
                            OrderRepo.SaveChanges();

                            // The change history entry is recorded as Added or Updated, matching
                            // the insert or update choice above.
                            var hist = new OrderChangeHistory(this.SplitUnit.JobScenario.Id, this.SplitUnit.SplitUnitDetail.SplitSysId,
                                            nameof(SplitUnitDetail), this.IsNewUnit ? OrderChangeType.Added : OrderChangeType.Updated, null);
                            OrderRepo.AddChangeHistory(hist);

                            base.Messenger.Send(new JobScenarioUpdateMessage(this.SplitUnit.JobScenario));
                        }
                        catch (Exception ex)
                        {
                            // Rolls back, logs the failure, shows an error carrying both feature
                            // strings and sends telemetry labelled with Save.
                            OrderRepo.RollbackChanges();
                            Log.Error(ex, "[SplitUnitViewModel]");
                            var rslt = new Result(true, "E6 Split System Error", "There was an error saving the unit.")
                            { Error = ex, Data = this.AirHandler.Unit.OperatingConditions };
                            rslt.FeatureStrings.Add(this.AirHandler.Unit.FeatureString.FullFeatureString);
                            rslt.FeatureStrings.Add(this.Condenser?.Unit.FeatureString.FullFeatureString);
                            this.ShowErrorMessage(rslt, true);
                            SendTelemetryData(ex, nameof(Save));
                        }
                    }
                    // This call comes after the inner catch, so the page navigates back even when
                    // the save failed and was rolled back.
                    this.NavigationService.NavigateBack(null, true);
                }
            }
            finally
            {
                this.IsBusy = false;
            }
        }

        public void ResetHasProperties()
        {
            // Clears the edit flag and the four feature flags.
            this.CanEdit = false;
            this.HasEnergyRec = false;
            this.HasHeatPump = false;
            this.HasHotGasBypass = false;
            this.HasModGasReheat = false;
        }

        private void SendTelemetryData(Exception ex, string methodName)
        {
            // Joins both feature strings with a comma. Without a condenser the second part
            // interpolates as empty, giving "AIRHANDLERSTRING,".
            var unitFeatureStr = $"{this.AirHandler.FeatureString.FullFeatureString},{this.Condenser?.FeatureString.FullFeatureString}";
            // The operating conditions are sent as one comma-separated string built from each
            // item's ToString.
            var operatingConditions = string.Join(",", [.. this.AirHandler.Unit.OperatingConditions.Select(oc => oc.ToString())]);
            // The report includes the signed-in user's email and a source of "SplitUnitViewModel."
            // plus the calling method's name.
            TelemetryService.SendErrorTelemetryAsync(ex, this.User.AuthedInfo.Email, $"{nameof(SplitUnitViewModel)}.{methodName}", this.AppSettings, this._serviceProvider, unitFeatureStr, operatingConditions);
        }

        /// <summary>
        /// A null cross-reference is ignored. Otherwise the full cross-reference is loaded from the
        /// repository and applied only when both RefCatCode and RefVal are non-empty.
        /// </summary>
        private void SetAHXref(SplitCatCodeXRef? xref)
        {
            if (xref != null)
            {
                xref = EcatRepo.GetSplitCatCodeXref(xref);
                if (!string.IsNullOrEmpty(xref.RefCatCode) && !string.IsNullOrEmpty(xref.RefVal))
                {
                    // The category is written, and recalculation requested, only when the current
                    // option differs. For example, a current option "1" with RefVal "2" sets "2"
                    // and requests both runs.
                    if (this.AirHandler.FsValues.GetCategoryValue(xref.RefCatCode).Option != xref.RefVal)
                    {
                        this.AirHandler.FsValues.SetCategoryValue(xref.RefCatCode, xref.RefVal);
                        this.RunFanPerf = true;
                        this.RunPerfCalc = true;
                    }
                    // Both view models are marked modified whenever a usable cross-reference
                    // exists, even when the option already matched.
                    this.AirHandler.IsModified = true;
                    this.IsModified = true;
                }
            }
        }

        /// <summary>
        /// When auxiliary heat applies, the selected heat option follows the air handler's B1
        /// value. Otherwise it is reset to option "0". The unit is then marked modified and both
        /// recalculations are requested.
        /// </summary>
        public void SetAuxHeat()
        {
            try
            {
                if (this.CheckForAuxHeat())
                {
                    var opt = this.AirHandler.FsValues.GetCategoryValue("B1");
                    // First throws when no heat option matches. The catch logs the failure and
                    // shows the error, and in that case no modified or recalculation flag is set.
                    this.SelectedHeatOption = this.HeatOptData.First(o => o.Option == opt.Option);
                }
                else
                {
                    this.SelectedHeatOption = this.HeatOptData.First(o => o.Option == "0");
                }
                this.IsModified = true;
                this.AirHandler.IsModified = true;
                this.RunFanPerf = true;
                this.RunPerfCalc = true;
            }
            catch (Exception ex)
            {
                Log.Error(ex, "[SplitUnitViewModel]");
                var rslt = new Result(true, "E6 Split System Error", "There was an error setting auxiliary heat.")
                { Error = ex, Data = this.AirHandler.Unit.OperatingConditions };
                rslt.FeatureStrings.Add(this.AirHandler.Unit.FeatureString.FullFeatureString);
                rslt.FeatureStrings.Add(this.Condenser?.Unit.FeatureString.FullFeatureString);
                this.ShowErrorMessage(rslt, true);
                SendTelemetryData(ex, nameof(SetAuxHeat));
            }
        }
    }
}
