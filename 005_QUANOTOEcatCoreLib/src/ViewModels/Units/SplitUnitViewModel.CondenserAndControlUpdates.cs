/*
 * Keeps the condenser side of a split unit and its control selection in step with the chosen air
 * handler. It rebuilds the condenser voltage choices, reuses or creates a condenser view model for
 * each air-handler and condenser generation pair, and loads condenser lists and sizes from the
 * repository. It also filters control options by both units' feature strings and writes the chosen
 * control matrix codes back into those feature strings. Repository calls return a wrapper whose
 * Result is an Exception on failure; some methods rethrow it, while the control methods catch,
 * log, show an error and send telemetry.
 */
using QUANOTO.DataAccess.Repository;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Domain;
using QUANOTO.Domain.Extension;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models.SplitUnits;
using QUANOTO.Ecat.CoreLib.ViewModels;
using QUANOTO.Ecat.Types;
using QUANOTO.FeatureStrings;
using QUANOTO.Models.Ecat32Db;
using QUANOTO.Models.UnitData;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Events;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Unit.Services.Interfaces;
using CommunityToolkit.Mvvm.Messaging;
using Serilog;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows;
using QUANOTO.Extensions;


namespace QUANOTO.Ecat.CoreLib.ViewModels.Units {
    /// <summary>
    /// Groups the values for sizing refrigeration piping: a line loss temperature, the piping
    /// input, and one optional selected pipe for each line kind.
    /// </summary>
    internal class LineSizingData {
        public double LineLossTemp;
        public RefrigerationPipingInput PipingInput;
        public RefrigerationPipe? SelectedSuctionLine;
        public RefrigerationPipe? SelectedLiquidLine;
        public RefrigerationPipe? SelectedHgbLine;
        public RefrigerationPipe? SelectedRehLine;
        public RefrigerationPipe? SelectedHeatDischargeLine;
        public RefrigerationPipe? SelectedHeatLiquidLine;
    }

    public partial class SplitUnitViewModel : ViewModelBase, INavigableViewModel {

        /// <summary>
        /// Rebuilds CondVoltageOptions for the current air-handler and condenser pair and keeps the
        /// current voltage if it is still offered. First throws if the condenser feature info has
        /// no voltage category.
        /// </summary>
        private void UpdateCondenserVoltageOptions() {

            Condenser.FSCategory = Condenser.FSInfo.Categories.First(cat => { return cat.Code == GetCondCatCode(CatCodes.Voltage); });


            // Returns a string of permitted voltage option codes for this generation and size
            // pair; a null or empty result means no extra restriction.
            var cuVolOpts = EcatRepo.GetCondenserVoltageOptions(SelectedAirHandler.Gen, SelectedAirHandler.SelectedSize.Size,
                                                      SelectedCondenser.Gen, SelectedCondenser.SelectedSize.Size);

            // Keeps only options whose condition the condenser's current feature string meets and
            // that may be picked for splits, ordered by AttributeNum.
            var opts = Condenser.FSCategory.Options.Where(opt => {
                return Condenser.FsValues.FsString.MeetsCondition(opt.ConditionString) && opt.IsFeatureSelectableForSplits;
            }).OrderBy(opt => { return opt.AttributeNum; }).ToList();


            // This is a substring test on a string, not a list lookup: with a returned value of
            // "3,4", an option coded "3" stays and one coded "5" is dropped.
            if (!string.IsNullOrEmpty(cuVolOpts))
                opts = opts.Where(o => cuVolOpts.Contains(o.Option)).ToList();

            CondVoltageOptions.Clear();
            CondVoltageOptions.Add(opts);

            var curOpt = Condenser.FsValues.GetCategoryValue(GetCondCatCode(CatCodes.Voltage));


            // Keeps the existing voltage when the filtered list still holds it; otherwise falls
            // back to the first option, or null when the list is empty.
            if (CondVoltageOptions.Any(o => o.Option == curOpt.Option))
                CondVoltageOption = curOpt;
            else
                CondVoltageOption = CondVoltageOptions.FirstOrDefault();
        }

