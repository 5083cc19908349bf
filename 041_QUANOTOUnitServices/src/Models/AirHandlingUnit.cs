/*
 * Adds no members to UnitBase; the internal constructor limits direct construction to this
 * assembly.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Repositories.FeatureMaster;

namespace QUANOTO.Unit.Services.Models
{
    public class AirHandlingUnit : UnitBase
    {
        
        internal AirHandlingUnit()
        {

        }

    }
}
