using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Ecat.SystemPerformance;
using QUANOTO.FeatureStrings;

namespace QUANOTO.Ecat.Domain.Interfaces;

/// <summary>
/// Builds the order layer's units and their default design conditions.
/// </summary>
public interface IUnitFactory
{
    Unit CreateUnitFromFeatureString(string featureString);
    Unit CreateDefaultUnitFromGen(string gen);
    Unit CreateDefaultRZAUnit(FeatureString fs, SystemProperties sp, bool hasModelDefaults);
    UnitConditions CreateDefaultUnitConditions(FeatureString fs, SystemProperties sp);
}
