/*
 * A RoofTopUnit exposed as IUnit that overrides GetDefaultFeatureString to return one fixed
 * literal on every call; it adds no state, and its internal constructor limits creation to this
 * assembly.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Repositories.FeatureMaster;
using QUANOTO.UnitControls;

namespace QUANOTO.Unit.Services.Models
{
    public class RNAUnit : RoofTopUnit, IUnit
    {
        internal RNAUnit()
        {
            
        }

        public override string GetDefaultFeatureString()
        {
            return "RNA-016-C-A-3-FAA04-00000:00-0AG0H-E00-00000-00000-DC-0000-00-00-0-000-00-0000-00-000-A00000-E0000B-000000B";
        }
    }
}
