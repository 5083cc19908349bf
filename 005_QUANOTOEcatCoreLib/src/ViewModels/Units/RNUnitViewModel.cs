/*
 * Feature-string view model for RN units. It maps the selected fan to category codes by adding a
 * letter to the fan's feature number, and it shows fan options depending on the VFD count and
 * motor efficiency. It removes control SPAs for certain F22/F13 choices. When resetting, it clears
 * F23 and moves F22 to its first valid option that is not a SPA.
 */
using QUANOTO.Unit.Services.Models;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Models.FanMotor;

// ReSharper disable TemplateIsNotCompileTimeConstantProblem

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units;

public class RNUnitViewModel : FS45UnitViewModel
{
    #region Constructors
    
    public RNUnitViewModel() : base()
    {
    }

    public RNUnitViewModel(string pageTitle, UnitBase unit = null) : base(pageTitle, unit)
    {
        // Clears the flag after the base constructor, which may have loaded the unit, so a freshly
        // opened unit starts as unmodified.
        IsModified = false;
    }
    
    public RNUnitViewModel(UnitBase unit, bool isRepricing) : base(unit, isRepricing)
    {
    }

    ~RNUnitViewModel()
    {
    }

    #endregion
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            IsActive = false;
            
            // Unregister all messages
            Messenger.UnregisterAll(this);
        }

        base.Dispose(disposing);
    }
    #region Overrides

    protected override string GetSelectedFanQtyCode()
    {
        // Supply fans add "A" and every other fan type adds "B". For a feature number N this gives
        // NA or NB, the same code as the matrix code.
        return GetSelectedFanFeatureNumber() + (SelectedFanType == FanType.Supply ? "A" : "B");
    }

    protected override string GetSelectedFanMatrixCode()
    {
        return GetSelectedFanFeatureNumber() + (SelectedFanType == FanType.Supply ? "A" : "B");
    }

    protected override string GetSelectedFanSelectionCode()
    {
        // The selection code is one letter after the matrix code: NB for supply, NC otherwise.
        return GetSelectedFanFeatureNumber() + (SelectedFanType == FanType.Supply ? "B" : "C");
    }

    protected override string GetSelectedMotorConfigCode()
    {
        // Motor config and motor HP share this code: NC for supply, ND otherwise.
        return GetSelectedFanFeatureNumber() + (SelectedFanType == FanType.Supply ? "C" : "D");
    }

    protected override string GetSelectedMotorHPCode()
    {
        return GetSelectedFanFeatureNumber() + (SelectedFanType == FanType.Supply ? "C" : "D");
    }

    protected override string GetSelectedMotorEfficiencyCode()
    {
        return GetSelectedFanMatrixCode();
    }

    protected override void CheckAndRemoveSpas(FeatureOption option)
    {
        // Any F22 option other than W, or any F13 option other than D, removes control SPAs if the
        // order has one. If it has none, nothing is done and the base is not called either.
        if ((option.Category == "F22" && option.Option != "W") ||
            (option.Category == "F13" && option.Option != "D"))
        {
            if (_orderDetail.SpecialInfoRecs.Any(x => x.SpaType == "Control"))
            {
                RemoveControlSpas();
            }
        }
        else
        {
            base.CheckAndRemoveSpas(option);
        }
    }

    protected override void ResetSPACategoryOptions()
    {
        // F23 goes back to B without the fourth flag passed on the F22 call below.
        FsValues.SetCategoryValue("F23", "B", false);

        // First throws if no F22 category exists; FirstOrDefault leaves nSpacat null if no option
        // meets its condition.
        FeatureStringCategory fsat = FSCategories.First(c => c.Code == "F22");
        FeatureOption nSpacat = fsat.Options.FirstOrDefault(x => FeatureString.MeetsCondition(x.ConditionString) && !GetIsSpaOption(x));

        //Temporarily ignore next spa change
        IgnoreNextReguest = true;
        // IgnoreNextReguest must be set before this call so the change it triggers is skipped.
        FsValues.SetCategoryValue(fsat.Code, nSpacat, false, true);
    }

    protected override bool SetUnit(UnitBase unit)
    {
        var result = false;

        if (unit is RNUnit)
        {
            result = base.SetUnit(unit);
        }

        return result;
    }

    protected override void SetFanOptionVisibility()
    {
        // VFD bypass is never shown for RN.
        FanOptionVisibility.VfdBypass = false;
       
        // Shown when at least one VFD is selected or the motor is Premium; hidden only for "0"
        // VFDs with another efficiency.
        FanOptionVisibility.ShaftGrounding = (SelectedVfdCount != "0" || SelectedEfficiency == "Premium");
        // Min band size is shown only when the feature string's generation is "RN".
        FanOptionVisibility.MinBandSize = Unit.FeatureString.Gen == "RN";
    }

    protected override Dictionary<string, string> GetFanSelectionComponents(FanModel fanInfo)
    {
        // These five values are the lookup keys for a fan selection row.
        return new Dictionary<string, string>
        {
            { "FanQuantity", fanInfo.Fan.Qty.ToString() },
            { "MotorEfficiency", SelectedEfficiency },
            { "FansPerVFD", GetFansPerVFD(fanInfo) },
            { "MotorCasing", SelectedCasing },
            { "ShaftGrounding", IsShaftGrounding ? "Yes" : "No" }
        };
    }

    protected override bool GetShaftGroundingFromFeatureString()
    {
        // Reads the stored ShaftGrounding component for the current matrix code; any value other
        // than "Yes" counts as false.
        return GetCurrentMatrixComponentForFeatureCode(GetSelectedFanMatrixCode(), "ShaftGrounding") == "Yes";
    }
    #endregion
}
