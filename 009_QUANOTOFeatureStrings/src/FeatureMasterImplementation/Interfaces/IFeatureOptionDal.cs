using System.Data;

namespace QUANOTO.Features.FeatureMasterImplementation.Interfaces
{
    /// <summary>
    /// Reads the condition columns (Condition1, Condition2, ...) of a generation's feature options,
    /// with their CatID and AttribOption.
    /// </summary>
    public interface IFeatureOptionDal
    {
        DataTable GetFeatureOptionConditions(string gen);
    }
}
