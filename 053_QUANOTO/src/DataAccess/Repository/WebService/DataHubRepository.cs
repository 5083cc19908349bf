/*
 * Reads contacts, national accounts, regional manager account ids and lead time definitions from a
 * DataHub web API through an injected HTTP service. Every request URL starts with the API prefix
 * from a UrlHelper built once in the constructor for the chosen environment. Each method follows
 * the same path: send a GET, turn transport exceptions into a general Exception, check the status
 * code, then map the JSON body to model types. The list methods deserialize the whole body. The
 * contact-by-email lookup parses the body piece by piece and treats "not found" as a null result.
 */
using QUANOTO.DataAccess.Repository.DataServices;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Models.CRMModels.Models;
using QUANOTO.DataAccess.Repository.Models.EcatCloud;
using QUANOTO.DataAccess.Repository.Helpers;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.EcatCloud.Application.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;

namespace QUANOTO.DataAccess.Repository.WebService
{
    /// <summary>
    /// Repository for DataHub API calls
    /// </summary>
    public class DataHubRepository :  IDataHubRepository
    {
        /// <summary>
        /// Sends the GET requests. It is shared by every method and set only in the constructor.
        /// </summary>
        private readonly IDataHubHttpService _dataHubHttpService;
        /// <summary>
        /// Supplies ApiPart, the path prefix on every request, chosen by the environment passed in.
        /// </summary>
        private readonly UrlHelper _urlHelper;
        /// <summary>
        /// The environment defaults to Prod when no value is given, so callers must pass another
        /// value to reach a different API.
        /// </summary>
        public DataHubRepository(IDataHubHttpService dataHubHttpService, ApiEnvironmentEnum apiEnviromentEnum = ApiEnvironmentEnum.Prod)
        {
            _dataHubHttpService = dataHubHttpService;
            _urlHelper = new UrlHelper(apiEnviromentEnum);
        }

        /// <summary>
        /// Gets a list of all contacts
        /// </summary>
        /// <returns></returns>
        public async Task<ContactAndRepFirmRecords> GetAllContactsAsync()
        {
            // The request path is the environment's API prefix followed by "/contacts".
            string searchCriteria = _urlHelper.ApiPart + "/contacts";

            System.Net.Http.HttpResponseMessage response;
            try
            {
                // Send request to DataHub
                response = await _dataHubHttpService.Get(searchCriteria);
            }
            catch (Exception ex)
            {
                // The message names the method; the second argument becomes the new exception's
                // inner exception.
                throw new Exception("Error in GetAllContactsAsync", ex.InnerException);
            }

            // Any non-success status, 404 included, ends in an exception that does not report the
            // status code.
            if (response.IsSuccessStatusCode)
            {
                string values = await response.Content.ReadAsStringAsync();
                // The body is deserialized as a whole; a body of the JSON literal null yields a
                // null result.
                ContactAndRepFirmRecords results = JsonConvert.DeserializeObject<ContactAndRepFirmRecords>(
                    values);
                return results;
            }
            else
                throw new Exception("Error in GetAllContactsAsync");
        }

        /// <summary>
        /// Retrieves a contact from datahub api by email address
        /// </summary>
        /// <returns>Returns null if there is no contact found</returns>
        /// <param name="emailAddress"></param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public async Task<ContactRecord> GetContactByEmailAsync(string emailAddress)
        {

            // Fails fast on null, empty or whitespace-only input, before any request is sent.
            if (string.IsNullOrWhiteSpace(emailAddress))
            {
                throw new ArgumentException("Email address is required.", nameof(emailAddress));
            }

            string searchCriteria = _urlHelper.ApiPart + "/contacts/" + Uri.EscapeDataString(emailAddress);


            System.Net.Http.HttpResponseMessage response;
            try
            {
                // Send request to DataHub

                response = await _dataHubHttpService.Get(searchCriteria);
            }
            catch (Exception ex)
            {
                // Unlike the list methods, the caught exception itself is kept as the inner
                // exception, and the message includes the email.
                throw new Exception("Error in GetContactByEmailAsync for " + emailAddress, ex);
            }

            // A 404 means no such contact, so it is checked before the general success test and
            // returns null instead of throwing.
            if (response.StatusCode == HttpStatusCode.NotFound)
            {
                return null;
            }

            if (!response.IsSuccessStatusCode)
            {
                // Reports both the numeric and the named status, for example "Status Code: 500
                // (InternalServerError)".
                throw new Exception($"Error in GetContactByEmailAsync. " + $"Status Code: {(int)response.StatusCode} ({response.StatusCode})");
            }

            string json = await response.Content.ReadAsStringAsync();

            // JObject.Parse throws if the body is not a JSON object.
            JObject root = JObject.Parse(json);

            // Extract and deserialize the "contact" object
            JToken contactJson = root["contact"];

            // A response without a "contact" property counts as no match, just like a 404.
            if (contactJson == null)
            {
                return null;
            }

            // Missing string fields become empty strings and a missing modifiedDate becomes
            // DateTime.MinValue, so callers get no null strings from these properties. contactId
            // and accountId are read with ToString, so numeric and string JSON values both map.
            ContactRecord contact = new ContactRecord
            {
                Name = contactJson.Value<string>("name") ?? string.Empty,
                EmailAddress = contactJson.Value<string>("emailAddress") ?? string.Empty,
                AccessLevel = contactJson.Value<string>("accessLevel") ?? string.Empty,
                SystemType = contactJson.Value<string>("systemType") ?? string.Empty,
                ContactId = contactJson["contactId"]?.ToString() ?? string.Empty,
                AccountId = contactJson["accountId"]?.ToString() ?? string.Empty,
                AccountNumber = contactJson.Value<string>("accountNumber") ?? string.Empty,
                Product = contactJson.Value<string>("product") ?? string.Empty,
                SystemOptionNames = contactJson.Value<string>("systemOptionNames") ?? string.Empty,
                ModifiedDate = contactJson.Value<DateTime?>("modifiedDate") ?? DateTime.MinValue,
                ManagedAccountIds = contactJson.Value<string>("managedAccountIds") ?? string.Empty
            };

            // Extract and deserialize the "contactAccount" object
            JToken contactAccountJson = root["contactAccount"];
            // Both checks are needed: an absent property gives a C# null, while an explicit JSON
            // null gives a token of type Null, which is skipped here.
            if (contactAccountJson != null && contactAccountJson.Type != JTokenType.Null)
            {
                contact.RepFirmRecord = contactAccountJson.ToObject<RepFirmRecord>();
            }

            // Extract and deserialize the "accounts" list
            JToken accountsJson = root["accounts"];
            if (accountsJson != null)
            {
                // If "accounts" is an explicit JSON null, ToObject returns null and the empty list
                // is used instead. If the property is absent, RepFirmRecords is left unset.
                contact.RepFirmRecords = accountsJson.ToObject<List<RepFirmRecord>>() ?? new List<RepFirmRecord>();
            }

            return contact;
        }


