/*
 * Keeps a split system's air handler and condenser selections in step when a size, generation or
 * option changes. Each category's options are filtered by whether their condition holds on the
 * current feature string, ordered by AttributeNum, and written back with SetCategoryValue.
 * Changing the air handler size resets its operating conditions, re-checks the heat option and
 * reloads the condenser size list from the repository. Changing the condenser size refreshes its
 * voltage, compressor and control lists. Air handler view models are cached per generation in
 * _ahViewModels, and the methods raise IsModified, RunFanPerf and RunPerfCalc to mark the unit for
 * recalculation.
 */
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.DataAccess.Repository.Models.UnitData;
using QUANOTO.Domain.Extension;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Models.SplitUnits;
using QUANOTO.Ecat.Domain;
using QUANOTO.FeatureStrings;
using QUANOTO.Models.Ecat32Db;
using QUANOTO.Models.UnitData;
using ValbeTra.Interface;
using Serilog;
using System.Collections.ObjectModel;
using System.Text;
using System.Windows;
using UnitSize = QUANOTO.Ecat.CoreLib.Models.SplitUnits.UnitSize;


namespace QUANOTO.Ecat.CoreLib.ViewModels.Units
{
    public partial class SplitUnitViewModel : ViewModelBase, INavigableViewModel
    {
        #region Methods
        /// <summary>
        /// Builds a one-row query from the air handler's control vendor, special control and reheat
        /// flag and the condenser's size, control sequence, supplier and heat pump flag. It asks
        /// the repository for a control matrix id and selects the ControlOptData entry whose
        /// ValtalixId matches. Errors are logged, shown and sent to telemetry, and are not
        /// rethrown.
        /// </summary>
        public void SetSelectedControlOption()
        {
            long controlId = 0;

            try
            {
                string AHSpecCtrl = GetAHCatCode(CatCodes.SpecialCtrl);
                AirHandler.Unit.FsValues.GetCategoryValue(AHSpecCtrl);
                string AH_CtrlVendor = GetAHCatCode(CatCodes.CtrlVendor);
                string CU_CtrlSequence = GetCondCatCode(CatCodes.CtrlSequence);
                string CU_CtrlSupplier = GetCondCatCode(CatCodes.CtrlSupplier);
                Valtalix wmModel = new Valtalix();
                // Convert.ToInt16 turns the bool flag into 1 for true and 0 for false, so
                // HasModGasReheat = true stores IsReheat = 1.
                var ahRecord = new ValtalixAHUMatrix
                {
                    Generation = AirHandler.FeatureString.Gen,
                    ControlVendorCode = AirHandler.Unit.FsValues.GetCategoryValue(AH_CtrlVendor).Option,
                    SpecialControlCode = AirHandler.Unit.FsValues.GetCategoryValue(AHSpecCtrl).Option,
                    IsReheat = Convert.ToInt16(HasModGasReheat)

                };
                var cuRecord = new ValtalixCUMatrix
                {
                    Generation = Condenser.FeatureString.Gen,
                    Size = Condenser.Unit.FsValues.GetCategoryValue(GetCondCatCode(CatCodes.UnitSize)).Option,
                    ControlSequenceCode = Condenser.Unit.FsValues.GetCategoryValue(CU_CtrlSequence).Option,
                    ControlSupplierCode = Condenser.Unit.FsValues.GetCategoryValue(CU_CtrlSupplier).Option,
                    IsHeatPump = Convert.ToInt16(HasHeatPump)

                };
                // One record is added to each matrix, so the lookup is for this single air handler
                // and condenser pair.
                wmModel.AHUMatrix.Add(ahRecord);
                wmModel.CUMatrix.Add(cuRecord);
                controlId = EcatRepo.GetControlMatrixId(wmModel);

                // FirstOrDefault leaves SelectedControlOpt null when no control option carries the
                // returned id.
                SelectedControlOpt = ControlOptData.FirstOrDefault(opt => opt.ValtalixId == controlId);

            }
            catch (Exception ex)
            {
                Log.Error(ex, "[SplitUnitViewModel]");
                // The error result carries the air handler's operating conditions and both full
                // feature strings for diagnosis.
                var result = new Result(true, title:"E6 Split System Error", msg:"Controls option error.")
                {
                    Error = ex,
                    Data = AirHandler.Unit.OperatingConditions
                };
                result.FeatureStrings.Add(AirHandler.Unit.FeatureString.FullFeatureString);
                // The null-conditional yields null here instead of throwing when no condenser is
                // set.
                result.FeatureStrings.Add(Condenser?.Unit.FeatureString.FullFeatureString);
                ShowErrorMessage(result);
                SendTelemetryData(ex, "SetSelectedControlOption");
            }
        }

