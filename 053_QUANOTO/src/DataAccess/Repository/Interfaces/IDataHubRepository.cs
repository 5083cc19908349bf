/*
 * Declares asynchronous reads from a data hub: all contacts with rep-firm records, one contact by
 * email, national accounts, regional manager account ids and lead-time definitions.
 */
using QUANOTO.DataAccess.Repository.Models.CRMModels.Models;
using QUANOTO.DataAccess.Repository.Models.EcatCloud;
using QUANOTO.EcatCloud.Application.Models;

namespace QUANOTO.DataAccess.Repository.Interfaces
{
    public interface IDataHubRepository
    {
        /// <summary>
        /// Returns one combined object instead of a list.
        /// </summary>
        Task<ContactAndRepFirmRecords> GetAllContactsAsync();

        Task<ContactRecord> GetContactByEmailAsync(string emailAddress);

        Task<List<NationalAccount>> GetAllNationalAccountsAsync();

        Task<List<RegionalManagerAccountIdV2>> GetAllRegionalManagerAccountIdsAsync();

        Task<List<LeadTimeDefinition>> GetAllLeadTimeDefinitionsAsync();

    }
}
