/*
 * A ChillerBoilerUnit exposed as IUnit that overrides GetDefaultFeatureString with one fixed
 * literal, returned unchanged on every call; construction is limited to this assembly.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Repositories.FeatureMaster;

namespace QUANOTO.Unit.Services.Models
{
    public class LFLNLZUnit : ChillerBoilerUnit, IUnit
    {
        internal LFLNLZUnit()
        {
            
        }

        public override string GetDefaultFeatureString()
        {
            return "LFA-015-C-A-3-DAA0E-0000:0J-0000-0000-0000-0B-000-0-0A00-00000-0C000-00000-000000-00000-000B";
        }
    }
}
