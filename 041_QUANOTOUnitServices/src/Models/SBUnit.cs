/*
 * A SelfContainedUnit exposed as IUnit that overrides GetDefaultFeatureString to return the same
 * fixed literal on every call; only this assembly can construct it.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Repositories.FeatureMaster;

namespace QUANOTO.Unit.Services.Models
{
    public class SBUnit : SelfContainedUnit, IUnit
    {
        internal SBUnit()
        {
            
        }

        public override string GetDefaultFeatureString()
        {
            return "SB-007-3-0-L70A-000:0000-000-E42-0A0-000000Z-J0-00E00B0VB";
        }
    }
}
