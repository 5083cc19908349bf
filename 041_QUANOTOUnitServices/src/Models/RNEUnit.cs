/*
 * A RoofTopUnit exposed as IUnit that overrides GetDefaultFeatureString with one fixed literal,
 * returned unchanged on every call; construction is limited to this assembly.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Repositories.FeatureMaster;

namespace QUANOTO.Unit.Services.Models
{
    public class RNEUnit : RoofTopUnit, IUnit
    {
        internal RNEUnit()
        {
            
        }

        public override string GetDefaultFeatureString()
        {
            return "RNA-016-C-0-3-BAA05-00000:01-0000D-E00-00000-00000-DA-0000-00-00-0-000-00-DA0B-00-000-A00000-C00000-000000B";
        }
    }
}
