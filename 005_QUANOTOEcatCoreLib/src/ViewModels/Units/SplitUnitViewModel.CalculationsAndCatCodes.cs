/*
 * Runs the split system's calculations and catalog-code lookups for an air handler paired with a
 * condensing unit. It sizes refrigerant lines into the pipe collections, triggers condition and
 * fan-performance recalculation, and cancels or restores edits. It answers feature questions from
 * the air handler's feature string and picks catalog codes from a static map filtered by both
 * units' feature strings. Engine results become display rows for the cooling, heating and rating
 * grids. Long-running methods set IsBusy before the work and clear it in finally, and most log
 * exceptions, show an error result carrying both feature strings and send telemetry.
 */
using QUANOTO.Domain.Extension;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Ecat.CoreLib.Models.Performance;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Models.UnitData;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using CommunityToolkit.Mvvm.Messaging;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units
{
    public partial class SplitUnitViewModel : ViewModelBase, INavigableViewModel
    {
        
        #region Methods for Executing Commands

        /// <summary>
        /// Does nothing when AirHandler is null. Otherwise it writes SuctionLoss into every
        /// operating condition, re-initializes the unit manager and requests the piping package. It
        /// then sorts the validation results: any Failure blocks the refresh and is reported as an
        /// error, while warnings are shown but still let the pipe collections be rebuilt.
        /// </summary>
        public void CalcLineSizing()
        {
            // Stays true unless at least one Failure result is returned, and it alone decides
            // whether the line collections are rebuilt.
            var suc = true;

            // Can only become true when there are no failures, because warnings are gathered in
            // the else branch.
            var warning = false;

            var msg = new StringBuilder();

            //wt OpCon
            if (AirHandler != null)
            {
                IsBusy = true;

                try
                {
                    // The suction loss is set before the manager is re-initialized and the package
                    // requested, so it is in place for both calls.
                    AirHandler.Unit.OperatingConditions.ForEach(oc => oc.SuctionLineLossSplitSystem = SuctionLoss);
                    InitializeUnitManager();
                    // The return value is a list of validation results, each with a Status and a
                    // Message; the pipes themselves are read from the manager further down.
                    var result = AirHandler.UnitManager.GetRefrigerantPipingPackage(_pipingInput);
                    var failures = result.Where(r => r.Status == ValidationEnum.Failure).ToList();
                    // Example: two failures and three warnings list only the two failure messages;
                    // the warnings are dropped from the text entirely.
                    if (failures.Count > 0)
                    {
                        msg.AppendLine("There were errors calculating performance line data");
                        msg.AppendLine("Failure Errors:");
                        suc = false;
                        failures.ForEach(error =>
                        {
                            msg.AppendLine(error.Message);
                        });
                    }
                    else
                    {
                        var warningResults = result.Where(r => r.Status == ValidationEnum.Warning).ToList();
                        if (warningResults.Count > 0)
                        {
                            warning = true;
                            msg.AppendLine("Warnings:");
                            warningResults.ForEach(warning =>
                            {
                                msg.AppendLine(warning.Message);
                            });
                        }
                    }
                    if (suc)
                    {
                        if (warning)
                        {
                            // Warnings are shown first, then execution falls through and the
                            // collections are still refreshed.
                            _msgBoxSvc.ShowWarningMessage("Split Unit Warning", msg.ToString());
                        }
                        // The pipes come from the manager's RefrigerationPipingPackageForSelection
                        // property, not from the validation results above.
                        var package = AirHandler.UnitManager.RefrigerationPipingPackageForSelection;
                        // All six collections are cleared before the null check, so a successful
                        // run with no package leaves every grid empty and IsLineSizingCalculated
                        // unchanged.
                        SucLineData.Clear();
                        LiqLineData.Clear();
                        HgbLineData.Clear();
                        RehLineData.Clear();
                        HeatDischargeLineData.Clear();
                        HeatLiquidLineData.Clear();

                        // Only the two heating lines skip null entries; the other four lines add
                        // every element they are given.
                        if (package != null)
                        {
                            package.SuctionLinePipes.ForEach(p => SucLineData.Add(p));
                            package.LiquidLinePipes.ForEach(p => LiqLineData.Add(p));
                            package.HgbLinePipes.ForEach(p => HgbLineData.Add(p));
                            package.ReheatLinePipes.ForEach(p => RehLineData.Add(p));
                            package.HeatingDischargeLinePipes.ForEach(p => { if (p != null) HeatDischargeLineData.Add(p); });
                            package.HeatingLiquidLinePipes.ForEach(p => { if (p != null) HeatLiquidLineData.Add(p); });
                            // Set only when a package was present, so a failure or a null package
                            // never sets it here.
                            IsLineSizingCalculated = true;
                        }
                    }
                    else
                    {
                        // On failure the collections are not touched and keep whatever they held
                        // from the previous run.
                        _msgBoxSvc.ShowErrorMessage("Split Unit Error", msg.ToString());
                        // Sends the joined failure text as an exception, with the signed-in user's
                        // email and this method's name as the source.
                        TelemetryService.SendErrorTelemetryAsync(new Exception(msg.ToString()), this.User.AuthedInfo.Email, "SplitUnitViewModel.CalcLineSizing", AppSettings, _serviceProvider);
                    }
                }
                catch (Exception ex)
                {
                    Log.Error(ex, $"[SplitUnitViewModel]");
                    // The result carries the operating conditions as Data; if Condenser is null,
                    // the null-conditional makes the second feature string added below a null
                    // entry.
                    var result = new Result(true, title: "E6 Split System Error", msg: "There was an error calculating line sizing.") { Error = ex, Data = AirHandler.Unit.OperatingConditions };
                    result.FeatureStrings.Add(AirHandler.Unit.FeatureString.FullFeatureString);
                    result.FeatureStrings.Add(Condenser?.Unit.FeatureString.FullFeatureString);
                    ShowErrorMessage(result);
                    SendTelemetryData(ex, nameof(CalcFanPerformance));
                }
                finally
                {
                    // Runs after both the success path and the catch, so the busy flag set at the
                    // top of the null check is always cleared.
                    IsBusy = false;
                }
            }
        }

        /// <summary>
        /// Wraps AirHandler.Calculate with the busy flag; any exception is logged and reported
        /// under the fan-performance error text.
        /// </summary>
        public void CalculateConditions()
        {
            try
            {
                IsBusy = true;
                AirHandler.Calculate();
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"[SplitUnitViewModel]");
                var result = new Result(true, title: "E6 Split System Error", msg: "There was an error calculating fan performance.") { Error = ex, Data = AirHandler.Unit.OperatingConditions };
                result.FeatureStrings.Add(AirHandler.Unit.FeatureString.FullFeatureString);
                result.FeatureStrings.Add(Condenser?.Unit.FeatureString.FullFeatureString);
                ShowErrorMessage(result);
                SendTelemetryData(ex, nameof(CalcFanPerformance));
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Rolls back pending repository changes, then asks listeners to reload the job as a
        /// refresh. A failure in either step is only logged, and navigation back still happens
        /// because it sits outside the try.
        /// </summary>
        public override void Cancel()
        {
            try
            {
                OrderRepo.RollbackChanges();
                Messenger.Send(new OrderLoadMessage(SplitUnit.JobScenario.JobId) { IsRefresh = true });
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"[SplitUnitViewModel]");
            }

            NavigationService.NavigateBack(null, false);
        }
        /// <summary>
        /// True when the split unit, the air handler or the condenser reports changes, and Valid()
        /// also passes; unchanged data can never be saved even if valid.
        /// </summary>
        public override bool CanSave()
        {
            return (IsModified || _airHandler.IsModified || Condenser.IsModified) && Valid();
        }

        /// <summary>
        /// Checks only the air handler's seven heat and preheat flags; condenser heat and
        /// modulating reheat are not included, unlike GetUnitHasHeat.
        /// </summary>
        public bool CheckForAuxHeat()
        {
            return AirHandler.Unit.HasGasHeat || AirHandler.Unit.HasHotWaterHeat || AirHandler.Unit.HasSteamHeat || AirHandler.Unit.HasElectricHeat || AirHandler.Unit.HasSteamPreheat || AirHandler.Unit.HasElectricPreheat || AirHandler.Unit.HasHotWaterPreheat;
        }

        public bool CheckForEnergyRec()
        {
            return AirHandler.Unit.FeatureString.UnitOptions.Has_HeatWheel;
        }

        public bool CheckForHeatPump()
        {
            return AirHandler.Unit.FeatureString.UnitOptions.Has_HeatPump;
        }

        /// <summary>
        /// This and the three composite checks below are built only from the heat pump, HGB and
        /// modulating hot-gas reheat flags of the air handler's feature string.
        /// </summary>
        public bool CheckForHeatPumpHotGasBypass()
        {
            return CheckForHeatPump() && CheckForHotGasBypass();
        }
        public bool CheckForHeatPumpHotGasModReheat()
        {
            return CheckForHeatPump() && CheckForHotGasBypass() && CheckForModGasReheat();
        }
        public bool CheckForHeatPumpModGasReheat()
        {
            return CheckForHeatPump() && CheckForModGasReheat();
        }
        public bool CheckForHGBAndMHGR()
        {
            return CheckForHotGasBypass() && CheckForModGasReheat();
        }
        public bool CheckForHotGasBypass()
        {
            return AirHandler.Unit.FeatureString.UnitOptions.Has_HGB;
        }
        public bool CheckForModGasReheat()
        {
            return AirHandler.Unit.FeatureString.UnitOptions.Has_ModulatingHotGasReheat;
        }
        /// <summary>
        /// When forced, or when fan performance is not yet pending and either the feature-string
        /// category demands a fan selection or a component changed, both run flags are set and
        /// nothing runs now. Otherwise a component change that needs performance marks RunPerfCalc
        /// and recalculates at once. Example: RunFanPerf already true, mod with
        /// ChangeRequiresPerformance → CalculateConditions runs immediately.
        /// </summary>
        protected void CheckRunPerf(ComponentModel mod = null, bool force = false)
        {
            if (force || (!RunFanPerf && (AirHandler.FSCategory.ChangesRequireFanSelection || mod != null)))
            {
                RunFanPerf = true;
                RunPerfCalc = true;
            }
            else
            {
                if (mod != null && mod.ChangeRequiresPerformance)
                {
                    RunPerfCalc = true;
                    CalculateConditions();
                }
            }
        }
        /// <summary>
        /// Copies the air handler and condenser feature strings to the clipboard, one per line; if
        /// either unit is missing, nothing is copied.
        /// </summary>
        protected virtual void CopyBareFSToClipboard()
        {
            if (AirHandler != null && Condenser != null)
            {
                var sb = new StringBuilder();
                sb.AppendLine(AirHandler.FeatureString.FullFeatureString);
                sb.AppendLine(Condenser.FeatureString.FullFeatureString);
                Clipboard.SetText(sb.ToString());
            }
        }

        /// <summary>
        /// Restores the air handler's defaults, replaces its operating conditions with defaults
        /// derived from its feature string and altitude, and only then re-initializes the unit
        /// manager so it starts from the new conditions.
        /// </summary>
        public void RestoreDefaults()
        {
            try
            {
                IsBusy = true;
                AirHandler.RestoreDefaults();
                AirHandler.Unit.OperatingConditions = AirHandler.UnitManager.GetDefaultOperatingConditions(AirHandler.FeatureString, AirHandler.Unit.Altitude);
                InitializeUnitManager();
            }
            catch (Exception ex)
            {
                Log.Error(ex, $"[SplitUnitViewModel]");
                var result = new Result(true, title: "E6 Split System Error", msg: "There was an error restoring data.") { Error = ex, Data = AirHandler.Unit.OperatingConditions };
                result.FeatureStrings.Add(AirHandler.Unit.FeatureString.FullFeatureString);
                result.FeatureStrings.Add(Condenser?.Unit.FeatureString.FullFeatureString);
                ShowErrorMessage(result);
                SendTelemetryData(ex, nameof(RestoreDefaults));
            }
            finally
            {
                IsBusy = false;
            }
        }
        /// <summary>
        /// Forwards the component's Id to the air handler view model's DisplayComponent with the
        /// second argument true.
        /// </summary>
        public void DisplayCondComponent(ComponentModel ctModel)
        {
            AirHandler.DisplayComponent(ctModel.Id, true);
        }
        /// <summary>
        /// Sets the busy flag around navigation to the air handler editor, with this view model
        /// passed as the caller; the flag is cleared even if navigation throws.
        /// </summary>
        private void EditAirHandler()
        {
            IsBusy = true;
            try
            {
                NavigationService.NavigateTo(_airHandler, this);
            }
            finally
            {
                IsBusy = false;
            }            
        }
        /// <summary>
        /// Same pattern as EditAirHandler but for the condenser view model; here the busy flag is
        /// set inside the try.
        /// </summary>
        private void EditCondenser()
        {
            try
            {
                IsBusy = true;
                NavigationService.NavigateTo(_condenser, this);
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void EditUnitFeatureString()
        {
            
        }

        /// <summary>
        /// Looks up the image path for a generation in _genImageSrc. Any exception from the lookup
        /// falls back to a packaged asset path: the condenser image when isCondenser is true,
        /// otherwise the rooftop image.
        /// </summary>
        private string GetImgSource(string gen, bool isCondenser = false)
        {
            try
            {
                return _genImageSrc.GetValue<string, string>(gen);
            }
            catch (Exception ex)
            {
                return isCondenser ? "/QUANOTO.Ecat.WPFApp;component/Assets/Condenser_50.png" : "/QUANOTO.Ecat.WPFApp;component/Assets/Rooftop_50.png";
            }
        }

        /// <summary>
        /// With no condenser every condensing-unit condition counts as met, so air-handler lookups
        /// still find map entries.
        /// </summary>
        private bool CondenserMeetsCondition(string condition)
        {
            return Condenser == null || Condenser.FeatureString.MeetsCondition(condition);
        }
        /// <summary>
        /// Returns the CatCode of the first map entry whose FSType equals the selected air
        /// handler's type name and whose Gen contains its generation. The entry's MapTypeId must
        /// match the enum value, its AHU condition must hold for AirHandler's feature string, and
        /// its CU condition must hold for the condenser. Map order decides ties, and null is
        /// returned when nothing matches.
        /// </summary>
        private string GetAHCatCode(CatCodes code)
        {
            var fsType = SelectedAirHandler.FSType.ToString();
            var gen = SelectedAirHandler.Gen;
            var id = (long)code;
            var catCode = StaticData.SplitCatCodeMap.FirstOrDefault(cc => cc.FSType == fsType 
            && cc.Gen.Contains(gen) 
            && cc.MapTypeId == id 
            && AirHandler.FeatureString.MeetsCondition(cc.AHU_Condition)
            && CondenserMeetsCondition(cc.CU_Condition))?.CatCode;
            return catCode;
        }
        /// <summary>
        /// Uses the same filter as GetAHCatCode but returns every match, sorted by CatCode with the
        /// default string comparer; the list is empty when nothing matches.
        /// </summary>
        private List<SplitCatCodeMap> GetAHCatCodeMap(CatCodes code)
        {
            var fsType = SelectedAirHandler.FSType.ToString();
            var gen = SelectedAirHandler.Gen;
            var id = (long)code;
            var catCodeMaps = StaticData.SplitCatCodeMap.Where(cc => cc.FSType == fsType
            && cc.Gen.Contains(gen)
            && cc.MapTypeId == id
            && AirHandler.FeatureString.MeetsCondition(cc.AHU_Condition)
            && CondenserMeetsCondition(cc.CU_Condition)).OrderBy(m => m.CatCode).ToList();
            return catCodeMaps;
        }

        /// <summary>
        /// Reloads the air handler's components and makes its first PressureModel the only cooling
        /// entry and the selected cooling component. The heat flags are then checked independently,
        /// so a unit with several heat types runs each matching setter in the order hot water,
        /// electric, gas, steam.
        /// </summary>
        public void GetComponentsForAirHandler()
        {
            var ahu = AirHandler.Unit;
            AirHandler.GetComponentsForUnit();
            CoolingComponentList.Clear();
            var coil = AirHandler.ComponentList.FirstOrDefault(comp => comp is PressureModel);
            if (coil != null)
            {
                CoolingComponentList.Add(coil);
                SelectedCoolingComponent = AirHandler.GetComponentVMForModel(coil);
            }
            if (ahu.HasHotWaterHeat)
            {
                SetHotWaterHeat();
            }

            if (ahu.HasElectricHeat)
            {
                SetElectricHeat();
            }

            if (ahu.HasGasHeat)
            {
                SetGasHeat();
            }

            if (ahu.HasSteamHeat)
            {
                SetSteamHeat();
            }
        }

        /// <summary>
        /// Casts Condenser to CondensingUnitViewModel to reach its GetComponentsForUnit.
        /// </summary>
        public void GetComponentsForCondenser()
        {
            ((CondensingUnitViewModel)Condenser).GetComponentsForUnit();
        }

        /// <summary>
        /// Returns an empty string when there is no condenser, but null when a condenser exists and
        /// no map entry matches. Type and generation come from the condenser's unit rather than the
        /// selected air handler.
        /// </summary>
        private string GetCondCatCode(CatCodes code)
        {
            var catCode = "";
            if (Condenser != null)
            {
                var fsType = Condenser.Unit.FsType.ToString();
                var gen = Condenser.Unit.FeatureString.Gen;
                var id = (long)code;
                catCode = StaticData.SplitCatCodeMap.FirstOrDefault(cc => cc.FSType == fsType
                && cc.Gen.Contains(gen)
                && cc.MapTypeId == id
                && AirHandler.FeatureString.MeetsCondition(cc.AHU_Condition)
                && Condenser.FeatureString.MeetsCondition(cc.CU_Condition))?.CatCode;
            }            
            return catCode;
        }
        /// <summary>
        /// Unlike GetCondCatCode there is no null check, so a condenser must exist; type and
        /// generation come from the condenser's feature string, and all matches are returned sorted
        /// by CatCode.
        /// </summary>
        private List<SplitCatCodeMap> GetCondCatCodeMap(CatCodes code)
        {
            var fsType = Condenser.FeatureString.FsType.ToString();
            var gen = Condenser.FeatureString.Gen;
            var id = (long)code;
            var catCodeMaps = StaticData.SplitCatCodeMap.Where(cc => cc.FSType == fsType
            && cc.Gen.Contains(gen)
            && cc.MapTypeId == id
            && AirHandler.FeatureString.MeetsCondition(cc.AHU_Condition)
            && Condenser.FeatureString.MeetsCondition(cc.CU_Condition)).OrderBy(m => m.CatCode).ToList();
            return catCodeMaps;
        }
        /// <summary>
        /// Rebuilds the cooling grid as a header row followed by seven value rows. Latent capacity
        /// has a blank gross cell, and for the temperature rows the gross column holds dry bulb and
        /// the net column wet bulb. If a lookup yields null, string concatenation leaves only the
        /// unit suffix.
        /// </summary>
        protected virtual void GetCoolingPerfData(EngineResult engRes)
        {
            PerfCoolingData.Clear();
            PerfCoolingData.Add(new CoolingModel() { Name = "", GrossValue = "Gross", NetValue = "Net" });
            PerfCoolingData.Add(new CoolingModel("Total Capacity"
                , engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitCapacityTotalGross) + " MBH"
                , engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitCapacityTotalNet) + " MBH"));
            PerfCoolingData.Add(new CoolingModel("Sensible Capacity"
                , engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitCapacitySensibleGross) + " MBH"
                , engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitCapacitySensibleNet) + " MBH"));
            PerfCoolingData.Add(new CoolingModel("Latent Capacity"
                , ""
                , engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitLatentCapacity) + " MBH"));
            PerfCoolingData.Add(new CoolingModel("Mixed Air Temp"
                , engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.MixedAirDryBulb) + " °F DB"
                , engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.MixedAirWetBulb) + " °F WB"));
            PerfCoolingData.Add(new CoolingModel("Entering Air Temp"
                , engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.CoolingCoilEnteringDryBulb) + " °F DB"
                , engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.CoolingCoilEnteringWetBulb) + " °F WB"));
            PerfCoolingData.Add(new CoolingModel() { Name = "Lv Air Temp (Coil)"
                , GrossValue = engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.CoolingCoilLeavingDryBulb) + " °F DB"
                , NetValue = engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.CoolingCoilLeavingWetBulb) + " °F WB" });
            PerfCoolingData.Add(new CoolingModel() { Name = "Lv Air Temp (Unit)"
                , GrossValue = engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitLeavingAirDryBulb) + " °F DB"
                , NetValue = engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionAirHandler.UnitLeavingAirWetBulb) + " °F WB" });
        }
        /// <summary>
        /// Rebuilds the heating grid. Heat-pump rows come first when the condenser has heat or an
        /// air-source heat pump, then two general rows that are always added. At most one auxiliary
        /// section follows, chosen in priority order gas, electric, hot water, steam, so a unit
        /// with gas and steam shows only gas.
        /// </summary>
        protected virtual void GetHeatingPerfData(EngineResult engRes)
        {
            PerfHeatingData.Clear();

            string db, wb;
            //heat pump
            if (Condenser?.UnitHasHeat == true || Condenser?.Unit.HasAirSourceHeatPump == true)
            {
                PerfHeatingData.Add(new PerformanceData() { Name = "Heat Pump", Value = "" });
                // A missing heat-pump capacity key shows "Not Operational" instead of a number;
                // the entering and leaving rows below are read without that check.
                string tot = engRes.ReportDictionary.ContainsKey(ReportDictionaryHeatPump.TotalCapacity) ? engRes.ReportDictionary.GetValue(ReportDictionaryHeatPump.TotalCapacity) + " MBH" : "Not Operational";
                PerfHeatingData.Add(new PerformanceData() { Name = "Total Capacity", Value = tot });
                db = engRes.ReportDictionary.GetValue(ReportDictionaryHeatPump.EnteringAirDryBulb);
                wb = engRes.ReportDictionary.GetValue(ReportDictionaryHeatPump.EnteringAirWetBulb);
                PerfHeatingData.Add(new PerformanceData() { Name = "Entering Air", Value = $"{db} °F DB/{wb} °F WB" });
                db = engRes.ReportDictionary.GetValue(ReportDictionaryHeatPump.LeavingAirDryBulb);
                wb = engRes.ReportDictionary.GetValue(ReportDictionaryHeatPump.LeavingAirWetBulb);
                PerfHeatingData.Add(new PerformanceData() { Name = "Leaving Air", Value = $"{db} °F DB/{wb} °F WB" });
            }

            //all aux types
            PerfHeatingData.Add(new PerformanceData() { Name = "Heating Type", Value = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingGeneral.HeatDescription) ?? "" });
            // Null values from the report dictionary become empty text here, unlike the
            // unit-suffixed rows below.
            PerfHeatingData.Add(new PerformanceData() { Name = "Heating CFM", Value = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingGeneral.MixedAirAirFlowRate) ?? "" });
            if (AirHandler.Unit.HasGasHeat)
            {
                PerfHeatingData.Add(new PerformanceData() { Name = "Input", Value = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.CapacityInputMBH) + " MBH" });
                PerfHeatingData.Add(new PerformanceData() { Name = "Total Capacity", Value = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.CapacityOutputMBH) + " MBH" });
                db = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.EnteringAirDB);
                wb = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.EnteringAirWB);
                PerfHeatingData.Add(new PerformanceData() { Name = "Entering Air", Value = $"{db} °F DB/{wb} °F WB" });
                db = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.LeavingAirDB);
                wb = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionGasHeat.LeavingAirWB);
                PerfHeatingData.Add(new PerformanceData() { Name = "Leaving Air", Value = $"{db} °F DB/{wb} °F WB" });
            }
            else if (AirHandler.Unit.HasElectricHeat)
            {
                // Electric heat is the one section reported in kW; the others use MBH.
                PerfHeatingData.Add(new PerformanceData() { Name = "Total Capacity", Value = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionElectricHeat.TotalCapacity) + " kW" });
                db = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionElectricHeat.EnteringAirDB);
                wb = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionElectricHeat.EnteringAirWB);
                PerfHeatingData.Add(new PerformanceData() { Name = "Entering Air", Value = $"{db} °F DB/{wb} °F WB" });
                db = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionElectricHeat.LeavingAirDB);
                wb = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionElectricHeat.LeavingAirWB);
                PerfHeatingData.Add(new PerformanceData() { Name = "Leaving Air", Value = $"{db} °F DB/{wb} °F WB" });
            }
            else if (AirHandler.Unit.HasHotWaterHeat)
            {
                PerfHeatingData.Add(new PerformanceData() { Name = "Total Capacity", Value = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.TotalCapacity) + " MBH" });
                db = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.EnteringAirDB);
                wb = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.EnteringAirWB);
                PerfHeatingData.Add(new PerformanceData() { Name = "Entering Air", Value = $"{db} °F DB/{wb} °F WB" });
                db = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.LeavingAirDB);
                wb = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionHotWaterHeat.LeavingAirWB);
                PerfHeatingData.Add(new PerformanceData() { Name = "Leaving Air", Value = $"{db} °F DB/{wb} °F WB" });
            }
            else if (AirHandler.Unit.HasSteamHeat)
            {
                PerfHeatingData.Add(new PerformanceData() { Name = "Total Capacity", Value = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.TotalCapacity) + " MBH" });
                db = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.EnteringAirDB);
                wb = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.EnteringAirWB);
                PerfHeatingData.Add(new PerformanceData() { Name = "Entering Air", Value = $"{db} °F DB/{wb} °F WB" });
                db = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.LeavingAirDB);
                wb = engRes.ReportDictionary.GetValue(ReportDictionaryHeatingSectionSteamHeat.LeavingAirWB);
                PerfHeatingData.Add(new PerformanceData() { Name = "Leaving Air", Value = $"{db} °F DB/{wb} °F WB" });
            }

        }
        /// <summary>
        /// Rebuilds the rating grid with four rows: rated capacity, EER, IEER and operating EER; a
        /// null value shows as empty text.
        /// </summary>
        private void GetRatingPerfData(EngineResult engRes)
        {
            PerfRatingData.Clear();
            PerfRatingData.Add(new PerformanceData() { Name = "Cooling Capacity (MBH)", Value = engRes.ReportDictionary.GetValue(ReportDictionaryEnergyEfficiency.Capacity_UnitCoolingModeRatedAHRI) ?? "" });
            PerfRatingData.Add(new PerformanceData() { Name = "Cooling EER", Value = engRes.ReportDictionary.GetValue(ReportDictionaryEnergyEfficiency.EER_UnitCoolingModeRatedAHRI) ?? "" });
            PerfRatingData.Add(new PerformanceData() { Name = "Cooling IEER", Value = engRes.ReportDictionary.GetValue(ReportDictionaryEnergyEfficiency.IEER_UnitCoolingModeRatedAHRI) ?? "" });
            PerfRatingData.Add(new PerformanceData() { Name = "Application EER @ Op Conditions", Value = engRes.ReportDictionary.GetValue(ReportDictionaryEnergyEfficiency.EER_UnitCoolingModeOperating) ?? "" });
        }
        /// <summary>
        /// True if the condenser has heat or an air-source heat pump, or the air handler has any
        /// preheat, heat or modulating reheat flag. A null condenser counts as no condenser heat,
        /// because a null-conditional compared with true is false.
        /// </summary>
        public bool GetUnitHasHeat()
        {
            return Condenser?.UnitHasHeat == true || Condenser?.Unit.HasAirSourceHeatPump == true
                || AirHandler.Unit.HasHotWaterPreheat || AirHandler.Unit.HasElectricPreheat || AirHandler.Unit.HasSteamPreheat
                || AirHandler.Unit.HasGasHeat || AirHandler.Unit.HasElectricHeat || AirHandler.Unit.HasSteamHeat
                || AirHandler.Unit.HasHotWaterHeat || AirHandler.Unit.HasModulatingReheat;
        }
        #endregion
    }
}
