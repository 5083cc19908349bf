/*
 * Provides the chiller view model for LFLNLZUnit instances, and differs from ChillerUnitViewModel
 * only in the pump label and in which units it accepts.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Models;
using QUANOTO.Unit.Services.Models.FanMotor;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units;

public class LFUnitViewModel : ChillerUnitViewModel
{
    public LFUnitViewModel() : base() { }

    public LFUnitViewModel(string pageTitle, UnitBase? unit = null) : base(pageTitle, unit) { }

    public LFUnitViewModel(UnitBase unit, bool isRepricing) : base(unit, isRepricing) { }

    ~LFUnitViewModel()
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

    protected override string GetPumpLabelInfo()
    {
        // The feature string must be a ChillerUnitFeatureString, otherwise fs is null and the next
        // line throws; the label joins F3A, F3B, F3C and F3D with no separators.
        ChillerUnitFeatureString fs = Unit.FeatureString as ChillerUnitFeatureString;

        return fs.F3A + fs.F3B + fs.F3C + fs.F3D;
    }

    protected override bool SetUnit(UnitBase unit)
    {
        // Any unit that is not an LFLNLZUnit is rejected with false without calling the base
        // class.
        bool returnVal = false;
        if (unit is LFLNLZUnit)
        {
            returnVal = base.SetUnit(unit);
        }

        return returnVal;
    }
}
