/*
 * Loads the FeatureMaster rows of one generation as a DataTable, ordered by AttribNum. Instances
 * come only from CreateFeatureMasterDal, which uses an EcatConnection when no settings are given.
 * Read is shared with FeatureOptionDal: it takes the connection from the settings, binds gen as
 * the single @gen parameter, and disposes the connection afterwards only when the settings ask for
 * that.
 */
using System.Data;
using QUANOTO.Connection;
using QUANOTO.Ecat.Orders.Data;
using QUANOTO.Features.FeatureMasterImplementation.Interfaces;

namespace QUANOTO.Features.FeatureMasterImplementation.DAL
{
    /// <summary>
    /// Reads a generation's rows of the catalogue's FeatureMaster table, through the given
    /// connection or the shared catalogue connection.
    /// </summary>
    public class FeatureMasterDal : IFeatureStringValuesDal
    {
        private readonly IDbConnectionSettings _settings;

        protected FeatureMasterDal(IDbConnectionSettings settings)
        {
            _settings = settings;
        }

        public static FeatureMasterDal CreateFeatureMasterDal(IDbConnectionSettings settings = null)
        {
            return new FeatureMasterDal(settings ?? new EcatConnection());
        }

        public DataTable GetFeatureMaster(string gen)
        {
            return Read(_settings, "SELECT * FROM FeatureMaster WHERE Gen = @gen ORDER BY AttribNum", gen);
        }

        internal static DataTable Read(IDbConnectionSettings settings, string sql, string gen)
        {
            var connection = settings.Connection;
            try
            {
                return DataServices.CreateDataTable(connection, sql, DataServices.CreateOleDbParameter("@gen", gen));
            }
            finally
            {
                // This runs even when the query throws. When DisposeConnection is false, the
                // connection is left for the owner of the settings.
                if (settings.DisposeConnection) connection.Dispose();
            }
        }
    }
}