        /// <summary>
        /// Gets a list of all national accounts (master and child)
        /// </summary>
        /// <returns></returns>
        public async Task<List<NationalAccount>> GetAllNationalAccountsAsync()
        {
            // Same request, error and deserialization pattern as GetAllContactsAsync, against
            // "/nationalaccounts".
            string searchCriteria = _urlHelper.ApiPart + "/nationalaccounts";

            System.Net.Http.HttpResponseMessage response;
            try
            {
                // Send request to DataHub
                response = await _dataHubHttpService.Get(searchCriteria);
            }
            catch (Exception ex)
            {
                throw new Exception("Error in GetAllNationalAccountsAsync", ex.InnerException);
            }

            // The whole body is expected to be a JSON array of national accounts.
            if (response.IsSuccessStatusCode)
            {
                string values = await response.Content.ReadAsStringAsync();
                List<NationalAccount> results = JsonConvert.DeserializeObject<List<NationalAccount>>(
                    values);
                return results;
            }
            else
                throw new Exception("Error in GetAllNationalAccountsAsync");
        }



        /// <summary>
        /// Gets a list of all regional manager account ids
        /// </summary>
        /// <returns></returns>
        public async Task<List<RegionalManagerAccountIdV2>> GetAllRegionalManagerAccountIdsAsync()
        {
            // Same pattern against "/regional-manager-account-ids". The results are deserialized
            // into the V2 model type.
            string searchCriteria = _urlHelper.ApiPart + "/regional-manager-account-ids";

            System.Net.Http.HttpResponseMessage response;
            try
            {
                // Send request to DataHub
                response = await _dataHubHttpService.Get(searchCriteria);
            }
            catch (Exception ex)
            {
                throw new Exception("Error in GetAllRegionalManagerAccountIdsAsync", ex.InnerException);
            }

            // Non-success statuses throw without the status code; there is no special 404 case
            // here.
            if (response.IsSuccessStatusCode)
            {
                string values = await response.Content.ReadAsStringAsync();
                List<RegionalManagerAccountIdV2> results = JsonConvert.DeserializeObject<List<RegionalManagerAccountIdV2>>(
                    values);
                return results;
            }
            else
                throw new Exception("Error in GetAllRegionalManagerAccountIdsAsync");
        }



        /// <summary>
        /// Gets all LeadTimeDefinitions
        /// </summary>
        /// <returns>List<LeadTimeDefinition></returns>
        public async Task<List<LeadTimeDefinition>> GetAllLeadTimeDefinitionsAsync()
        {
            // Same pattern against "/leadtimedefinitions".
            string searchCriteria = _urlHelper.ApiPart + "/leadtimedefinitions";

            System.Net.Http.HttpResponseMessage response;
            try
            {
                // Send request to DataHub
                response = await _dataHubHttpService.Get(searchCriteria);
            }
            catch (Exception ex)
            {
                throw new Exception("Error in GetAllLeadTimeDefinitionsAsync", ex.InnerException);
            }

            // On success, the whole body is deserialized as a JSON array; a body of the JSON
            // literal null returns null rather than an empty list.
            if (response.IsSuccessStatusCode)
            {
                string values = await response.Content.ReadAsStringAsync();
                List<LeadTimeDefinition> results = JsonConvert.DeserializeObject<List<LeadTimeDefinition>>(
                    values);
                return results;
            }
            else
                throw new Exception("Error in GetAllLeadTimeDefinitionsAsync");
        }
    }
}
