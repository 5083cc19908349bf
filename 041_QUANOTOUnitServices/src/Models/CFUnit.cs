/*
 * A CondensingUnit exposed as IUnit that overrides GetDefaultFeatureString to return the same
 * fixed literal on every call; only this assembly can construct it.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Repositories.FeatureMaster;

namespace QUANOTO.Unit.Services.Models
{
    public class CFUnit : CondensingUnit, IUnit
    {
        internal CFUnit()
        {
            
        }

        public override string GetDefaultFeatureString()
        {
            return "CFA-002-A-A-3-JA00G:A-A0-00-00-000-0-A000-00E0000-0A0000B";
        }
    }
}
