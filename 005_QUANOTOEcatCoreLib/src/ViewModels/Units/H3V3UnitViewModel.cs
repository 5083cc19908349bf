/*
 * Specializes the FS45 view model for H3V3Unit instances, and SetUnit rejects every other unit
 * type. The supply fan uses F1 with A, B or C added, while a return or exhaust fan uses the single
 * code F19 with nothing added. Applying a selection builds a dictionary of fan components, finds
 * the matching feature-code matrix and writes the resulting values into the unit's feature string.
 * SetSelectedFanFromFeatureString goes the other way and finds the selected fan from the feature
 * string. Errors on either path are logged, shown to the user and sent as telemetry through the
 * service provider captured in the constructor.
 */
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Objects;
using FanOutputData = QUANOTO.Ecat.SystemPerformance.FanOutputData;
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Models;
using QUANOTO.Unit.Services.Models.FanMotor;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Messaging.Messages;
using Microsoft.Extensions.DependencyInjection;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units;

public class H3V3UnitViewModel : FS45UnitViewModel
{
    /// <summary>
    /// Only the pageTitle constructor sets this; the other constructors leave it null, so telemetry
    /// gets a null provider.
    /// </summary>
    private readonly IServiceProvider _serviceProvider;

    public H3V3UnitViewModel() : base() { }

    public H3V3UnitViewModel(string pageTitle, UnitBase? unit = null) : base(pageTitle, unit)
    {
        User ??= (IQuanotoUser?)AppService.GetInstance().ServiceProvider.GetService(typeof(IQuanotoUser));
        _serviceProvider = AppService.GetInstance().ServiceProvider;

    }

    public H3V3UnitViewModel(UnitBase unit, bool isRepricing) : base(unit, isRepricing) { }

    ~H3V3UnitViewModel()
    {
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Set the view model active flag to false.
            IsActive = false;

            // Deregister all recipient registrations for all message types, for all recipients.
            Messenger.UnregisterAll(this);
        }

