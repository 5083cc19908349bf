/*
 * Gets a unit's weight package by passing the feature string and data access object straight to
 * WeightFactory.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;

namespace QUANOTO.Platform.Drawing;

static class WeightService
{
    internal static WeightPackage GetUnitWeights(FeatureString fs, PerformanceDAO dao) 
    {
        return WeightFactory.GetWeightPackage(fs, dao);
    }
}
