/*
 * Adapts the shared feature-string unit view model to units whose feature string is SA or SB, and
 * switches behaviour on whether the unit has a fan. With a fan, it maps the selected fan type to
 * category codes built from the fan feature number plus a letter suffix. It turns the dropdown
 * selections into component dictionaries that a matrix feature converts to a value, then writes
 * that value back into Unit.FsValues. Without a fan, it runs its own calculation and shows
 * condensing-unit style performance rows. Recalculation is gated by RunPerfCalc, which a
 * RunCondenserPerformanceMessage sets while active and GetPerformanceSummary clears. Failures are
 * logged, shown to the user and sent as telemetry.
 */
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Messages;
using QUANOTO.Ecat.CoreLib.Models;
using QUANOTO.Ecat.CoreLib.Models.Components;
using QUANOTO.Ecat.CoreLib.Models.Performance;
using QUANOTO.Ecat.CoreLib.ViewModels.Components;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Extension;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Unit.Services.Models;
using QUANOTO.Unit.Services.Models.Components;
using QUANOTO.Unit.Services.Models.FanMotor;
using VariableCapacityCompressorTypeModel = QUANOTO.Ecat.CoreLib.Models.Components.VariableCapacityCompressorTypeModel;
using CommunityToolkit.Mvvm.Messaging;
using MaterialDesignThemes.Wpf;
using Serilog;


namespace QUANOTO.Ecat.CoreLib.ViewModels.Units;

public class SASBUnitViewModel : FS45UnitViewModel
{
    /// <summary>
    /// Assigned only by the (pageTitle, unit) constructor and passed to every telemetry call; the
    /// other constructors leave it null.
    /// </summary>
    private readonly IServiceProvider _serviceProvider;

    public SASBUnitViewModel() : base() { }

    public SASBUnitViewModel(string pageTitle, UnitBase unit = null) : base(pageTitle, unit)
    {

        // For SB units, a suction temperature entry is offered only when the feature string has no
        // supply-air fan; OnFeatureOptionChange keeps this in step later.
        if (unit != null && unit.FeatureString.Gen.Equals("SB"))
        {
            UnitHasSuctionTemp = !unit.FeatureString.UnitOptions.Has_SAFan;
        }

        // Falls back to the app-wide service provider when the base constructor left User unset,
        // because the error handlers read User.AuthedInfo.Email.
        if (User == null)
        {
            User = (IQuanotoUser)AppService.GetInstance().GetServiceProvider()
                .GetService(typeof(IQuanotoUser));
        }

        _serviceProvider = AppService.GetInstance().GetServiceProvider();
        // Sets the inherited fans-per-VFD count for this constructor path only.
        _fansPerVfd = 2; // default
    }

    /// <summary>
    /// This repricing path sets neither _serviceProvider, User nor the fans-per-VFD default.
    /// </summary>
    public SASBUnitViewModel(UnitBase unit, bool isRepricing) : base(unit, isRepricing) { }
    ~SASBUnitViewModel() { }

