/*
 * A RoofTopUnit exposed as IUnit that overrides GetDefaultFeatureString with one fixed literal,
 * returned unchanged on every call; construction is limited to this assembly.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Repositories.FeatureMaster;

namespace QUANOTO.Unit.Services.Models
{
    public class RZAUnit : RoofTopUnit, IUnit
    {
        internal RZAUnit()
        {
            
        }

        public override string GetDefaultFeatureString()
        {
            return "RZA-145-D-0-3-HAA0A-00000:N0-00000-E00-00000-00000-DE-0000-00-00-B-000-00-DA00-00-000-A00000-E00000-00000DB";
        }
    }
}