        /// <summary>
        /// Switches Condenser to the view model for this generation and returns false only when a
        /// new unit cannot be created. The cache key is the air handler's generation followed by
        /// the condenser's, so "AH1" with "CU2" gives "AH1CU2".
        /// </summary>
        public bool UpdateCondensingUnit(string cndGen, FeatureStringType fsType) {
            var key = AirHandler.FeatureString.Gen + cndGen;
            bool ok = true;

            if (_cndViewModels.ContainsKey(key))
                Condenser = _cndViewModels.GetValue(key);

            else {
                // Builds a default split feature string for the generation and type, then creates
                // the unit; a null NationalID is passed as 0.
                var fs = FeatureString.CreateInstance(EcatRepo.GetDefaultSplitFS(cndGen, fsType.ToString(), _splitUnitType, null));
                var unitBase = UnitRepo.CreateUnit(fs, SplitUnit.JobScenario.OrderHeader.NationalID.GetValueOrDefault());

                if (unitBase is not null) {
                    CreateCondenser(unitBase);
                    ((ISplitUnit)Condenser).SplitOwner   = this;
                    ((ISplitUnit)Condenser).IsSplitUnit  = true;
                    // Altitude is copied from the split unit, and the Altitude feature is derived
                    // from it: 1999 gives "Low" and 2000 gives "High".
                    unitBase.Altitude      = SplitUnit.Altitude;
                    unitBase.FsValues.FsString.SetFeatureByName("Altitude", SplitUnit.Altitude < 2000 ? "Low" : "High");

                    // Loads the new condenser from its own order detail, then flags both the split
                    // and the condenser as modified so the change is seen as unsaved.
                    Condenser.SetData(Condenser.OrderDetail);
                    IsModified                         = true;
                    Condenser.IsModified               = true;
                    Condenser.IsNewUnit                = IsNewUnit;
                }
                else { // couldn't create the unit, log the error and send a warning
                    // One message is built and reused for the log, the warning telemetry and the
                    // error dialog, so all three carry the same text and the feature string that
                    // failed.
                    var errorMsg = new StringBuilder();

                    errorMsg.Append($"[SplitUnitViewModel.UpdateCondensingUnit] null unit for {cndGen} {fsType}")
                            .Append(Environment.NewLine)
                            .Append($"Generated FeatureString: {fs?.FullFeatureString}");

                    Log.Error(errorMsg.ToString());

                    TelemetryService.SendWarningTelemetryAsync(errorMsg.ToString(), User.AuthedInfo.Email,
                                            $"{nameof(SplitUnitViewModel)}.{nameof(UpdateCondensingUnit)}", AppSettings, _serviceProvider);

                    _msgBoxSvc.ShowErrorMessage("Split Unit Error", "Unable to create condenser; contact Ecat support.",
                        errorMsg.ToString(), true);

                    ok = false;
                }
            }
            return ok;
        }

