/*
 * Fetches the condition columns of a generation's FeatureMaster rows. It is built the same way as
 * FeatureMasterDal and runs its query through FeatureMasterDal.Read, so connection reuse and
 * disposal follow the same settings.
 */
using System.Data;
using QUANOTO.Connection;
using QUANOTO.Ecat.Orders.Data;
using QUANOTO.Features.FeatureMasterImplementation.Interfaces;

namespace QUANOTO.Features.FeatureMasterImplementation.DAL
{
    /// <summary>
    /// Reads the condition columns of a generation's feature options from the catalogue's
    /// FeatureMaster table.
    /// </summary>
    public class FeatureOptionDal : IFeatureOptionDal
    {
        private readonly IDbConnectionSettings _settings;

        protected FeatureOptionDal(IDbConnectionSettings settings)
        {
            _settings = settings;
        }

        public static FeatureOptionDal CreateFeatureOptionDal(IDbConnectionSettings settings = null)
        {
            return new FeatureOptionDal(settings ?? new EcatConnection());
        }

        public DataTable GetFeatureOptionConditions(string gen)
        {
            // There is no ORDER BY here, so rows come back in whatever order the database returns
            // them.
            return FeatureMasterDal.Read(_settings,
                "SELECT CatID, AttribOption, Condition1, Condition2, Condition3 FROM FeatureMaster WHERE Gen = @gen", gen);
        }
    }
}
