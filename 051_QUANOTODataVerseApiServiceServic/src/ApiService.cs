/*
 * Wraps a set of read-only GET endpoints for roles, locations, postal codes, sales-rep info and
 * rep numbers, turning each JSON array reply into typed model lists. The constructor resolves the
 * URL pieces for the chosen environment, gets a bearer token once through AuthService, and
 * installs it on a single HttpClient together with a JSON Accept header. Every method reuses that
 * client. Each public method builds a URL from the shared base plus a route part and its
 * arguments, then calls FetchDataAsync. It then either deserializes the body or logs and throws on
 * a non-success status. Errors go to a monthly rolling log file.
 */
using QUANOTO.DataVerseApiShare.Enums;
using QUANOTO.DataVerseApiShare.Helpers;
using QUANOTO.DataVerseApiShare.Models;
using QUANOTO.DataAccess.Repository.Models.CRMModels.Models;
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
    public class ApiService
    {
        /// <summary>
        /// Supplies the environment-specific base URL and the route parts that every method appends
        /// to build its request URL.
        /// </summary>
        private UrlHelper _urlHelper;
        private readonly HttpClient _httpClient;
        /// <summary>
        /// BaseUrl followed by ApiPart, computed once in the constructor; every request URL in this
        /// class starts with it.
        /// </summary>
        private readonly string _basePart;
        private Serilog.Core.Logger _qlog = null!;

        public ApiService(ApiEnviromentEnum apiEviroment)
        {
            _urlHelper = new UrlHelper(apiEviroment);
            _basePart = _urlHelper.BaseUrl + _urlHelper.ApiPart;

            // The token is fetched only here and stays in the client's default headers, so every
            // request from this instance sends the same token for the instance's whole lifetime.
            var authenticationResult = AuthService.GetTokenForApi(apiEviroment);
            _httpClient = new();
            _httpClient.DefaultRequestHeaders.Accept.Clear();
            _httpClient.DefaultRequestHeaders.Accept.Add(
                new MediaTypeWithQualityHeaderValue("application/json"));
            _httpClient.DefaultRequestHeaders.Authorization =
                new AuthenticationHeaderValue("Bearer", authenticationResult.AccessToken);

            // Log files go into a QUANOTO subfolder of the current user's local application data
            // folder.
            string commonAppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\QUANOTO";
            // Only Error and higher levels are written. The file rolls over monthly and at most
            // three files are kept, so older months are deleted.
            _qlog = new LoggerConfiguration()
                .WriteTo.File(
                        commonAppDataPath + @"\ApiService.log",
                        outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}",
                        rollingInterval: RollingInterval.Month,
                        retainedFileCountLimit: 3)
                .MinimumLevel.Error()
                .CreateLogger();
        }

        #region EcatRepresentativeRoleAssignment
        public async Task<string> GetRolesForEmailaddressPerAppAsync(string emailAddress, string appName)
        {
            string searchCriteria = _basePart + _urlHelper.RolesPart + emailAddress + "/" + appName;
            HttpResponseMessage response = new();
            try
            {
                // FetchDataAsync catches its own exceptions and returns a 400 response, so a
                // network failure normally reaches the else branch below and becomes the "Failed
                // to get role" exception.
                response = FetchDataAsync(searchCriteria);
            }
            catch (Exception ex)
            {
                _qlog.Error(ex, "[ApiService].[GetRolesForEmailaddressPerAppAsync]");
            }

            if (response.IsSuccessStatusCode ){
                // The body must be a JSON array; any other shape makes JArray.Parse throw, and
                // that exception is not caught in this method.
                var rolesTokenObjects = JArray.Parse(await response.Content.ReadAsStringAsync()).ToObject<List<RoleModel>>();
                return rolesTokenObjects?.FirstOrDefault()?.RoleName;
            }
            else{
                _qlog.Error("[ApiService].[GetRolesForEmailaddressPerAppAsync] Failed to get role");
                throw new Exception("Failed to get role");
            }
        }

        /// <summary>
        /// Lists every role for one email address, ordered by AppName. OrderBy is stable, so roles
        /// with the same AppName keep the server's order.
        /// </summary>
        public async Task<List<RoleModel>> GetAllRolesPerEmailaddressAsync(string emailAddress)
        {
            string searchCriteria = _basePart + _urlHelper.RolesPart + emailAddress;
            HttpResponseMessage response = new();
            try
            {
                response = FetchDataAsync(searchCriteria);
            }
            catch (Exception ex)
            { 
                _qlog.Error(ex, "[ApiService].[GetAllRolesPerEmailaddressAsync]");
            }

            if (response.IsSuccessStatusCode) {                
                var rolesTokenObjects = JArray.Parse(await response.Content.ReadAsStringAsync()).ToObject<List<RoleModel>>();
                return rolesTokenObjects
                    .OrderBy(o => o.AppName)
                    .ToList();
            }
            else{
                _qlog.Error("[ApiService].[GetAllRolesPerEmailaddressAsync] Failed to get role");
                throw new Exception("Failed to get role");
            }           
        }

        /// <summary>
        /// Calls the roles route with nothing appended and deserializes the reply into EcatUser
        /// items instead of RoleModel, then sorts them by UserName.
        /// </summary>
        public async Task<List<EcatUser>> GetAllEcatAssignmentUsersAsync()
        {
            string searchCriteria = _basePart + _urlHelper.RolesPart;
            HttpResponseMessage response = new();
            try { 
                response = FetchDataAsync(searchCriteria);
            }
            catch (Exception ex)
            { 
                _qlog.Error(ex, "[ApiService].[GetAllEcatAssignmentUsersAsync]");
            }
                

            if (response.IsSuccessStatusCode){ 
                //Read the JArray, and convert that into a list of EcatUser's
                var rolesTokenObjects = JArray.Parse(await response.Content.ReadAsStringAsync()).ToObject<List<EcatUser>>();
                return rolesTokenObjects.OrderBy(o => o.UserName).ToList();
            }
            else{
                _qlog.Error("[ApiService].[GetAllEcatAssignmentUsersAsync] Failed to get role");
                throw new Exception("Failed to get role");
            }
                
        }
        #endregion

        #region SalesReplocations
        /// <summary>
        /// Returns locations in the server's order; ToList only copies the deserialized list and
        /// does no sorting.
        /// </summary>
        public async Task<List<LocationsModel>> GetLocationsAsync()
        {
            string searchCriteria = _basePart + _urlHelper.LocationsPart;
            HttpResponseMessage response = new();
            try
            {
                response = FetchDataAsync(searchCriteria);
            }
            catch (Exception ex)
            {
                _qlog.Error(ex, "[ApiService].[GetLocationsAsync]");
            }

            if (response.IsSuccessStatusCode)
            {
                //Read the JArray, and convert that into a list of LocationsModel
                var locationsModel = JArray.Parse(await response.Content.ReadAsStringAsync()).ToObject<List<LocationsModel>>();
                
                return locationsModel.ToList();
            }
            else
            {
                _qlog.Error("[ApiService].[GetLocationsAsync] Failed to get locations");
                throw new Exception("Failed to get locations");
            }

        }
        #endregion

        #region SalesRepPostCodes
        /// <summary>
        /// Appends the country as the last path segment and returns that country's postal codes
        /// sorted ascending by PostalCodevalue.
        /// </summary>
        public async Task<List<PostalCodeModel>> GetPostalCodesForCountryAsync(string country)
        {
            string searchCriteria = _basePart + _urlHelper.PostalCodeCountryPart + country;
            HttpResponseMessage response = new();
            try
            {
                response = FetchDataAsync(searchCriteria);
            }
            catch (Exception ex)
            {
                _qlog.Error(ex, "[ApiService].[GetPostalCodesForCountryAsync]");
            }

            if (response.IsSuccessStatusCode){
                var postalCodeModels = JArray.Parse(await response.Content.ReadAsStringAsync()).ToObject<List<PostalCodeModel>>();
                //Return ordered list By PostalCodevalue
                return postalCodeModels.OrderBy(p => p.PostalCodevalue).ToList();
            }
            else {
                _qlog.Error("[ApiService].[GetPostalCodesForCountryAsync] Failed to get PostalCodes");
                throw new Exception("Failed to get PostalCodes");
            }
        }

        /// <summary>
        /// Same request and parsing as GetPostalCodesForCountryAsync, but keyed by rep number
        /// through PostalCodeRepNumberPart; the result is likewise sorted by PostalCodevalue.
        /// </summary>
        public async Task<List<PostalCodeModel>> GetPostalCodesForRepNumber(string repNumber)
        {
            string searchCriteria = _basePart + _urlHelper.PostalCodeRepNumberPart + repNumber;
            HttpResponseMessage response = new();
            try
            {
                response = FetchDataAsync(searchCriteria);
            }
            catch (Exception ex)
            {
                _qlog.Error(ex, "[ApiService].[GetPostalCodesForRepNumber]");
            }

            if (response.IsSuccessStatusCode)
            {
                var repPostalCodeModels = JArray.Parse(await response.Content.ReadAsStringAsync()).ToObject<List<PostalCodeModel>>();
                return repPostalCodeModels.OrderBy(p => p.PostalCodevalue).ToList();
            }
            else{
                _qlog.Error("[ApiService].[GetPostalCodesForRepNumber] Failed to get PostalCodes");
                throw new Exception("Failed to get PostalCodes");
            }
        }
        #endregion

        #region SalesRepInfoFromPostalCode
        /// <summary>
        /// Looks up rep info for one postal code appended after RepInfoPart and returns it sorted
        /// by Name.
        /// </summary>
        public async Task<List<RepInfoModel>> GetRepInfoFromPostalCodeAsync(string postalCode)
        {
            string searchCriteria = _basePart + _urlHelper.RepInfoPart + postalCode;

            HttpResponseMessage response = new();
            try
            {
                response = FetchDataAsync(searchCriteria);
            }
            catch (Exception ex)
            {
                _qlog.Error(ex, "[ApiService].[GetRepInfoFromPostalCodeAsync]");
            }

            if (response.IsSuccessStatusCode){
                var repInfoModel = JArray.Parse(await response.Content.ReadAsStringAsync()).ToObject<List<RepInfoModel>>();
                return repInfoModel.OrderBy(i => i.Name).ToList();
            }
            else{
                _qlog.Error("[ApiService].[GetRepInfoFromPostalCodeAsync] Failed to get RepInfo");
                throw new Exception("Failed to get RepInfo");
            }
        }

        /// <summary>
        /// The three arguments become consecutive path segments under RepInfoPart, so US, TX and
        /// Travis give RepInfoPart followed by US/TX/Travis; results are sorted by Name.
        /// </summary>
        public async Task<List<RepInfoModel>> GetRepInfoFromCountyAsync(string country, string state, string county)
        {
            string searchCriteria = _basePart + _urlHelper.RepInfoPart + country + @"/" + state + @"/" + county;

            HttpResponseMessage response = new();
            try
            {
                response = FetchDataAsync(searchCriteria);
            }
            catch (Exception ex)
            {
                _qlog.Error(ex, "[ApiService].[GetRepInfoFromCountyAsync]");
            }

            if (response.IsSuccessStatusCode){
                var repInfoModel = JArray.Parse(await response.Content.ReadAsStringAsync()).ToObject<List<RepInfoModel>>();
                return repInfoModel.OrderBy(i => i.Name).ToList();
            }
            else{
                _qlog.Error("[ApiService].[GetRepInfoFromCountyAsync] Failed to get RepInfo");
                throw new Exception("Failed to get RepInfo");
            }
        }
        #endregion

        #region SalesRepNumber
        /// <summary>
        /// Rep numbers for the email are returned exactly as the server's array orders them, with
        /// no sorting.
        /// </summary>
        public async Task<List<RepNumberModel>> GetRepNumberPerUserAsync(string emailAddress)
        {
            string searchCriteria = _basePart + _urlHelper.RepNumberPart + emailAddress;

            HttpResponseMessage response = new();
            try
            {
                response = FetchDataAsync(searchCriteria);
            }
            catch (Exception ex)
            {
                _qlog.Error(ex, "[ApiService].[GetRepNumberPerUserAsync]");
            }

            if (response.IsSuccessStatusCode){                
                return JArray.Parse(await response.Content.ReadAsStringAsync()).ToObject<List<RepNumberModel>>();
            }
            else{
                _qlog.Error("[ApiService].[GetRepNumberPerUserAsync] Failed to get RepNumber");
                throw new Exception("Failed to get RepNumber");
            }            
        }

        #endregion

        /// <summary>
        /// Blocks the calling thread on Result until the GET completes. Any exception, such as a
        /// timeout or an AggregateException from the blocked task, is logged and replaced by a 400
        /// Bad Request response. Callers therefore see failures only through IsSuccessStatusCode.
        /// </summary>
        public HttpResponseMessage FetchDataAsync(string searchCriteria)
        {
            try
            {
                return _httpClient.GetAsync(searchCriteria).Result;
            }
            catch (Exception ex)
            {
                _qlog.Error( ex, "[ApiService].[FetchDataAsync]");
                return new HttpResponseMessage(HttpStatusCode.BadRequest);
            }
        }
    }
}
