/*
 * Adds no members to UnitBase; the internal constructor limits direct construction to this
 * assembly.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Repositories.FeatureMaster;
using QUANOTO.Unit.Services.Interfaces;

namespace QUANOTO.Unit.Services.Models
{
    public class SelfContainedUnit : UnitBase
    {
        internal SelfContainedUnit()
        {
            
        }
    }
}
