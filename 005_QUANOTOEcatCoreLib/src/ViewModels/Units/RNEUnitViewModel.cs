/*
 * Rooftop view model limited to RNEUnit. The constructors pass straight to the base. Dispose
 * deactivates the model and drops its messenger registrations before base cleanup. SetUnit refuses
 * any other unit type.
 */
using QUANOTO.Unit.Services.Models;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Units;

public class RNEUnitViewModel : UnifiedRooftopViewModel
{
    public RNEUnitViewModel() : base()
    {
    }
    
    public RNEUnitViewModel(string pageTitle, UnitBase unit = null) : base(pageTitle, unit)
    {
    }
    
    public RNEUnitViewModel(UnitBase unit, bool isRepricing) : base(unit, isRepricing)
    {
    }

    ~RNEUnitViewModel()
    {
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
    
    protected override bool SetUnit(UnitBase unit)
    {
        var result = false;

        // Any other type, null included, returns false without reaching base.SetUnit.
        if (unit is RNEUnit)
        {
            result = base.SetUnit(unit);
        }

        return result;
    }
}