    protected override void ApplySelectionsToFeatureString()
    {
        var matrixFeats = UnitRepo.GetMatrixForFeatureString(Unit.FeatureString).ToList();
        var fanMatrix = matrixFeats.First(f => f.FeatureCode == GetSelectedFanMatrixCode());
        var fanOptions = FeatureStringValues.GetValidOptionsDescriptionDictionary(Unit.FsValues, GetSelectedFanMatrixCode());
        // The component dictionary is built before the try block, so any exception it raises is
        // not handled by the catch below.
        var fanInfo = GetFanSelectionComponents(SelectedFanModel);

        try
        {
            // A supply fan spans three categories: with a feature number of 5, the matrix,
            // selection and motor codes are 5A, 5B and 5C, and each gets its own value.
            if (SelectedFanType == Domain.Enums.FanType.Supply)
            {
                var newFanFsValue = matrixFeats.First(f => f.FeatureCode == GetSelectedFanMatrixCode()).GetFeatureValueFromComponents(fanInfo);
                var fanFsValue = SelectedFan.FanFeatureValue;
                var motorFsValue = SelectedFanMotor.MotorSizeFeatureValue;
                var matrixCode = GetSelectedFanMatrixCode();
                var selectCode = GetSelectedFanSelectionCode();
                var motorCode = GetSelectedMotorConfigCode();

                Unit.FsValues.SetCategoryValue(matrixCode, newFanFsValue, true, false);
                Unit.FsValues.SetCategoryValue(selectCode, fanFsValue, true, false);
                // Only this last of the three writes passes true as the final argument, so it runs
                // after the matrix and selection values are already set.
                Unit.FsValues.SetCategoryValue(motorCode, motorFsValue, true, true);
            }
            else
            {
                // For return or exhaust fans, the matrix and selection codes are the same B
                // category, so only one write is needed.
                var newFanFsValue = matrixFeats.First(f => f.FeatureCode == GetSelectedFanMatrixCode()).GetFeatureValueFromComponents(fanInfo);
                Unit.FsValues.SetCategoryValue(GetSelectedFanMatrixCode(), newFanFsValue);
            }
        }
        catch (Exception ex)
        {
            Log.Error(ex, "[SASBUnitViewModel]");
            var res = new Result(true, "Fan Selection Error")
            {
                Message = "There was an unexpected error; contact ECat support" + Environment.NewLine + ex.Message,
            };
            res.FeatureStrings.Add(_unit.FeatureString.FullFeatureString);
            res.Data = Unit.OperatingConditions;
            // The error is shown and reported but not rethrown, so the label refresh below still
            // runs on failure.
            ShowErrorMessage(res, true);

            TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "SASBUnitViewModel.ApplySelectionsToFeatureString",
                AppSettings, _serviceProvider);
        }

