using System.Collections.Generic;
using QUANOTO.FeatureStrings;

namespace QUANOTO.Features.FeatureMasterImplementation.Interfaces
{
    /// <summary>
    /// The categories of a generation, in feature master order, each with its options.
    /// </summary>
    public interface IFeatureStringRepository
    {
        List<FeatureStringCategory> GetCategories(string gen);
    }
}
