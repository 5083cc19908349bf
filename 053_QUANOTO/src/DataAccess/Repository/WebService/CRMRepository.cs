/*
 * Fetches contact, sales-hierarchy, role, location, postal-code and rep data from a remote service
 * through IEcatHttpService. Each method sends one GET with CancellationToken.None, so a caller
 * cannot cancel it. URLs are built from UrlHelper fragments whose environment is fixed when the
 * repository is constructed. On a success status the body is deserialized, either with
 * Newtonsoft.Json (JArray or JsonConvert) or with ReadAsAsync. Any other status ends in a plain
 * Exception whose message names the call but not the status code. Some methods wrap transport
 * failures in a new Exception, while others let them propagate as thrown.
 */
using QUANOTO.DataAccess.Repository.DataServices;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Helpers;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.CRMModels.Models;
using QUANOTO.DataAccess.Repository.Models.EcatCloud;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace QUANOTO.DataAccess.Repository.WebService
{
    public class CRMRepository : ICRMRepository
    {
        private readonly IEcatHttpService _crmHttpService;
        private readonly UrlHelper _urlHelper;

        /// <summary>
        /// The environment defaults to Prod and is read only here, so one instance keeps a single
        /// environment for its whole life.
        /// </summary>
        public CRMRepository(IEcatHttpService crmHttpService, ApiEnvironmentEnum apiEnviromentEnum = ApiEnvironmentEnum.Prod)
        {
            _crmHttpService = crmHttpService;
            _urlHelper = new UrlHelper(apiEnviromentEnum);
        }
        
        public async Task<List<ContactRecord>> GetAllContactsAsync()
        {
            // Uses the ApiPart prefix; the email lookup, the regional-manager list and the account
            // hierarchy use ApiPartV2 instead.
            var searchCriteria = $"{_urlHelper.ApiPart}{_urlHelper.ForcastingPart}/GetAllContactsAsync";

            HttpResponseMessage? response;

            try
            {
                response = await _crmHttpService.Get(searchCriteria, CancellationToken.None);
            }
            catch (Exception e)
            {
                // The new exception carries e.InnerException rather than e, so the caught
                // exception's own message and type are not kept; if it had no inner exception,
                // none is attached.
                throw new Exception("Error in GetAllContactsAsync", e.InnerException);
            }

            if (response.IsSuccessStatusCode)
            {
                var values = await response.Content.ReadAsStringAsync();
                // The body must be a top-level JSON array, because JArray.Parse throws on an
                // object; each element is then converted to a ContactRecord.
                JArray arr = JArray.Parse(values);
                var results = arr.ToObject<List<ContactRecord>>();
                return results;
            }

            throw new Exception("Error in GetAllContactsAsync");
        }

        /// <summary>
        /// Returns the successful response itself, leaving the caller to read and dispose its body;
        /// transport errors are not wrapped here.
        /// </summary>
        public async Task<HttpResponseMessage> GetContactByEmailaddressAsync(string emailaddress)
        {
            // The address is escaped before it goes into the query string, so a '+' or '&'
            // in it stays part of the value.
            var searchCriteria = $"{_urlHelper.ApiPartV2}{_urlHelper.ForcastingPart}?emailAddress={Uri.EscapeDataString(emailaddress ?? string.Empty)}";

            // A null address is sent as an empty emailAddress value instead of being rejected
            // before the call.
            var response = await _crmHttpService.Get(searchCriteria, CancellationToken.None);
            if (response.IsSuccessStatusCode)
            {
                return response;
            }

            throw new Exception($"Failed to get ContactRecords");
        }

        public async Task<List<RegionalManagerAccountIdV2>> GetAllRegionalManagerAsync() {
            var searchCriteria = $"{_urlHelper.ApiPartV2}{_urlHelper.ForcastingPart}/GetAllRegionalManagerAsync";

            HttpResponseMessage? response;

            try
            {
                response = await _crmHttpService.Get(searchCriteria, CancellationToken.None);
            }
            catch (Exception e)
            {
                throw new Exception("Error in GetAllRegionalManagerAsync", e.InnerException);
            }

            if (response.IsSuccessStatusCode)
            {
                var values = await response.Content.ReadAsStringAsync();
                JArray arr = JArray.Parse(values);
                // Elements map to RegionalManagerAccountIdV2 rather than ContactRecord, unlike
                // GetAllContactsAsync and GetDirectorOfSalesAsync.
                var results = arr.ToObject<List<RegionalManagerAccountIdV2>>();
                return results;
            }

            throw new Exception($"Failed to get RegionalManager ContactRecords");
        }

        public async Task<List<ContactRecord>> GetDirectorOfSalesAsync()
        {
            var searchCriteria = $"{_urlHelper.ApiPart}{_urlHelper.ForcastingPart}/GetDirectorOfSalesAsync";

            HttpResponseMessage? response;

            try
            {
                response = await _crmHttpService.Get(searchCriteria, CancellationToken.None);
            }
            catch (Exception e)
            {
                throw new Exception("Error in GetDirectorOfSalesAsync", e.InnerException);
            }

            if (response.IsSuccessStatusCode)
            {
                var values = await response.Content.ReadAsStringAsync();
                JArray arr = JArray.Parse(values);
                var results = arr.ToObject<List<ContactRecord>>();
                return results;
            }

            throw new Exception($"Failed to get DirectorOfSales ContactRecords");
        }
        
        public async Task<ContactRecord> GetDirectorOfSalesPerAccountAsync(string accounId)
        {
            // The query key is spelled accounId, as in the parameter, and the value goes into the
            // URL without escaping or trimming.
            var searchCriteria = $"{_urlHelper.ApiPart}{_urlHelper.ForcastingPart}/GetDirectorOfSalesPerAccountAsync?accounId={accounId}";

            HttpResponseMessage? response;

            try
            {
                response = await _crmHttpService.Get(searchCriteria, CancellationToken.None);
            }
            catch (Exception e)
            {
                throw new Exception("Error in GetDirectorOfSalesPerAccountAsync", e.InnerException);
            }

            if (response.IsSuccessStatusCode)
            {
                var values = await response.Content.ReadAsStringAsync();
                // Expects a single JSON object rather than an array, so exactly one ContactRecord
                // comes back.
                var results = JsonConvert.DeserializeObject<ContactRecord>(values);
                return results;
            }

            throw new Exception($"Failed to get DirectorOfSales ContactRecords");
        }
        public async Task<ContactRecord> GetRegionalManagerAsync(string accountId)
        {
            // Trim turns ' 42 ' into '42' before sending. A null accountId throws here before any
            // request is made, and that exception is not wrapped.
            var searchCriteria = $"{_urlHelper.ApiPart}{_urlHelper.ForcastingPart}/GetRegionalManagerAsync?accountId={accountId.Trim()}";

            HttpResponseMessage? response;

            try
            {
                response = await _crmHttpService.Get(searchCriteria, CancellationToken.None);
            }
            catch (Exception e)
            {
                throw new Exception("Error in GetRegionalManagerAsync", e.InnerException);
            }

            if (response.IsSuccessStatusCode)
            {
                var values = await response.Content.ReadAsStringAsync();
                var results = JsonConvert.DeserializeObject<ContactRecord>(values);
                return results;
            }

            throw new Exception($"Failed to get RegionalManager ContactRecords");
        }


        public async Task<RoleModel> GetRolesForEmailaddressPerAppAsync(string emailAddress, string appName)
        {
            // The path is RolesPart followed by the address, a slash and appName, joined without
            // escaping.
            var response = await _crmHttpService.Get($"{_urlHelper.ApiPart}{_urlHelper.RolesPart}{emailAddress}/{appName}", CancellationToken.None);

            if (response.IsSuccessStatusCode)
            {
                // ReadAsAsync chooses a formatter from the response's media type, unlike the
                // JArray and JsonConvert paths above.
                var values = await response.Content.ReadAsAsync<List<RoleModel>>();
                // Only the first role is returned; an empty list yields null.
                return values.FirstOrDefault();
            }

            throw new Exception($"Failed to get Roles");
        }

        public async Task<List<RoleModel>> GetAllRolesPerEmailaddressAsync(string emailAddress)
        {
            // Uses the same route as GetRolesForEmailaddressPerAppAsync without the app segment,
            // and returns every role instead of the first.
            var response = await _crmHttpService.Get($"{_urlHelper.ApiPart}{_urlHelper.RolesPart}{emailAddress}", CancellationToken.None);

            if (response.IsSuccessStatusCode)
            {
                var values = await response.Content.ReadAsAsync<List<RoleModel>>();
                return values;
            }

            throw new Exception($"Failed to get Roles");
        }

        public async Task<List<LocationsModel>> GetLocationsAsync()
        {
            // Takes no input; the whole list comes from the fixed LocationsPart route.
            var response = await _crmHttpService.Get($"{_urlHelper.ApiPart}{_urlHelper.LocationsPart}", CancellationToken.None);

            if (response.IsSuccessStatusCode)
            {
                var values = await response.Content.ReadAsAsync<List<LocationsModel>>();
                return values;
            }

            throw new Exception($"Failed to get Locations");
        }

        public async Task<List<PostalCodeModel>> GetPostalCodesForCountryAsync(string country)
        {
            // country is appended directly after PostalCodeCountryPart with no separator added
            // here, so any slash has to come from that fragment.
            var response = await _crmHttpService.Get($"{_urlHelper.ApiPart}{_urlHelper.PostalCodeCountryPart}{country}", CancellationToken.None);

            if (response.IsSuccessStatusCode)
            {
                var values = await response.Content.ReadAsAsync<List<PostalCodeModel>>();
                return values;
            }

            throw new Exception($"Failed to get PostalCodes");
        }

        public async Task<List<PostalCodeModel>> GetPostalCodesForRepNumber(string repNumber)
        {
            var response = await _crmHttpService.Get($"{_urlHelper.ApiPart}{_urlHelper.PostalCodeRepNumberPart}{repNumber}", CancellationToken.None);

            if (response.IsSuccessStatusCode)
            {
                var values = await response.Content.ReadAsAsync<List<PostalCodeModel>>();
                return values;
            }

            throw new Exception($"Failed to get PostalCodes");
        }

        public async Task<List<RepInfoModel>> GetRepInfoFromPostalCodeAsync(string postalCode)
        {
            var response = await _crmHttpService.Get($"{_urlHelper.ApiPart}{_urlHelper.RepInfoPart}{postalCode}", CancellationToken.None);

            if (response.IsSuccessStatusCode)
            {
                var values = await response.Content.ReadAsAsync<List<RepInfoModel>>();
                return values;
            }

            throw new Exception($"Failed to get RepInfo");
        }

        public async Task<List<RepInfoModel>> GetRepInfoFromCountyAsync(string country, string state, string county)
        {
            // Unlike the postal-code lookup, a slash goes before each segment, so country A, state
            // B and county C give RepInfoPart followed by /A/B/C.
            var response = await _crmHttpService.Get($"{_urlHelper.ApiPart}{_urlHelper.RepInfoPart}/{country}/{state}/{county}", CancellationToken.None);

            if (response.IsSuccessStatusCode)
            {
                var values = await response.Content.ReadAsAsync<List<RepInfoModel>>();
                return values;
            }

            throw new Exception($"Failed to get RepInfo");
        }

        public async Task<List<RepNumberModel>> GetRepNumberPerUserAsync(string emailAddress)
        {
            var response = await _crmHttpService.Get($"{_urlHelper.ApiPart}{_urlHelper.RepNumberPart}{emailAddress}", CancellationToken.None);

            if (response.IsSuccessStatusCode)
            {
                var values = await response.Content.ReadAsAsync<List<RepNumberModel>>();
                return values;
            }

            throw new Exception($"Failed to get RepNumber");
        }

        /// <summary>
        /// Not async: reading response.Result blocks the calling thread until the GET completes. A
        /// failed GET surfaces as an AggregateException from .Result rather than as the original
        /// exception.
        /// </summary>
        public Task<Dictionary<string, List<int>>> GetAllAccountHierarchy() {
            var response = _crmHttpService.Get($"{_urlHelper.ApiPartV2}{_urlHelper.ForcastingPart}/GetAllAccountHierarchy", CancellationToken.None);
            if (response.Result.IsSuccessStatusCode) {
                // The task returned is the ReadAsAsync call, not awaited here, so the body is
                // deserialized only when the caller awaits it; each string key maps to a list of
                // ints.
                var values = response.Result.Content.ReadAsAsync<Dictionary<string, List<int>>>();
                return values;
            }

            else {
                // A non-success status throws synchronously from this method instead of producing
                // a faulted task.
                throw new Exception($"Failed to get AccountHierarchy");
            }

        }
    }
}