        /// <summary>
        /// On the first call, when the selected air handler has no condensers yet, builds one
        /// CondenserModel per distinct generation. Later calls keep the existing models and only
        /// refresh their size lists for the current air-handler size, so no generation is added or
        /// removed then.
        /// </summary>
        public void UpdateCondenserList() {
            if (SelectedAirHandler.CondenserList.Count == 0) {
                var res = EcatRepo.GetAirHandlerCondensers(SelectedAirHandler.SelectedSize.Id, null, _splitUnitType, AppSettings.OrderSettings.Internal);

                // A failed repository call comes back as an Exception in Result and is rethrown to
                // the caller here.
                if (res.Result is Exception) throw res.Result as Exception;

                (res.Result as List<SplitUnitOptionStatus>).Select(s => s.Gen).Distinct().ToList().ForEach(cndType => {
                    SelectedAirHandler.CondenserList.Add(new CondenserModel(SelectedAirHandler, cndType));
                });

                foreach (var cm in SelectedAirHandler.CondenserList) {
                    cm.ImageSource = GetImgSource(cm.Gen);

                    var list = (res.Result as List<SplitUnitOptionStatus>).Where(s => s.Gen == cm.Gen).ToList();
                    // Takes the first feature string type found for this generation; if its
                    // records list several types, the others are ignored.
                    var fsType = list.Where(cnd => cnd.Gen == cm.Gen).Select(cnd => cnd.FStype).Distinct().FirstOrDefault();

                    // Enum.Parse throws if the type text is null or does not name a
                    // FeatureStringType member.
                    cm.FSType = Enum.Parse<FeatureStringType>(fsType);
                    list.ForEach(rec => { cm.SizeList.Add(new(rec.Id, rec.Size)); });
                }
            }
            else {
                foreach (var cm in SelectedAirHandler.CondenserList) {
                    // Queries again for each generation, filtered by that generation, so each
                    // model gets only its own sizes for the newly selected air-handler size.
                    var res = EcatRepo.GetAirHandlerCondensers(SelectedAirHandler.SelectedSize.Id, cm.Gen, _splitUnitType, AppSettings.OrderSettings.Internal);

                    if (res.Result is Exception) throw res.Result as Exception;

                    cm.SizeList.Clear();
                    (res.Result as List<SplitUnitOptionStatus>).ForEach(rec => { cm.SizeList.Add(new(rec.Id, rec.Size)); });
                }
            }
        }

        /// <summary>
        /// Collects the key that control data is looked up by: both generations and feature string
        /// types, the condenser size, and the heat pump and reheat flags as 1 or 0. A null flag
        /// counts as 0 because it is compared with true.
        /// </summary>
        private ControlDataInput GetControlDataInput() {
            var ccdi = new ControlDataInput {
                AHUGen   = AirHandler.FeatureString.Gen,
                AHFsType = AirHandler.Unit.FsType.ToString(),
                CUGen    = Condenser.FeatureString.Gen,
                CUFsType = Condenser.Unit.FsType.ToString(),
                CUSize   = Condenser.Unit.FsValues.GetCategoryValue(GetCondCatCode(CatCodes.UnitSize)).Option,
                IsHeatPump = (short)(HasHeatPump == true ? 1 : 0),
                IsReheat   = (short)(HasModGasReheat == true ? 1 : 0)
            };

            // The repository names the categories that affect control choice for each unit type;
            // each one is paired with the unit's current option for that category.
            EcatRepo.GetControlExceptionCatCode(ccdi.AHUGen, ccdi.AHFsType).ForEach(c => {
                ccdi.AHEx.Add(new KeyValuePair<string, string>(c, AirHandler.Unit.FsValues.GetCategoryValue(c).Option));
            });

            EcatRepo.GetControlExceptionCatCode(ccdi.CUGen, ccdi.CUFsType).ForEach(c => {
                ccdi.CUEx.Add(new KeyValuePair<string, string>(c, Condenser.Unit.FsValues.GetCategoryValue(c).Option));
            });

            return ccdi;
        }

        /// <summary>
        /// Reloads ControlOptData with the control records whose air-handler and condenser
        /// conditions both hold for the current feature strings, then reapplies the selection. Any
        /// failure is logged, shown and sent as telemetry instead of being thrown.
        /// </summary>
        public void UpdateControlsList() {
            var data = GetControlDataInput();

            if (data is not null) {
                try {
                    var res = EcatRepo.GetControlData(data);

                    if (res.Result is Exception) throw res.Result as Exception;

                    var controlData = res.Result as List<ControlDataOutput>;
                    // Cleared before filling, so an exception part way through leaves the list
                    // empty or partly filled.
                    ControlOptData.Clear();

                    foreach (var ctrld in controlData) {
                        if (AirHandler.Unit.FeatureString.MeetsCondition(ctrld.AHUCondition)
                         && Condenser.Unit.FeatureString.MeetsCondition(ctrld.CUCondition))
                            ControlOptData.Add(new ControlOption(ctrld.ValtalixID, ctrld.Description, ctrld.DisplayOrder));
                    }

                    SetSelectedControlOption();
                }
                catch(Exception ex) {
                    Log.Error(ex, $"[{nameof(SplitUnitViewModel)}]");
                    var r = new Result(true, "E6 Split System Error", "There was an error setting control data.") {
                        Error = ex, Data = AirHandler.Unit.OperatingConditions
                    };

                    r.FeatureStrings.Add(AirHandler.Unit.FeatureString.FullFeatureString);
                    // The null-conditional adds a null entry instead of throwing when no condenser
                    // is set yet.
                    r.FeatureStrings.Add(Condenser?.Unit.FeatureString.FullFeatureString);

                    ShowErrorMessage(r, true);

                    SendTelemetryData(ex, nameof(UpdateControlsList));
                }
            }
        }