        base.Dispose(disposing);
    }

    protected override void SetFanOptionVisibility()
    {
        // VFD bypass and minimum band size are always hidden, and the piezo ring is shown only for
        // ECM efficiency. A hidden piezo ring is also cleared, so a stale "Yes" cannot reach the
        // matrix components.
        FanOptionVisibility.VfdBypass = false;
        FanOptionVisibility.PiezoRing = SelectedEfficiency == "ECM";
        if (!FanOptionVisibility.PiezoRing && HasPiezoRing)
            HasPiezoRing = false;
        FanOptionVisibility.MinBandSize = false;
    }


    protected override string GetFanLabelInfo()
    {
        FeatureString45 fs = Unit.FeatureString as FeatureString45;

        FanTypesLabel = "Supply - Return/Exhaust";

        // The label is F1A+F1B+F1C, then " - ", then F19 when a return or exhaust fan exists, or
        // "0" when there is none.
        string retVal = fs.F1A + fs.F1B + fs.F1C + " - ";
        if (Unit.HasReturnFan || Unit.HasExhaustFan)
        {
            retVal += fs.F19;
        }
        else
        {
            retVal += "0";
        }

        return retVal;
    }

    protected override string GetSelectedFanFeatureNumber()
    {
        if (SelectedFanType != FanType.Supply)
        {
            return "F19";
        }
        else
        {
            return "F1";
        }
    }

    /// <summary>
    /// For a supply fan, quantity and matrix are "F1A", selection "F1B", and motor config and HP
    /// "F1C"; for return or exhaust, every code is just "F19".
    /// </summary>
    protected override string GetSelectedFanQtyCode() => GetSelectedFanFeatureNumber() + (SelectedFanType == FanType.Supply ? "A" : "");

    protected override string GetSelectedFanMatrixCode() => GetSelectedFanFeatureNumber() + (SelectedFanType == FanType.Supply ? "A" : "");

    protected override string GetSelectedFanSelectionCode() => GetSelectedFanFeatureNumber() + (SelectedFanType == FanType.Supply ? "B" : "");

    protected override string GetSelectedMotorConfigCode() => GetSelectedFanFeatureNumber() + (SelectedFanType == FanType.Supply ? "C" : "");

    protected override string GetSelectedMotorHPCode() => GetSelectedFanFeatureNumber() + (SelectedFanType == FanType.Supply ? "C" : "");

    protected override string GetSelectedMotorEfficiencyCode() => GetSelectedFanMatrixCode();

    protected override void SetSelectedFanFromFeatureString()
    {
        try
        {
            // Starts with the supply quantity and switches to the exhaust quantity for an exhaust
            // fan, or to the return quantity for any other non-supply fan.
            var fanQty = Unit.FeatureString.UnitDetails.SupplyFanQty;
            if (SelectedFanType != FanType.Supply)
            {
                fanQty = SelectedFanType == FanType.Exhaust ? Unit.FeatureString.UnitDetails.ExhaustFanQty : Unit.FeatureString.UnitDetails.ReturnFanQty;
            }

            // Reads the current value of the selection slot, which is F1B for supply and F19
            // otherwise, and uses it with the quantity to find the matching fan in the list.
            var fanSelection = Unit.FeatureString.FeatureByName(GetSelectedFanSelectionCode(), false);

            SelectedFan = GetFanSelectionFromFanList(fanSelection, fanQty);

            // OldInfoText is set only once, so it keeps the first label built and later calls do
            // not overwrite it.
            OldInfoText = string.IsNullOrEmpty(OldInfoText) ? GetFanLabelInfo() : OldInfoText;

        }
        catch (Exception e)
        {
            Log.Error(e, "[FanEnabledViewModel.SetSelectedFanFromFeatureString]");

            // Handle error
            var ErrorResult = new Result(true, "Fan Selection Error", "There was an error during fan data collection")
            {
                Data = Unit.OperatingConditions,
                Error = e
            };
            ErrorResult.FeatureStrings.Add(Unit.FeatureString.FullFeatureString); //Default to sending the original FS

            ShowErrorMessage(ErrorResult, true);
            TelemetryService.SendErrorTelemetryAsync(e, User.AuthedInfo.Email, "FanEnabledViewModel.SetSelectedFanFromFeatureString", AppSettings, _serviceProvider);
        }
    }

    protected override bool SetUnit(UnitBase unit)
    {
        var retVal = false;
        // Any unit that is not an H3V3Unit returns false without reaching the base class.
        if (unit is H3V3Unit)
        {
            retVal = base.SetUnit(unit);
        }

        return retVal;
    }

    protected override void ApplySelectionsToFeatureString()
    {
        // Unlike the FS45 version, the matrices are not filtered by fan type, and the component
        // build is inside the try.
        List<FeatureCodeMatrix> matrices = UnitRepo.GetMatrixForFeatureString(Unit.FeatureString).ToList();

        try
        {
            var fanSelectionComponents = GetFanSelectionComponents(SelectedFanModel);

            // GetFanSelectionComponents always adds MotorEfficiency, so this key is present; for
            // ECM, FansPerVFD is set to "0" before the matrix lookup.
            if (fanSelectionComponents["MotorEfficiency"] == "ECM")
            {
                fanSelectionComponents["FansPerVFD"] = "0"; //ECM don't get VFDs
            }

            if (SelectedFanType == FanType.Supply)
            {
                // A supply fan writes three slots: the matrix value, the selected fan's feature
                // value and the motor size value.
                var matrixFC = GetSelectedFanMatrixCode();
                var orignalMatrix = matrices.First(f => f.FeatureCode == matrixFC);
                var fanMatrixValue = orignalMatrix.GetFeatureValueFromComponents(fanSelectionComponents);
                var fanSelectionValue = SelectedFan.FanFeatureValue;
                var fanMotorValue = SelectedFanMotor.MotorSizeFeatureValue;

                Unit.FsValues.SetCategoryValue(GetSelectedFanMatrixCode(), fanMatrixValue, true, false);
                Unit.FsValues.SetCategoryValue(GetSelectedFanSelectionCode(), fanSelectionValue, true, false);
                Unit.FsValues.SetCategoryValue(GetSelectedMotorConfigCode(), fanMotorValue, true, true);
            }
            else //the return or exhaust fan
            {
                // For return or exhaust, the selection code and the matrix code are both "F19", so
                // one matrix value fills the single F19 slot.
                var matrixFC = GetSelectedFanSelectionCode();
                var orignalMatrix = matrices.First(f => f.FeatureCode == matrixFC);
                var fanMatrixValue = orignalMatrix.GetFeatureValueFromComponents(fanSelectionComponents);
                
                Unit.FsValues.SetCategoryValue(GetSelectedFanMatrixCode(), fanMatrixValue, true, true);

            }
        }
        catch (Exception e)
        {
            // Picks the fan output data used in the debug text: supply, return, or exhaust for any
            // other type.
            FanOutputData fanOutputData = SelectedFanType == FanType.Supply
                ? Unit.SupplyFanSpData.FanOutputData
                : SelectedFanType == FanType.Return
                ? Unit.ReturnFanSpData.FanOutputData
                : Unit.ExhaustFanSpData.FanOutputData;

            Log.Error(e, "[H3V3UnitViewModel]");
            // Handle error
            var ErrorResult = new Result(true, "Fan Selection Error")
            {
                Message = "There was an unexpected error; contact ECat support" + Environment.NewLine + e.Message
            };

            // The debug message repeats the error text and adds the component inputs the matrix
            // lookup depended on.
            var debugMessage = new StringBuilder();
            debugMessage.AppendLine($"{ErrorResult.Message}");  //append error message
            debugMessage.AppendLine();
            debugMessage.AppendLine($"FanQuantity {FanQty}, MotorEfficiency {fanOutputData?.sMtrEff}, Fans Per VFD {GetFansPerVFD(SelectedFanModel)}");
            debugMessage.AppendLine($"MotorCasing {fanOutputData?.MtrCasing}, ShaftGrounding {IsShaftGrounding}, PiezoRings {HasPiezoRing}");
            ErrorResult.DebugMsg = debugMessage.ToString();

            ErrorResult.FeatureStrings.Add(_unit.FeatureString.FullFeatureString); //Default to sending the original FS

            ErrorResult.Data = Unit.OperatingConditions;
            ShowErrorMessage(ErrorResult, true);

            TelemetryService.SendErrorTelemetryAsync(e, User.AuthedInfo.Email, "H3V3UnitViewModel.ApplySelectionsToFeatureString", AppSettings, _serviceProvider);
        }

        // The label and the fan's full feature string are refreshed even after an error.
        NewInfoText = GetFanLabelInfo();

        SelectedFanModel.Fan.FullFS = Unit.FeatureString.FullFeatureString;
    }

    /// <summary>
    /// The supply fan gets six component keys, and the non-supply fan gets seven, adding
    /// FanFeatureCode. The matrix reads the entries by key, so the order in which they are added
    /// does not matter.
    /// </summary>
    protected override Dictionary<string, string> GetFanSelectionComponents(FanModel fanInfo)
    {
        var components = new Dictionary<string, string>();

        if (SelectedFanType == FanType.Supply)
        {
            components.Add("FanQuantity", fanInfo.Fan.Qty.ToString());
            components.Add("MotorEfficiency", SelectedEfficiency);
            components.Add("FansPerVFD", GetFansPerVFD(fanInfo));
            components.Add("MotorCasing", SelectedCasing);
            components.Add("ShaftGrounding", IsShaftGrounding ? "Yes" : "No");
            components.Add("PiezoRings", HasPiezoRing ? "Yes" : "No");
        }
        else
        {
            components.Add("FanQuantity", fanInfo.Fan.Qty.ToString());
            components.Add("PiezoRings", HasPiezoRing ? "Yes" : "No");
            components.Add("FanFeatureCode", fanInfo.Fan.FanFeatureValue1);
            components.Add("ShaftGrounding", IsShaftGrounding ? "Yes" : "No");
            components.Add("FansPerVFD", GetFansPerVFD(fanInfo));
            components.Add("MotorEfficiency", SelectedEfficiency);
            components.Add("MotorCasing", SelectedCasing);
        }

        return components;
    }

    protected override bool GetPiezoRingFromFeatureString()
    {
        // The piezo ring state comes from the component the current matrix holds for the selected
        // matrix code, and only "Yes" counts as true.
        string matrixFC = GetSelectedFanMatrixCode();

        return GetCurrentMatrixComponentForFeatureCode(matrixFC, "PiezoRings") == "Yes";
    }
}
