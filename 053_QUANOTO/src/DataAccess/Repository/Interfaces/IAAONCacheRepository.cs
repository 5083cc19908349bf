using QUANOTO.DataAccess.Repository.Models.CRMModels.Models;
using QUANOTO.DataAccess.Repository.Models.EcatCloud;
using QUANOTO.DataAccess.Repository.Models.IO;

namespace QUANOTO.DataAccess.Repository.Interfaces
{
    /// <summary>
    /// The cache database (service settings, rep firms, contacts, national accounts, lead times),
    /// as SqlQUANOTOCacheRepository implements it.
    /// </summary>
    public interface IAAONCacheRepository : IRepository
    {
        void CreateDatabaseIfNotExists();
        List<AuthenticationService> GetAuthServiceModelSettings();
        List<Models.EcatCloud.Environment> GetEnvServiceModelSettings();
        List<ContactRecord> GetContactRecords();
        DBResult GetNationalAccounts();
        List<LeadTimeDefinition> GetLeadTimeDefinitions();
        DBResult GetRegionalManagerAccountIds();
        Task UpdateContactAndRepFirmRecordsAsync();
        Task UpdateNationalAccountsAsync();
        Task UpdateRegionalManagerAccountIdsAsync();
        Task UpdateAuthenticationDataAsync();
        Task UpdateEnvironmentDataAsync();
        Task UpdateLeadTimeDefinitionsAsync();
    }
}
