/*
 * Reads forecasting contact records from a web API: all contacts, contacts by email, the regional
 * manager or director of sales for an account, and the full lists of directors of sales and
 * regional managers. Setup matches ApiService: one HttpClient per instance carries a JSON Accept
 * header, a Prefer header and a bearer token obtained once through AuthService. Each method
 * appends an endpoint name, and for some a query string, to the base URL plus ForcastingPart. It
 * then fetches the URL synchronously through FetchDataAsync and deserializes the body. List
 * endpoints expect a JSON array, single-record endpoints expect a JSON object, and non-success
 * statuses are logged and thrown as exceptions.
 */
using QUANOTO.DataVerseApiShare.Enums;
using QUANOTO.DataVerseApiShare.Helpers;
using QUANOTO.DataVerseApiShare.Models;
using QUANOTO.DataAccess.Repository.Models.CRMModels.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace QUANOTO.DataVerseApiService.Services
{
    public class ForecastingApiService
    {
        private UrlHelper _urlHelper;
        private readonly HttpClient _httpClient;
        /// <summary>
        /// BaseUrl followed by ApiPart; every request URL continues with ForcastingPart and then an
        /// endpoint name.
        /// </summary>
        private readonly string _basePart;
        private Serilog.Core.Logger _qlog = null!;

        public ForecastingApiService(ApiEnviromentEnum apiEviroment)
        {
            _urlHelper = new UrlHelper(apiEviroment);
            _basePart = _urlHelper.BaseUrl + _urlHelper.ApiPart;

            // The token is acquired once and reused on every request made by this instance.
            var authenticationResult = AuthService.GetTokenForApi(apiEviroment);
            _httpClient = new();
            _httpClient.DefaultRequestHeaders.Accept.Clear();
            _httpClient.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue("application/json"));
            _httpClient.DefaultRequestHeaders.Add("Prefer", "return=representation"); //Indicates that we need all the data from the server
            _httpClient.DefaultRequestHeaders.Authorization =
                new AuthenticationHeaderValue("Bearer", authenticationResult.AccessToken);

            // This shares the QUANOTO folder with ApiService. Each service has its own file name,
            // so their rolling files stay separate.
            string commonAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\QUANOTO";
            // Only Error and higher levels are logged, with monthly rollover and at most three
            // files kept.
            _qlog = new LoggerConfiguration()
                .WriteTo.File(
                        commonAppDataPath + @"\ForecastingApiService.log",
                        outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}",
                        rollingInterval: RollingInterval.Month,
                        retainedFileCountLimit: 3)
                .MinimumLevel.Error()
                .CreateLogger();
        }

        /// <summary>
        /// The endpoint name is the final path segment, for example base plus ForcastingPart plus
        /// GetAllContactsAsync. Records are returned in the server's order without sorting.
        /// </summary>
        public async Task<List<ContactRecord>> GetAllContactsAsync()
        {
            string searchCriteria = _basePart + _urlHelper.ForcastingPart + "GetAllContactsAsync";
            HttpResponseMessage response = new();
            try
            {
                // FetchDataAsync never lets an exception escape; failures arrive as a 400 response
                // and are handled by the else branch.
                response = FetchDataAsync(searchCriteria);
            }
            catch (Exception ex)
            {
                _qlog.Error(ex, "[ForecastingApiService].[GetAllContactsAsync]");
            }

            if (response.IsSuccessStatusCode)
            {                
                //Read the JArray, and convert that into a list of ContactRecords
                var ContactRecords = JArray.Parse(await response.Content.ReadAsStringAsync()).ToObject<List<ContactRecord>>();
                return ContactRecords;
            }
            else
            {
                _qlog.Error("Failed to get ContactRecords");
                throw new Exception("Failed to get ContactRecords");
            }
        }

        /// <summary>
        /// Returns every record in the server's array for the address, in the server's order.
        /// </summary>
        public async Task<List<ContactRecord>> GetContactByEmailaddressAsync(string emailaddress)
        {
            // The email is URL-encoded in the query string, so a '+' in the address
            // reaches the server as a '+'.
            string searchCriteria = _basePart + _urlHelper.ForcastingPart + @"GetContactByEmailaddressAsync?emailAddress=" + WebUtility.UrlEncode(emailaddress);
            HttpResponseMessage response = new();
            try
            {
                response = FetchDataAsync(searchCriteria);
            }
            catch (Exception ex)
            {
                _qlog.Error(ex, "[ForecastingApiService].[GetAllContactsAsync]");
            }

            if (response.IsSuccessStatusCode) {
                
                //Read the JArray, and convert that into a list of ContactRecords
                var ContactRecords = JArray.Parse(await response.Content.ReadAsStringAsync()).ToObject<List<ContactRecord>>();
                return ContactRecords;
            }
            else {
                _qlog.Error("Failed to get ContactRecords");
                throw new Exception("Failed to get ContactRecords");
            }           
        }

        /// <summary>
        /// The account id goes into the query string as given, with no encoding, so 123 produces
        /// GetRegionalManagerAsync?accounId=123. The reply is read as a single JSON object rather
        /// than an array.
        /// </summary>
        public async Task<ContactRecord?> GetRegionalManagerAsync(string accounId)
        {
            string searchCriteria = _basePart + _urlHelper.ForcastingPart + @"GetRegionalManagerAsync?accounId=" + accounId;
            HttpResponseMessage response = new();
            try
            {
                response = FetchDataAsync(searchCriteria);
            }
            catch (Exception ex)
            {
                _qlog.Error(ex, "[ForecastingApiService].[GetRegionalManagerAsync]");
            }

            if (response.IsSuccessStatusCode)
            {
                // A body of JSON null deserializes to null instead of throwing, which the nullable
                // return type allows.
                return JsonConvert.DeserializeObject<ContactRecord>(await response.Content.ReadAsStringAsync());
            }
            else
            {
                _qlog.Error("Failed to get RegionalManager ContactRecords");
                throw new Exception("Failed to get RegionalManager ContactRecords");
            }
        }
        
        /// <summary>
        /// Same request shape as GetRegionalManagerAsync but for the account's director of sales; a
        /// successful null body yields null.
        /// </summary>
        public async Task<ContactRecord?> GetDirectorOfSalesPerAccountAsync(string accounId)
        {
            string searchCriteria = _basePart + _urlHelper.ForcastingPart + @"GetDirectorOfSalesPerAccountAsync?accounId=" + accounId;
            HttpResponseMessage response = new();
            try
            {
                response = FetchDataAsync(searchCriteria);
            }
            catch (Exception ex)
            {
                _qlog.Error(ex, "[ForecastingApiService].[GetDirectorOfSalesPerAccountAsync]");
            }

            if (response.IsSuccessStatusCode){
                return JsonConvert.DeserializeObject<ContactRecord>(await response.Content.ReadAsStringAsync());
            }
            else{
                _qlog.Error("Failed to get DirectorOfSales ContactRecords");
                throw new Exception("Failed to get DirectorOfSales ContactRecords");
            }            
        }

        /// <summary>
        /// Returns all directors of sales as a list in the server's order, without sorting.
        /// </summary>
        public async Task<List<ContactRecord>> GetDirectorOfSalesAsync()
        {
            string searchCriteria = _basePart + _urlHelper.ForcastingPart + @"GetDirectorOfSalesAsync";
            HttpResponseMessage response = new();
            try
            {
                response = FetchDataAsync(searchCriteria);
            }
            catch (Exception ex)
            {
                _qlog.Error(ex, "[ForecastingApiService].[GetDirectorOfSalesAsync]");
            }

            if (response.IsSuccessStatusCode) {
                //Read the JArray, and convert that into a list of ContactRecords
                var ContactRecords = JArray.Parse(await response.Content.ReadAsStringAsync()).ToObject<List<ContactRecord>>();
                return ContactRecords;
            }
            else {
                _qlog.Error("Failed to get DirectorOfSales ContactRecords");
                throw new Exception("Failed to get DirectorOfSales ContactRecords");
            }
        }

        /// <summary>
        /// Returns all regional managers as a list in the server's order, without sorting.
        /// </summary>
        public async Task<List<ContactRecord>> GetAllRegionalManagerAsync()
        {
            string searchCriteria = _basePart + _urlHelper.ForcastingPart + @"GetAllRegionalManagerAsync";
            HttpResponseMessage response = new();
            try
            {
                response = FetchDataAsync(searchCriteria);
            }
            catch (Exception ex)
            {
                _qlog.Error(ex, "[ForecastingApiService].[GetAllRegionalManagerAsync]");
            }

            if (response.IsSuccessStatusCode)
            {
                
                var ContactRecords = JArray.Parse(await response.Content.ReadAsStringAsync()).ToObject<List<ContactRecord>>();
                return ContactRecords;
            }
            else{
                _qlog.Error("Failed to get RegionalManager ContactRecords");
                throw new Exception("Failed to get RegionalManager ContactRecords");
            }
        }

        /// <summary>
        /// Blocks on Result for the GET. Any exception is logged and turned into a 400 response, so
        /// the calling methods report it as a failed status.
        /// </summary>
        private HttpResponseMessage FetchDataAsync(string searchCriteria)
        {
            try{
                return _httpClient.GetAsync(searchCriteria).Result;
            }
            catch (Exception ex){
                _qlog.Error(ex, "[ForecastingApiService].[FetchDataAsync]");
                return new HttpResponseMessage(HttpStatusCode.BadRequest);
            }            
        }
    }
}