        // Runs whether or not the write succeeded, which keeps the label and the fan's full
        // feature string in step with whatever FsValues now holds.
        NewInfoText = GetFanLabelInfo();
        SelectedFanModel.Fan.FullFS = Unit.FeatureString.FullFeatureString;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            IsActive = false;
            Messenger.UnregisterAll(this);
        }

        base.Dispose(disposing);
    }

    protected override void GetCoolingPerfData(EngineResult engRes)
    {
        // Units without a fan show condensing-unit figures from the report dictionary instead of
        // the base cooling rows.
        if (UnitHasFan)
        {
            base.GetCoolingPerfData(engRes);
        }
        else
        {
            PerfCoolingData.Clear();

            // The ambient dry/wet bulb row applies only to air-cooled condensers.
            if (_unit.FeatureString.UnitOptions.Has_AirCooledCond)
            {
                PerfCoolingData.Add(new CoolingModel("Ambient Temperature", "", engRes.ReportDictionary.GetValue(ReportDictionaryUnitInformation.OutsideAirDryBulb) + "/" + engRes.ReportDictionary.GetValue(ReportDictionaryUnitInformation.OutsideAirWetBulb) + " °F DB/°F WB"));
            }

            PerfCoolingData.Add(new CoolingModel("Design Suction Temperature", "", engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionCondensingUnit.SaturatedSuctionTemperature_F) + " °F"));
            PerfCoolingData.Add(new CoolingModel("Capacity at Design", "", engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityAtDesign_MBH) + " MBH"));
            PerfCoolingData.Add(new CoolingModel("Capacity at 35°F", "", engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityAt35Degrees_MBH) + " MBH"));
            PerfCoolingData.Add(new CoolingModel("Capacity at 40°F", "", engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityAt40Degrees_MBH) + " MBH"));
            PerfCoolingData.Add(new CoolingModel("Capacity at 45°F", "", engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityAt45Degrees_MBH) + " MBH"));
            PerfCoolingData.Add(new CoolingModel("Capacity at 50°F", "", engRes.ReportDictionary.GetValue(ReportDictionaryCoolingSectionCondensingUnit.CapacityAt50Degrees_MBH) + " MBH"));
        }
    }

    protected override string GetFanLabelInfo()
    {
        var fs = Unit.FeatureString as FeatureString45;

        // Sets the displayed fan types caption as a side effect of building the label.
        FanTypesLabel = "Supply - Return/Exhaust";
        // With F5A="1", F5B="2", F5C="3" and F1B="4", an SB unit gets "123-4" and an SA unit gets
        // "123".
        var lbl = fs.F5A + fs.F5B + fs.F5C + (fs.Gen == "SA" ? "" : $"-{fs.F1B}");

        return lbl;
    }

    protected override Dictionary<string, string> GetFanSelectionComponents(FanModel fanInfo)
    {
        Dictionary<string, string> fsInfo;

        // Non-supply fans take their fan code from the selected fan; supply fans instead supply
        // fans-per-VFD and shaft grounding. The keys must match the component names of the matrix
        // feature.
        if (SelectedFanType != Domain.Enums.FanType.Supply)
        {
            //Data from dropdown selections
            fsInfo = new()
            {
                { "FanQuantity", fanInfo.Fan.Qty.ToString() },
                { "FanFeatureCode", SelectedFan.FanFeatureValue },
                { "MotorCasing", SelectedCasing },
                { "MotorEfficiency", SelectedEfficiency },
            };
        }
        else
        {
            fsInfo = new()
            {
                { "FanQuantity", fanInfo.Fan.Qty.ToString()},
                { "MotorEfficiency", SelectedEfficiency },
                { "FansPerVFD", GetFansPerVFD(fanInfo)},
                { "MotorCasing", SelectedCasing },
                { "ShaftGrounding", IsShaftGrounding ? "Yes" : "No" },
            };
        }

        // This is the same dictionary instance as fsInfo, so the piezo entry is added to the
        // chosen set.
        Dictionary<string, string> dictComponents = fsInfo;
        {
            // Only SB matrices carry a PiezoRings component, read back by
            // GetPiezoRingFromFeatureString.
            if (Unit.FeatureString.Gen == "SB")
            {
                dictComponents.Add("PiezoRings", HasPiezoRing ? "Yes" : "No");
            }
        }

        return dictComponents;
    }

    public override Result GetPerformanceSummary()
    {
        // Stays null when no recalculation is pending, so callers get null rather than a result in
        // that case.
        Result res = null;

        if (RunPerfCalc)
        {
            // Cleared before the work starts so a repeated call does not rerun; the catch restores
            // it so a failed run can be retried.
            RunPerfCalc = false;

            try
            {
                IsBusy = true;

                // Without a fan, the unit's own calculation must run before the summary is built
                // from its results.
                if (!UnitHasFan)
                {
                    CalculateUnitPerformance();
                }

                UnitHasHeat = GetUnitHasHeat();
                res = base.CalculateUnitPerformanceSummary();

                if (!res.IsError)
                {
                    IsModified = true;

                    GetUnitPerfData(EngineResult);
                    GetCoolingPerfData(EngineResult);

                    // Heating rows are shown only when the unit has both heat and a fan.
                    if (UnitHasHeat && UnitHasFan)
                    {
                        GetHeatingPerfData(EngineResult);
                    }

                    GetRatingPerfData(EngineResult);

                    // Each system balance report is sent as its own message after a snackbar
                    // notice.
                    if (AppSettings.OrderSettings.SBR)
                    {
                        _snackbarUpdate.Clear();
                        _snackbarUpdate.Content = "Generating SBR reports";
                        Messenger.Send(new SnackbarUpdateMessage(_snackbarUpdate));

                        EngineResult.UnitOutput.SysbalReports.ForEach(r =>
                        {
                            Messenger.Send(new OutputRptShowMessage(r));
                        });
                    }

                    if (AppSettings.ShowSoundDebugReport && EngineResult.UnitOutput.SoundReports.Any())
                    {
                        _snackbarUpdate.Clear();
                        _snackbarUpdate.Content = "Generating Sound report";
                        Messenger.Send(new SnackbarUpdateMessage(_snackbarUpdate));

                        EngineResult.UnitOutput.SoundReports.ForEach(r =>
                        {
                            Messenger.Send(new OutputRptShowMessage(r));
                        });
                    }
                }
                else if (res.Error != null)
                {
                    throw res.Error;
                }

                // Lets the save command re-check its state, since RunPerfCalc and IsModified may
                // have changed.
                SaveCmd?.NotifyCanExecuteChanged();
            }
            catch (Exception ex)
            {
                RunPerfCalc = true;
                Log.Error(ex, "[SASBViewModel]");

                res = new Result(true, "Performance Summary Calculation Error")
                {
                    Error = ex,
                    Message = FormatLogMsg("There was an error running performance calculations; contact ECat support", ex),
                    Data = Unit.OperatingConditions,
                };

                res.FeatureStrings.Add(_unit.FeatureString.FullFeatureString);
                ShowErrorMessage(res, true);

                TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "SASBViewModel.GetPerformanceSummary",
                    AppSettings, _serviceProvider);
            }
            finally
            {
                // Always clears the busy flag, including after errors.
                IsBusy = false;
            }
        }

        return res;
    }

    protected override bool GetPiezoRingFromFeatureString()
    {
        // True only for SB units whose current matrix value has a PiezoRings component of "Yes",
        // the same key written by GetFanSelectionComponents.
        return Unit.FeatureString.Gen == "SB" ? GetCurrentMatrixComponentForFeatureCode(GetSelectedFanMatrixCode(), "PiezoRings") == "Yes" : false;
    }

    protected override string GetSelectedFanMatrixCode()
    {
        // Supply fans use suffix A and return/exhaust fans use B, combined with the fan feature
        // number.
        return $"{GetSelectedFanFeatureNumber()}{(SelectedFanType == Domain.Enums.FanType.Supply ? "A" : "B")}";
    }

    protected override string GetSelectedFanQtyCode()
    {
        return $"{GetSelectedFanFeatureNumber()}{(SelectedFanType == Domain.Enums.FanType.Supply ? "A" : "B")}";
    }

    protected override string GetSelectedFanSelectionCode()
    {
        // Both branches give "B", so the selection code is the same for every fan type.
        return $"{GetSelectedFanFeatureNumber()}{(SelectedFanType == Domain.Enums.FanType.Supply ? "B" : "B")}";
    }

    protected override string GetSelectedMotorConfigCode()
    {
        return $"{GetSelectedFanFeatureNumber()}{(SelectedFanType == Domain.Enums.FanType.Supply ? "C" : "B")}";
    }

    protected override string GetSelectedMotorEfficiencyCode()
    {
        // Motor efficiency is read from the fan matrix category, not from a category of its own.
        return GetSelectedFanMatrixCode();
    }

    protected override string GetSelectedMotorHPCode()
    {
        // Yields the same code as GetSelectedMotorConfigCode: C for supply, B otherwise.
        return $"{GetSelectedFanFeatureNumber()}{(SelectedFanType == Domain.Enums.FanType.Supply ? "C" : "B")}";

    }

    /// <summary>
    /// Without a fan, only site altitude is listed among the unit data.
    /// </summary>
    protected override void GetUnitPerfData(EngineResult engRes)
    {
        if (UnitHasFan)
        {
            base.GetUnitPerfData(engRes);
        }
        else
        {
            PerfUnitData.Clear();
            PerfUnitData.Add(new()
            {
                Name = "Site Altitude",
                Value = engRes.ReportDictionary.GetValue(ReportDictionaryJobInformation.Altitude) + " ft",
            });
        }
    }

    public override Result InitFanSelectionUI()
    {
        Result res = new Result();

        // Fan selection UI is set up only for units with a fan; otherwise a default Result is
        // returned.
        if (UnitHasFan)
        {
            res = base.InitFanSelectionUI();
        }

        return res;
    }

    protected override void OnActivated()
    {
        base.OnActivated();

        // Uses the recipient argument rather than capturing this; the registration is removed by
        // UnregisterAll in Dispose.
        Messenger.Register<SASBUnitViewModel, RunCondenserPerformanceMessage>(this, (r, m) =>
        {
            r.OnRunPerformance(m.Value);
        });
    }

    protected override void OnFeatureOptionChange(FeatureOption featureOption, FeatureStringCategory cat)
    {
        base.OnFeatureOptionChange(featureOption, cat);

        // Only a change to category A2 on an SB unit can add or remove the supply fan.
        if (featureOption != null && Unit.FeatureString.Gen.Equals("SB"))
        {
            if (featureOption.Category.Equals("A2"))
            {
                UnitHasFan = Unit.FeatureString.UnitOptions.Has_SAFan;
                // Without a supply fan, the unit falls back to suction temperature entry, as in
                // the constructor.
                UnitHasSuctionTemp = !UnitHasFan; //revert options back to 'defaults' if supply fan not picked

                var wshp = ComponentList.FirstOrDefault(c => c is WaterSourceHeatPumpModel) as WaterSourceHeatPumpModel;

                // A water source heat pump offers heating only when the unit has a fan.
                if (wshp != null)
                {
                    GetComponentVMForModel(wshp).HasHeating = UnitHasFan;
                }
            }
        }
    }

    /// <summary>
    /// Message handler for condenser performance requests; it only marks the pending state and does
    /// not calculate.
    /// </summary>
    protected void OnRunPerformance(bool shouldRun)
    {
        RunPerfCalc = shouldRun;
        SaveCmd?.NotifyCanExecuteChanged();
    }

    public void SetHasPiezoRing()
    {
        // F1A is set to "C" when piezo rings are selected and to "A" otherwise, then the label is
        // rebuilt.
        var optCode = HasPiezoRing ? "C" : "A";
        Unit.FsValues.SetCategoryValue("F1A", optCode);
        NewInfoText = GetFanLabelInfo();
    }

    protected override bool SetUnit(UnitBase unit)
    {
        bool success = false;

        // Only SA and SB units are accepted; any other unit returns false without calling the
        // base.
        if (unit is SAUnit || unit is SBUnit)
        {
            success = base.SetUnit(unit);
        }

        return success;
    }

    protected override void SetSelectedFanFromFeatureString()
    {
        try
        {
            // Stays 0 for any fan type other than supply, exhaust or return.
            int qty = 0;
            switch (SelectedFanType)
            {
                case Domain.Enums.FanType.Supply: qty = Unit.FeatureString.UnitDetails.SupplyFanQty; break;
                case Domain.Enums.FanType.Exhaust: qty = Unit.FeatureString.UnitDetails.ExhaustFanQty; break;
                case Domain.Enums.FanType.Return: qty = Unit.FeatureString.UnitDetails.ReturnFanQty; break;
            }

            // The fan size comes from the selection category, which is the B code for every fan
            // type.
            string size = Unit.FeatureString.FeatureByName(GetSelectedFanSelectionCode());
            SelectedFan = GetFanSelectionFromFanList(size, qty);

            // Keeps the first label captured, so later calls do not overwrite the pre-change text.
            OldInfoText = string.IsNullOrEmpty(OldInfoText) ? GetFanLabelInfo() : OldInfoText;
        }
        catch (Exception ex)
        {
            Log.Error(ex, "[SASBUnitViewModel]");
            var res = new Result(true, "Fan Selection Error", "There was an error during fan data collection")
            {
                Data = Unit.OperatingConditions,
                Error = ex,
            };
            res.FeatureStrings.Add(Unit.FeatureString.FullFeatureString);
            ShowErrorMessage(res, true);

            TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "SASBUnitViewModel.SetSelectedFanFromFeatureString",
                AppSettings, _serviceProvider);
        }
    }

    protected override void SetFanOptionVisibility()
    {
        FanOptionVisibility.VfdBypass = false;
        // Piezo rings are offered only on SB units, and only when no efficiency is chosen yet or
        // the motor is ECM.
        FanOptionVisibility.PiezoRing = Unit.FeatureString.Gen == "SB"
            && (SelectedEfficiency == null || SelectedEfficiency == "ECM"); //ECM only motor gets piezos

        // When the option is hidden while HasPiezoRing is true, the selection is cleared so no
        // hidden value lingers.
        if (FanOptionVisibility.PiezoRing != HasPiezoRing) { HasPiezoRing = false; }

        FanOptionVisibility.MinBandSize = false; //this could probably go in the base class, but wanted to be explicit
    }

    protected override void UpdateCompressorComponentsForUnit()
    {
        ComponentModel compModel = null;

        try
        {
            // The variable capacity compressor component appears only for internal users on units
            // with a fan and that compressor type.
            if (User.IsInternal && UnitHasFan && Unit.HasVariableCapacityCompressor)
            {
                var vcType = new VariableCapacityCompressorTypeModel(Unit.OCCooling, Unit.OCHeating);
                compModel = new VariableCapacityCompressorModel(vcType);

                // A new Id gets a new view model and list entry; a known Id just has its model
                // replaced, which avoids duplicates.
                if (!_compDict.ContainsKey(compModel.Id))
                {
                    var newVC = new Components.VariableCapacityCompressorViewModel((VariableCapacityCompressorModel)compModel, Unit);
                    newVC.SetCompressorValues(UnitManager.GetUnitStagingOptions());
                    _compDict.Add(compModel.Id, newVC);

                    ComponentList.Add(compModel);
                }
                else
                {
                    ((VariableCapacityCompressorViewModel)_compDict[compModel.Id]).Model = (VariableCapacityCompressorModel)compModel;
                }
            }
            else
            {
                // In every other case, any existing variable capacity compressor component is
                // removed from both the list and the dictionary.
                compModel = ComponentList.FirstOrDefault(c => c.DisplayType == typeof(VariableCapacityCompressorViewModel));

                if (compModel != null)
                {
                    ComponentList.Remove(compModel);
                    _compDict.Remove(compModel.Id);

                    // After a removal, selection moves to the first remaining component so it
                    // never points at the removed one.
                    compModel = ComponentList.FirstOrDefault();
                    if (compModel != null)
                    {
                        SelectedComponent = (ComponentViewModelBase)_compDict[compModel.Id];
                    }
                }
            }
        }
        catch (Exception ex)
        {
            Log.Error(ex, "[UpdateCompressorComponentsForUnit]");
            var res = new Result(true, "ECat 6 Compressor Error", "There was an error updating the compressor option")
            {
                Error = ex,
                Data = Unit.OperatingConditions,
            };

            res.FeatureStrings.Add(_unit.FeatureString.FullFeatureString);
            ShowErrorMessage(res, true);

            TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "UnitViewModelBase.UpdateCompressorComponentsForUnit",
                AppSettings, _serviceProvider, Unit.FeatureString.FullFeatureString,
                Unit.OperatingConditions.FirstOrDefault()?.ToString());
        }
    }

    public override bool Valid()
    {
        bool valid = true;

        if (!UnitHasFan)
        {
            // Without a fan, the unit is valid only when no feature options are invalid and no
            // recalculation is pending.
            valid = FsValues.FsInfo.DetermineInvalidOptions(FsValues).Count == 0 && !RunPerfCalc;
        }
        else
        {
            valid = base.Valid();
        }

        return valid;
    }
}
