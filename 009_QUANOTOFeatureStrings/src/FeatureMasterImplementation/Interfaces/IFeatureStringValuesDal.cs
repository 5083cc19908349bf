using System.Data;

namespace QUANOTO.Features.FeatureMasterImplementation.Interfaces
{
    /// <summary>
    /// Reads a generation's feature master rows: CatID, Category, AttribNum, AttribOption,
    /// Description and one price column per unit size, ordered by AttribNum.
    /// </summary>
    public interface IFeatureStringValuesDal
    {
        DataTable GetFeatureMaster(string gen);
    }
}
