/*
 * A SelfContainedUnit exposed as IUnit that overrides GetDefaultFeatureString to return the same
 * fixed literal on every call; only this assembly can construct it.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Repositories.FeatureMaster;

namespace QUANOTO.Unit.Services.Models
{
    public class SAUnit : SelfContainedUnit, IUnit
    {
        internal SAUnit()
        {
            
        }

        public override string GetDefaultFeatureString()
        {
            return "SA-023-3-A-LR0C-000:0000-000-EAD-000-000000E-J0-00E0000VB";
        }
    }
}
