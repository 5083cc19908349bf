using QUANOTO.DataAccess.Repository.Models.CRMModels.Models;
using QUANOTO.DataAccess.Repository.Models.EcatCloud;

namespace QUANOTO.DataAccess.Repository.Interfaces
{
    /// <summary>
    /// Interface for CRM repository operations.
    /// Provides methods to retrieve contact information from the CRM system,
    /// including regional manager lookups by account ID.
    /// </summary>
    public interface ICRMRepository
    {
        /// <summary>
        /// Retrieves all contact records from the CRM system.
        /// </summary>
        /// <returns>A list of all contact records in the CRM.</returns>
        Task<List<ContactRecord>> GetAllContactsAsync();

        /// <summary>
        /// Retrieves a contact record by email address from the CRM system.
        /// </summary>
        /// <param name="emailaddress">The email address to search for.</param>
        /// <returns>An HTTP response message containing the contact information.</returns>
        Task<HttpResponseMessage> GetContactByEmailaddressAsync(string emailaddress);

        /// <summary>
        /// Retrieves the regional manager for a given account ID.
        /// </summary>
        /// <param name="accounId">The account ID to look up the regional manager for.</param>
        /// <returns>The contact record of the regional manager.</returns>
        Task<ContactRecord> GetRegionalManagerAsync(string accounId);

        /// <summary>
        /// Retrieves the director of sales for a given account ID.
        /// </summary>
        /// <param name="accounId">The account ID to look up the director of sales for.</param>
        /// <returns>The contact record of the director of sales.</returns>
        Task<ContactRecord> GetDirectorOfSalesPerAccountAsync(string accounId);

        /// <summary>
        /// Retrieves all contacts that have the Director of Sales role.
        /// </summary>
        /// <returns>A list of all Director of Sales contact records.</returns>
        Task<List<ContactRecord>> GetDirectorOfSalesAsync();

        Task<List<RegionalManagerAccountIdV2>> GetAllRegionalManagerAsync();

        /// <summary>
        /// Maps each key to a list of integer ids; the meaning of keys and ids is set by the
        /// implementation.
        /// </summary>
        Task<Dictionary<string, List<int>>> GetAllAccountHierarchy();

        /// <summary>
        /// Returns a single role for one email and app pair, unlike the list returned for all apps
        /// below.
        /// </summary>
        Task<RoleModel> GetRolesForEmailaddressPerAppAsync(string emailAddress, string appName);

        /// <summary>
        /// Returns every role held by the email address across apps.
        /// </summary>
        Task<List<RoleModel>> GetAllRolesPerEmailaddressAsync(string emailAddress);

        Task<List<LocationsModel>> GetLocationsAsync();
        /// <summary>
        /// Postal codes are looked up by country, while rep info can also be resolved by country,
        /// state and county.
        /// </summary>
        Task<List<PostalCodeModel>> GetPostalCodesForCountryAsync(string country);
        Task<List<PostalCodeModel>> GetPostalCodesForRepNumber(string repNumber);
        Task<List<RepInfoModel>> GetRepInfoFromPostalCodeAsync(string postalCode);
        /// <summary>
        /// All three of country, state and county are passed to narrow the rep lookup.
        /// </summary>
        Task<List<RepInfoModel>> GetRepInfoFromCountyAsync(string country,string state,string county);
        /// <summary>
        /// A single user may map to several rep numbers, so a list is returned.
        /// </summary>
        Task<List<RepNumberModel>> GetRepNumberPerUserAsync(string emailAddress);
    }
}