        /// <summary>
        /// Rebuilds HeatOptData from the air handler's model category "B1", keeping options
        /// selectable for splits whose condition holds; the list stays empty when there is no such
        /// category.
        /// </summary>
        private void UpdateHeatList() {
            HeatOptData.Clear();

            var cat = AirHandler.FSInfo.ModelCategories.Where(c => c.Code == "B1").ToList().FirstOrDefault();

            if (cat != null) {
                foreach (var opt in cat.Options) {
                    if (opt.IsFeatureSelectableForSplits && AirHandler.FeatureString.MeetsCondition(opt.ConditionString))
                        HeatOptData.Add(opt);
                }
            }
        }

        /// <summary>
        /// Applies the hot gas bypass settings for a feature option to the reheat state. A null
        /// argument defaults to category "A5" with the condenser's current value for it.
        /// </summary>
        private void UpdateModGasReheat(FeatureOption featureOption) {

            if (featureOption == null) {
                featureOption = new() { Category = "A5" };
                featureOption.Option = Condenser.Unit.FeatureString.FeatureByName(featureOption.Category);
            }

            var res = EcatRepo.GetSplitHotGasBypassSettings(featureOption.Category, featureOption.Option);

            if (res.Result is Exception) throw res.Result as Exception;

            var list = res.Result as List<SplitHGBSetting>;

            // Only the first setting whose condition the condenser's feature string meets is used;
            // later matches are skipped by the break, and with no match nothing changes.
            if (list.Count > 0) {
                foreach (var setting in list) {
                    if (Condenser.Unit.FeatureString.MeetsCondition(setting.ConditionString)) {
                        // A forced setting turns reheat on and applies it before AllowModGasReheat
                        // is cleared, which leaves reheat on and not selectable.
                        if (setting.ForceReheat) {
                            HasModGasReheat = true;

                            SetModGasReheat();

                            AllowModGasReheat = false;
                        }
                        else {
                            SetModGasReheat();
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Bolds the selected air handler and, when it has no size, makes sure it gets one. The
        /// order of tries is: the unit's current size feature, then the first mapped value for the
        /// unit-size category, then the first listed size, and last a placeholder UnitSize(0, "").
        /// </summary>
        private void UpdateSelectedAirHandler() {
            SelectedAirHandler.FontWeight = FontWeights.Bold;

            if (SelectedAirHandler.SelectedSize == null) {
                var curCatVal   = AirHandler.Unit.FeatureString.FeatureByName(GetAHCatCode(CatCodes.UnitSize));
                SelectedAirHandler.SelectedSize = SelectedAirHandler.SizeList.FirstOrDefault(s => s.Size == curCatVal);

                if (SelectedAirHandler.SelectedSize == null) {
                    // First throws if the unit-size category has no code map. UpdateAirHandlerSize
                    // runs with the mapped value even when that value is not in SizeList.
                    var catCodeMap = GetAHCatCodeMap(CatCodes.UnitSize).First();
                    SelectedAirHandler.SelectedSize = SelectedAirHandler.SizeList.FirstOrDefault(s => s.Size == catCodeMap.OnVal);
                    UpdateAirHandlerSize(catCodeMap.OnVal);
                }

                if (SelectedAirHandler.SelectedSize == null) {
                    var unitSize = SelectedAirHandler.SizeList.FirstOrDefault();

                    if (unitSize == null)
                        unitSize = new UnitSize(0, "");

                    SelectedAirHandler.SelectedSize = unitSize;
                }
            }
        }

        /// <summary>
        /// Bolds the selected condenser and picks its size from the "SIZE" feature, or the first
        /// size in the list. First throws if SizeList is empty. When a size is already set, a
        /// SelectedSize change is raised instead.
        /// </summary>
        private void UpdateSelectedCondenser() {
            SelectedCondenser.FontWeight = FontWeights.Bold;

            if (SelectedCondenser.SelectedSize == null) {
                var curCatVal = Condenser.FeatureString.FeatureByName("SIZE");
                SelectedCondenser.SelectedSize = SelectedCondenser.SizeList.FirstOrDefault(s => s.Size == curCatVal) ??
                                                 SelectedCondenser.SizeList.First();
            }
            else base.OnPropertyChanged("SelectedSize");

            // When the air handler has no selected condenser, links the model whose generation
            // matches the condenser's feature string; First throws if none matches.
            if (SelectedAirHandler.SelectedCondenser == null)
                SelectedAirHandler.SelectedCondenser = SelectedAirHandler.CondenserList.First(rec => rec.Gen == Condenser.FsValues.FsString.Gen);
        }

        /// <summary>
        /// Writes the control vendor and special control codes from the matrix into the air
        /// handler, but only when both are present. If either is missing, both categories are left
        /// unchanged, and an error is logged and sent as warning telemetry.
        /// </summary>
        public void UpdateUnitControlsAHUMatrix(ValtalixAHUMatrix matrix) {
            try {
                if (!string.IsNullOrEmpty(matrix.ControlVendorCode) && !string.IsNullOrEmpty(matrix.SpecialControlCode)) {
                    AirHandler.FsValues.SetCategoryValue(GetAHCatCode(CatCodes.CtrlVendor),  matrix.ControlVendorCode, true, true);
                    AirHandler.FsValues.SetCategoryValue(GetAHCatCode(CatCodes.SpecialCtrl), matrix.SpecialControlCode, true, true);
                }
                else {
                    var r = new Result(true, "ECat 6 Split System Error", "Unable to set unit controls.\r\nPossible missing data") {
                        Data = AirHandler.Unit.OperatingConditions
                    };

                    r.FeatureStrings.Add(AirHandler.Unit.FeatureString.FullFeatureString);
                    r.FeatureStrings.Add(Condenser.Unit.FeatureString.FullFeatureString);

                    Log.Error($"[{nameof(SplitUnitViewModel)}] Invalid {nameof(ValtalixAHUMatrix)} data");
                    TelemetryService.SendWarningTelemetryAsync($"Invalid {nameof(ValtalixAHUMatrix)} data", User.AuthedInfo.Email,
                                                               $"{nameof(SplitUnitViewModel)}.{nameof(UpdateUnitControlsAHUMatrix)}", 
                                                               AppSettings, _serviceProvider);
                }
            }
            catch(Exception ex) {
                // Exceptions are caught here, so a failure on the air-handler side does not stop
                // UpdateUnitControlsMatrix from applying the condenser matrix next.
                Log.Error(ex, $"[{nameof(SplitUnitViewModel)}]");
                var r = new Result(true, "E6 Split System Error", "There was an error setting energy recovery.") {
                    Error = ex, Data = AirHandler.Unit.OperatingConditions
                };

                r.FeatureStrings.Add(AirHandler.Unit.FeatureString.FullFeatureString);
                r.FeatureStrings.Add(Condenser?.Unit.FeatureString.FullFeatureString);

                ShowErrorMessage(r, true);

                SendTelemetryData(ex, nameof(UpdateUnitControlsAHUMatrix));
            }
        }

        /// <summary>
        /// Applies the condenser control codes from the matrix. The refrigeration control code is
        /// written on its own whenever present. Sequence and supplier are written only as a pair;
        /// if either is missing, warning telemetry is sent and no log entry is made.
        /// </summary>
        public void UpdateUnitControlsCUMatrix(ValtalixCUMatrix matrix) {
            try {

                if (!string.IsNullOrEmpty(matrix.RefrigerationControlCode)) {
                    Condenser.FsValues.SetCategoryValue(GetCondCatCode(CatCodes.RefrigCtrl), matrix.RefrigerationControlCode, true, true);
                }


                if (!string.IsNullOrEmpty(matrix.ControlSequenceCode) && !string.IsNullOrEmpty(matrix.ControlSupplierCode)) {
                    Condenser.FsValues.SetCategoryValue(GetCondCatCode(CatCodes.CtrlSequence), matrix.ControlSequenceCode, true, true);
                    Condenser.FsValues.SetCategoryValue(GetCondCatCode(CatCodes.CtrlSupplier), matrix.ControlSupplierCode, true, true);
                }
                else {
                    var r = new Result(true, "ECat 6 Split System Error", "Unable to set condensing unit controls.\r\nPossible missing data") {
                        Data = AirHandler.Unit.OperatingConditions
                    };

                    r.FeatureStrings.Add(AirHandler.Unit.FeatureString.FullFeatureString);
                    r.FeatureStrings.Add(Condenser.Unit.FeatureString.FullFeatureString);

                    TelemetryService.SendWarningTelemetryAsync($"Invalid {nameof(ValtalixCUMatrix)} data", User.AuthedInfo.Email,
                                                               $"{nameof(SplitUnitViewModel)}.{nameof(UpdateUnitControlsCUMatrix)}", 
                                                               AppSettings, _serviceProvider);
                }
            }
            catch (Exception ex) {
                Log.Error(ex, $"[{nameof(SplitUnitViewModel)}]");
                var r = new Result(true, "E6 Split System Error", "There was an error setting energy recovery.") {
                    Error = ex, Data = AirHandler.Unit.OperatingConditions
                };

                r.FeatureStrings.Add(AirHandler.Unit.FeatureString.FullFeatureString);
                r.FeatureStrings.Add(Condenser?.Unit.FeatureString.FullFeatureString);

                ShowErrorMessage(r, true);

                SendTelemetryData(ex, nameof(UpdateUnitControlsCUMatrix));
            }
        }

        /// <summary>
        /// Runs only when a condenser and a control option are both set. It looks up the
        /// air-handler matrix and then the condenser matrix for the chosen control id and applies
        /// them in that order. Exceptions from the two repository lookups are not caught here.
        /// </summary>
        public void UpdateUnitControlsMatrix() {
            if (Condenser != null && SelectedControlOpt != null) {
                var data = GetControlDataInput();
                data.ValtalixId = SelectedControlOpt.ValtalixId;

                var ahData = EcatRepo.GetControlAHMatrix(data);

                UpdateUnitControlsAHUMatrix(ahData);

                var cuData = EcatRepo.GetControlCUMatrix(data);

                UpdateUnitControlsCUMatrix(cuData);
            }
        }

        /// <summary>
        /// Checks the backing fields first, and &amp;&amp; stops evaluation, so Valid is never
        /// called on a unit that is null.
        /// </summary>
        public virtual bool Valid() {
            return _airHandler != null && AirHandler.Valid() && _condenser != null && Condenser.Valid();
        }

        #region Performance

        /// <summary>
        /// Passes performance results into the air handler's feature string; a null argument or a
        /// missing air handler is ignored.
        /// </summary>
        private void UpdateAirHandlerFeatureStringFromPerformance(DictionaryEventArgs e) {
            if (e != null && AirHandler != null)
                AirHandler.UpdateFeatureStringFromPerformance(e);
        }

        private void UpdateCondenserFeatureStringFromPerformance(DictionaryEventArgs e) {
            if (e != null && Condenser != null)
                Condenser.UpdateFeatureStringFromPerformance(e);
        }

        /// <summary>
        /// Both units send the same message type, so a receiver cannot tell from the type which
        /// unit produced the report.
        /// </summary>
        private void OnAirHandlerOutputReport(OutputReport r) => Messenger.Send(new OutputRptShowMessage(r));
        private void OnCondenserOutputReport(OutputReport r)  => Messenger.Send(new OutputRptShowMessage(r));

        #endregion Performance
    }
}
