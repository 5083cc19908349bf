/*
 * An AirHandlingUnit exposed as IUnit that overrides GetDefaultFeatureString to return the same
 * fixed literal on every call; only this assembly can construct it.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Repositories.FeatureMaster;

namespace QUANOTO.Unit.Services.Models
{
    public class H3V3Unit : AirHandlingUnit, IUnit
    {
        internal H3V3Unit()
        {
            
        }

        public override string GetDefaultFeatureString()
        {
            return "H3-BRB-3-0-441D-000:E11C-000-000-0A0-00A00B0-00-000000D00";
        }
    }
}