        /// <summary>
        /// Reloads the components and marks both levels modified only when the unit lacks steam
        /// heat; the Heats component is passed to DisplayComponent with false in every case.
        /// </summary>
        private void SetSteamHeat()
        {
            if (!AirHandler.Unit.HasSteamHeat)
            {
                AirHandler.GetComponentsForUnit();
                IsModified = true;
                AirHandler.IsModified = true;
            }
            AirHandler.DisplayComponent((int)ComponentType.Heats, false);
        }

        public static void Undo()
        {
        }

        /// <summary>
        /// Describes a changed condenser option as a cross-reference record keyed by the
        /// condenser's generation, type, size, category and value. The air handler's generation,
        /// type and size are added as the reference side, and SetAHXref applies the record to the
        /// air handler.
        /// </summary>
        public void UpdateAirHandlerCooling(FeatureOption cuOption)
        {

            var splitCatRecord = new SplitCatCodeXRef
            {
                Gen = Condenser.Unit.FsValues.FsString.Gen,
                FsType = Condenser.Unit.FsType.ToString(),
                Size = Condenser.FsValues.GetCategoryValue(GetCondCatCode(CatCodes.UnitSize)).Option,
                CatCode = cuOption.Category,
                Val = cuOption.Option,
                RefGen = AirHandler.Unit.FsValues.FsString.Gen,
                RefFsType = AirHandler.Unit.FsType.ToString(),
                RefSize = AirHandler.FsValues.GetCategoryValue(GetAHCatCode(CatCodes.UnitSize)).Option,
            };

            SetAHXref(splitCatRecord);
        }

