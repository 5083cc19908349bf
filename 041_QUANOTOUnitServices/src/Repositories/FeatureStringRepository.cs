/*
 * Declares a public repository class that has no members or behavior.
 */
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.FeatureStrings;
using QUANOTO.UnitControls;

namespace QUANOTO.Unit.Services.Repositories
{
    public class FeatureStringRepository
    {
    }
}
