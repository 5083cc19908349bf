/*
 * A RoofTopUnit exposed as IUnit that overrides GetDefaultFeatureString to return the same fixed
 * literal on every call; only this assembly can construct it.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Repositories.FeatureMaster;

namespace QUANOTO.Unit.Services.Models
{
    public class RNUnit : RoofTopUnit, IUnit
    {
        internal RNUnit()
        {
            
        }

        public override string GetDefaultFeatureString()
        {
            return "RN-015-3-0-GA04-000:0000-000-000-000-00N0000-00-00000000B";
        }
    }
}