        public void UpdateAirHandlerSize(string size)
        {
            var catCode = GetAHCatCode(CatCodes.UnitSize);

            // FirstOrDefault on the category is dereferenced without a check, and a size with no
            // matching option leaves option null, in which case nothing is changed.
            var option = AirHandler.FSInfo.Categories
                .FirstOrDefault(cat => cat.Code == catCode)
                .Options.Where(opt => AirHandler.FsValues.FsString.MeetsCondition(opt.ConditionString))
                .OrderBy(opt => opt.AttributeNum).ToList()
                .FirstOrDefault(opt => opt.Option == size);

            // An unknown size returns before any flag or value is touched.
            if (option == null)
                return;
            AirHandler.Unit.FsValues.SetCategoryValue(catCode, option, true, true);
            SelectedAirHandler.SelectedSize.Size = option.Option;
            IsModified = true;
            AirHandler.IsModified = true;
            // Operating conditions are replaced by defaults for the new feature string and
            // altitude, so values entered earlier for the old size are discarded.
            AirHandler.Unit.OperatingConditions = AirHandler.UnitManager.GetDefaultOperatingConditions(AirHandler.Unit.FeatureString, AirHandler.Unit.Altitude);
            // DesiredLeavingAirTemp depends on the replaced operating conditions, so bindings are
            // told to re-read it.
            OnPropertyChanged(nameof(DesiredLeavingAirTemp));
            // Captured before UpdateHeatList rebuilds the heat options, which can change
            // SelectedHeatOption.
            var selectedHeatOption = SelectedHeatOption;
            UpdateHeatList();
            if (selectedHeatOption != null)
            {
                // The previous heat option is kept if its condition still holds under the new
                // size; otherwise option "0" from HeatOptData is chosen, or null if that list has
                // none.
                if (AirHandler.Unit.FeatureString.MeetsCondition(selectedHeatOption.ConditionString))
                    SelectedHeatOption = selectedHeatOption;
                else
                    SelectedHeatOption = HeatOptData.FirstOrDefault(o => o.Option == "0");
            }

            // With a condenser selected, only its size list is rebuilt for the new air handler
            // size id; without one, the whole condenser list is rebuilt.
            if (SelectedCondenser != null)
            {
                try
                {
                    // IsInitializing stays true while the size list is rebuilt, and the finally
                    // block clears it even when the repository result is an exception. That
                    // exception is not caught here and leaves the method.
                    IsInitializing = true;
                    var oldSize = SelectedCondenser?.SelectedSize;
                    SelectedCondenser.SizeList.Clear();

                    // The result is either an Exception or a list of (item id, size) pairs.
                    var data = EcatRepo.GetCondenserSizes(SelectedCondenser.Gen, SelectedAirHandler.SelectedSize.Id, _splitUnitType, AppSettings.OrderSettings.Internal);

                    if (data.Result is Exception)
                        throw data.Result as Exception;

                    List<(long Itemid, string SIZE)> result = data.Result as List<(long Itemid, string SIZE)>;
                    SelectedCondenser.SizeList.Clear();

                    result.ForEach(s => SelectedCondenser.SizeList.Add(new UnitSize(s.Itemid, s.SIZE)));
                    // The old condenser size is kept if it is still offered. If it is not, and
                    // IsGreaterThan ranks it above the list's last entry, the last entry is
                    // picked; any other unmatched size gets the first entry.
                    if (oldSize != null)
                    {
                        SelectedCondenser.SelectedSize = SelectedCondenser.SizeList.FirstOrDefault(s => s.Size == oldSize.Size);
                        if (SelectedCondenser.SelectedSize == null && SelectedCondenser.SizeList.Count > 0)
                        {
                            if (oldSize.IsGreaterThan(SelectedCondenser.SizeList.Last()))
                            {
                                SelectedCondenser.SelectedSize = SelectedCondenser.SizeList.Last();
                            }
                            else
                            {
                                SelectedCondenser.SelectedSize = SelectedCondenser.SizeList.First();
                            }
                        }
                    }
                    else if (SelectedCondenser.SizeList.Count > 0)
                    {
                        // With no earlier size, the first entry in the new list becomes the
                        // selection.
                        SelectedCondenser.SelectedSize = SelectedCondenser.SizeList[0];
                    }
                    
                    
                    // Staging options depend on the condenser feature string, so they are filtered
                    // again after the size change.
                    UpdateCondenserStagingOptions();
                }
                finally { IsInitializing = false; }
                if (!IsInitializing)
                {
                    // RestoreDefaults and the line-sizing flag run synchronously on the UI
                    // dispatcher thread after the rebuild.
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        RestoreDefaults();
                        UpdateLineSizingInputs = true;
                    });
                }
            }
            else
            {
                UpdateCondenserList();
            }
        }

        /// <summary>
        /// Reuses the cached air handler view model for the generation if there is one. Otherwise
        /// it creates a unit from the repository's default split feature string for this
        /// generation, type and current size, wires it as a split child and caches it. Building a
        /// new unit always forces a condenser reset.
        /// </summary>
        public void UpdateAirHandlingUnit(string gen, FeatureStringType fsType, bool resetCondenser)
        {
            bool newUnit = false;
            string size;

            if (_ahViewModels.ContainsKey(gen))
            {
                AirHandler = (FanEnabledUnitViewModel)_ahViewModels.GetValue(gen);
            }
            else
            {
                resetCondenser = true;
                ResetHasProperties();
                newUnit = true;
                IsModified = true;
                // The current size may be null when nothing is selected yet, and it is passed on
                // to the default feature string lookup as it is.
                size = SelectedAirHandler?.SelectedSize?.Size;
                var fs = FeatureString.CreateInstance(EcatRepo.GetDefaultSplitFS(gen, fsType.ToString(), _splitUnitType, size));
                var model = UnitRepo.CreateUnit(fs, SplitUnit.JobScenario.OrderHeader.NationalID.GetValueOrDefault());
                model.Altitude = SplitUnit.Altitude;
                // Altitude below 2000 sets the Altitude feature to "Low", so 1999 gives "Low" and
                // 2000 gives "High".
                model.FsValues.FsString.SetFeatureByName("Altitude", SplitUnit.Altitude < 2000 ? "Low" : "High");
                AirHandler = (FanEnabledUnitViewModel)UnitViewModelFactory.CreateViewModelForUnit(model);

                ((ISplitUnit)AirHandler).SplitOwner = this;
                ((ISplitUnit)AirHandler).IsSplitUnit = true;
                AirHandler.FSCategories = AirHandler.GetModelCategories();
                AirHandler.OrderDetail = SplitUnit.AirHandler;
                // These handlers are attached only when the view model is created, so a view model
                // reused from the cache is not subscribed a second time.
                AirHandler.UnitManager.OnFeatureStringChangedEventHandler += (s, e) => { UpdateAirHandlerFeatureStringFromPerformance(e); };
                AirHandler.UnitManager.OnFeatureStringCondensingUnitChangedEventHandler += (s, e) => { UpdateCondenserFeatureStringFromPerformance(e); };

                AirHandler.SetData(AirHandler.OrderDetail);

                // The key is the generation read from the new feature string, so later calls can
                // reuse this view model.
                _ahViewModels.Add(AirHandler.FsValues.FsString.Gen, _airHandler);

                AirHandler.IsNewUnit = IsNewUnit;
                // With no size selected, the SIZE feature of the default feature string is used,
                // falling back to the first size in the list; First throws if the list is empty.
                if (SelectedAirHandler.SelectedSize == null)
                {
                    size = fs.FeatureByName("SIZE");
                    SelectedAirHandler.SelectedSize = SelectedAirHandler.SizeList.FirstOrDefault(s => s.Size == size) ?? SelectedAirHandler.SizeList.First();
                }
            }

            // Clears the condenser and its voltage, compressor and staging choices. It then
            // selects the first default generation from the repository that also appears in the
            // air handler's CondenserList.
            if (resetCondenser)
            {
                Condenser = null;
                CondVoltageOption = null;
                CondCompressorOption = null;
                CondStagingOption = null;
                var data = EcatRepo.GetDefaultCondenserGenSize(_splitUnitType);
                if (data.Result is Exception)
                    throw data.Result as Exception;
                if (data.ResultCode > 0)
                {
                    // The repository's list order sets the preference; the loop stops at the first
                    // generation the air handler offers.
                    foreach (GenSizePair gsp in (data.Result as List<GenSizePair>))
                    {
                        var model = SelectedAirHandler.CondenserList.FirstOrDefault(rec =>rec.Gen == gsp.Gen);
                        if (model != null)
                        {
                            SelectedAirHandler.SelectedCondenser = model;
                            SelectedCondenser = SelectedAirHandler.SelectedCondenser;
                            break;
                        }
                    }
                }
            }

            // These checks only ever set flags to true, so combinations add up. For example, heat
            // pump with modulating hot gas reheat turns on both flags, and clearing happens only
            // through ResetHasProperties for a new unit.
            if (CheckForHeatPumpHotGasModReheat())
            {
                HasHeatPump = true;
                HasModGasReheat = true;
                HasModGasReheat = true;
            }
            if (CheckForHeatPumpHotGasBypass())
            {
                HasHeatPump = true;
                HasHotGasBypass = true;
            }
            if (CheckForHeatPump())
            {
                HasHeatPump = true;
            }
            if (CheckForHGBAndMHGR())
            {
                HasHotGasBypass = true;
                HasModGasReheat = true;
            }
            if (CheckForHotGasBypass())
            {
                HasHotGasBypass = true;
            }
            if (CheckForModGasReheat())
            {
                HasModGasReheat = true;
            }
            // Unlike the flags above, HasEnergyRec is assigned outright, so it can also become
            // false.
            HasEnergyRec = CheckForEnergyRec();
            SetEnergyRecovery();
            UpdateHeatList();
            SetAuxHeat();

            #region AHVoltage
            // FSCategory is reused for the voltage and then the coil size category, and is left
            // pointing at the coil size category.
            AirHandler.FSCategory = AirHandler.FSInfo.Categories.FirstOrDefault(cat => cat.Code == GetAHCatCode(CatCodes.Voltage));
            // Only options whose condition holds on the current feature string and that are
            // selectable for splits are kept, in AttributeNum order.
            var options = AirHandler.FSCategory.Options.Where(opt =>
                AirHandler.FsValues.FsString.MeetsCondition(opt.ConditionString) && opt.IsFeatureSelectableForSplits).OrderBy(opt => opt.AttributeNum).ToList();

            AHVoltageOptions = new ObservableCollection<FeatureOption>();
            foreach (var option in options)
            {
                AHVoltageOptions.Add(option);
            }

            #endregion
            #region AHCoilSize
            AirHandler.FSCategory = AirHandler.FSInfo.Categories.FirstOrDefault(cat => cat.Code == GetAHCatCode(CatCodes.CoilSize));

            var coilSizeOptions = AirHandler.FSCategory.Options.Where(opt =>
                AirHandler.FsValues.FsString.MeetsCondition(opt.ConditionString) && opt.IsFeatureSelectableForSplits).OrderBy(opt => opt.AttributeNum).ToList();

            AHCoilSizeOptions = new ObservableCollection<FeatureOption>();
            foreach (var option in coilSizeOptions)
            {
                AHCoilSizeOptions.Add(option);
            }
            #endregion
            // A new unit gets the first mapped OnVal for voltage and coil size and is flagged for
            // fan and performance runs; a cached unit keeps its existing selections.
            if (newUnit)
            {
                var ahRecord = GetAHCatCodeMap(CatCodes.Voltage).First();
                AirHandler.FsValues.SetCategoryValue(ahRecord.CatCode, ahRecord.OnVal, true, true);
                AHVoltageOption = AirHandler.FsValues.GetCategoryValue(ahRecord.CatCode);

                ahRecord = GetAHCatCodeMap(CatCodes.CoilSize).First();
                AirHandler.FsValues.SetCategoryValue(ahRecord.CatCode, ahRecord.OnVal, true, true);
                AHCoilSizeOption = AirHandler.FsValues.GetCategoryValue(ahRecord.CatCode);
                IsModified = true;
                AirHandler.IsModified = true;
                RunFanPerf = true;

                RunPerfCalc = true;
            }

        }

        /// <summary>
        /// Applies a condenser size from the options valid on the current feature string, with a
        /// fallback when the requested size is not valid. On success it marks the unit for
        /// recalculation and rebuilds the lists that depend on size. Any exception is logged, shown
        /// and sent to telemetry.
        /// </summary>
        public void UpdateCondenserSize(string size)
        {
            try
            {
                var catCode = GetCondCatCode(CatCodes.UnitSize);

                // First throws when the size category is missing, and that exception reaches the
                // catch below.
                var fsOptions = Condenser.FSInfo.Categories
                    .First(cat => cat.Code == catCode)
                    .Options.Where(opt => Condenser.FsValues.FsString.MeetsCondition(opt.ConditionString))
                    .OrderBy(opt => opt.AttributeNum).ToList();

                var option = fsOptions.FirstOrDefault(opt => opt.Option == size);
                // An invalid size is reported to the user and to telemetry, and then the
                // condenser's SizeList is walked in order. For example, if the requested size is
                // not among the valid options, the first list entry that is valid is used instead.
                if (option == null)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("Unexpected data issue.");
                    sb.AppendLine($"The selected size of {size} is unavailable and a default has been selected.");
                    sb.AppendLine("Please select a different size and/or contact Ecat support.");
                    var result = new Result(true, "Split System Error", sb.ToString());
                    AppServices.TelemetryService.SendInfoTelemetryAsync(sb.ToString(), User.AuthedInfo.Email, "SplitUnitViewModel.UpdateCondenserSize", AppSettings, _serviceProvider);
                    ShowErrorMessage(result);
                    foreach (var cuOpt in SelectedCondenser.SizeList)
                    {
                        if (fsOptions.Any(so => so.Option == cuOpt.Size))
                        {
                            option = fsOptions.First(so => so.Option == cuOpt.Size);
                            break;
                        }
                    }
                }
                // If no listed size is valid either, option stays null and nothing is changed.
                if (option != null)
                {
                    Condenser.Unit.FsValues.SetCategoryValue(catCode, option, true, true);
                    IsModified = true;
                    Condenser.IsModified = true;
                    RunFanPerf = true;
                    RunPerfCalc = true;
                    // Voltage, compressor and control choices depend on the size, so they are
                    // rebuilt after it is set.
                    UpdateCondenserVoltageOptions();
                    UpdateCondenserCompressorOptions();
                    UpdateControlsList();
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "[SplitUnitViewModel]");
                var result = new Result(true, "E6 Split System Error", "There was an error setting the condenser size.")
                {
                    Error = ex,
                    Data = AirHandler.Unit.OperatingConditions
                };
                result.FeatureStrings.Add(AirHandler.Unit.FeatureString.FullFeatureString);
                result.FeatureStrings.Add(Condenser?.Unit.FeatureString.FullFeatureString);
                ShowErrorMessage(result);
                SendTelemetryData(ex, "UpdateCondenserSize");
            }
        }
        /// <summary>
        /// Rebuilds the compressor options from those valid on the condenser's feature string and
        /// selectable for splits, in AttributeNum order. First throws when the condenser has no
        /// compressor category, and FSCategory is left pointing at that category.
        /// </summary>
        private void UpdateCondenserCompressorOptions()
        {
            Condenser.FSCategory = Condenser.FSInfo.Categories.First(cat => cat.Code == GetCondCatCode(CatCodes.Compressor));
            var options = Condenser.FSCategory.Options.Where(opt =>
                Condenser.FsValues.FsString.MeetsCondition(opt.ConditionString) && opt.IsFeatureSelectableForSplits).OrderBy(opt => opt.AttributeNum).ToList();

            CondCompressorOptions = new ObservableCollection<FeatureOption>();
            foreach (var option in options)
            {
                CondCompressorOptions.Add(option);
            }
        }
        /// <summary>
        /// Same rebuild as the compressor list, but for the staging category, filling
        /// CondStagingOptions.
        /// </summary>
        private void UpdateCondenserStagingOptions()
        {
            Condenser.FSCategory = Condenser.FSInfo.Categories.First(cat => cat.Code == GetCondCatCode(CatCodes.Staging));
            var options = Condenser.FSCategory.Options.Where(opt =>
                Condenser.FsValues.FsString.MeetsCondition(opt.ConditionString) && opt.IsFeatureSelectableForSplits).OrderBy(opt => opt.AttributeNum).ToList();

            CondStagingOptions = new ObservableCollection<FeatureOption>();
            foreach (var option in options)
            {
                CondStagingOptions.Add(option);
            }
        }
        #region Commands

        #endregion
        #endregion
    }
}
