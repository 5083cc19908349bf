using System;
using System.Linq;
using System.Threading.Tasks;
using QUANOTO.DataAccess.Repository.Factories;
using QUANOTO.DataAccess.Repository.Interfaces;

namespace QUANOTO.DataAccess.Repository.Helpers
{
    /// <summary>
    /// Utility class for loading cache data from the database
    /// </summary>
    public static class CacheDatabaseLoader
    {
        /// <summary>
        /// Forces a refresh of the application cache from the database
        /// </summary>
        public static async Task RefreshCacheAsync(IDataContext dataContext, System.IServiceProvider serviceProvider = null, Enums.ApiEnvironmentEnum apiEnvironmentEnum = Enums.ApiEnvironmentEnum.Prod)
        {
            // The four refreshes run one after another on a single repository, each awaited before
            // the next starts.
            var repo = DataRepositoryFactory.GetQUANOTOCacheRepository(dataContext, serviceProvider, apiEnvironmentEnum);
            await  repo.UpdateContactAndRepFirmRecordsAsync();
            await repo.UpdateNationalAccountsAsync();
            await repo.UpdateRegionalManagerAccountIdsAsync();
            await repo.UpdateLeadTimeDefinitionsAsync();
        }
    }
}
