/*
 * Loads authentication and environment settings from the cache repository into static fields and
 * exposes them through instance properties, along with fixed URL path segments and queue names.
 * Both constructors use a double-checked lock, so the load runs only when nothing is loaded yet or
 * a different environment is requested. The first constructor builds its own cache repository; the
 * second takes one from the caller. Because the fields are static, every instance reads whatever
 * environment was loaded last, which need not be the one passed to its own constructor. Loading
 * throws unless each auth service and the requested environment match exactly one row.
 */
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Factories;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.EcatCloud;

namespace QUANOTO.DataAccess.Repository.Helpers
{
    /// <summary>
    /// Use for getting access to URLs that are low security and don't need keys
    /// </summary>
    public class UrlHelper
    {
        /// <summary>
        /// Environment of the last completed load; it is null until one finishes, so the fast-path
        /// check fails on the first construction.
        /// </summary>
        private static ApiEnvironmentEnum? _loadedEnvironment;
        /// <summary>
        /// Volatile so that the lock-free check in the constructors sees the latest value without
        /// taking _loadLock.
        /// </summary>
        private static volatile bool _isLoaded;

        /// <summary>
        /// Only loads the cache once, when the object is initialized.
        /// </summary>
        /// <param name="environment"></param>
        public UrlHelper(ApiEnvironmentEnum environment)
        {
            //Check without locking
            if (_isLoaded && _loadedEnvironment == environment)
                return;

            // Threads arriving before the first load, or asking for a different environment, wait
            // here. The re-check below stops a second thread from reloading what the first thread
            // has just loaded.
            lock (_loadLock)
            {
                // Check again inside the lock
                if (_isLoaded && _loadedEnvironment == environment)
                    return;

                // Cleared, with a full barrier, before any field is rewritten, so threads checking
                // without the lock during the reload go on to wait for it. If a load throws, the
                // flag stays false and the next construction retries.
                _isLoaded = false;
                Thread.MemoryBarrier();

                // The cache database has to be initialized before its context and service provider
                // are used to build the repository.
                CacheDb.EnsureInitialized();
                var cacheRepository = DataRepositoryFactory.GetQUANOTOCacheRepository(CacheDb.DataContext, CacheDb.ServiceProvider, environment);

                // Auth is loaded before environment, so if the environment load throws, the new
                // auth values remain in the static fields while _isLoaded stays false.
                LoadAuthSettings(cacheRepository);
                LoadEnvironmentSettings(environment, cacheRepository);

                _loadedEnvironment = environment;
                // Set last, after the environment, so a fast-path reader that sees true also finds
                // the matching environment value.
                _isLoaded = true;
            }
        }

        /// <summary>
        /// Use this constructor to speed up performance and avoid loading the urlHelper multiple times.
        /// </summary>
        /// <param name="environment"></param>
        /// <param name="cacheRepository"></param>
        /// <exception cref="ArgumentNullException"></exception>
        public UrlHelper(ApiEnvironmentEnum environment, IAAONCacheRepository cacheRepository)
        {
            // The null check runs before the fast path, so a null repository throws even when
            // settings are already loaded.
            if (cacheRepository is null)
                throw new ArgumentNullException(nameof(cacheRepository));

            //Check without locking
            if (_isLoaded && _loadedEnvironment == environment)
                return;

            // Same double-checked load as the first constructor, using the caller's repository
            // instead of building one from CacheDb.
            lock (_loadLock)
            {
                // Check again inside the lock
                if (_isLoaded && _loadedEnvironment == environment)
                    return;

                _isLoaded = false;
                Thread.MemoryBarrier();

                LoadAuthSettings(cacheRepository);
                LoadEnvironmentSettings(environment, cacheRepository);

                _loadedEnvironment = environment;
                _isLoaded = true;
            }
        }

        /// <summary>
        /// This method helps ensure that we only ever load the environment and auth values once for multiple
        /// UrlHelper instances.
        /// </summary>
        private static void LoadAuthSettings(IAAONCacheRepository cacheRepository)
        {
            //Auth settings
            var rows = cacheRepository.GetAuthServiceModelSettings() ?? [];
            // A null result becomes an empty list, which makes each lookup throw with a count of
            // 0. All four lookups run before any field is written, so a missing or duplicated
            // service row leaves the previous auth values in place.
            var crmRow = RequireSingle(rows, "CRM");
            var ecatRow = RequireSingle(rows, "ECatCloud");
            var externalRow = RequireSingle(rows, "External");
            var dataHubRow = RequireSingle(rows, "DataHub");

            // Values are trimmed and null becomes empty, so these properties never return null.
            _crmClientId = TrimOrEmpty(crmRow.ClientId);
            _crmClientSecret = TrimOrEmpty(crmRow.ClientSecret);
            _crmTenantId = TrimOrEmpty(crmRow.TenantId);
            _crmRedirectUri = TrimOrEmpty(crmRow.RedirectUri);
            _crmAuthority = TrimOrEmpty(crmRow.Authority);
            _crmScopes = SplitScopes(crmRow.Scope);

            _ecatClientId = TrimOrEmpty(ecatRow.ClientId);
            _ecatClientSecret = TrimOrEmpty(ecatRow.ClientSecret);
            _ecatTenantId = TrimOrEmpty(ecatRow.TenantId);
            _ecatRedirectUri = TrimOrEmpty(ecatRow.RedirectUri);
            _ecatAuthority = TrimOrEmpty(ecatRow.Authority);
            _ecatScopes = SplitScopes(ecatRow.Scope);

            // The External row sets no authority value, unlike the other three services.
            _externalClientId = TrimOrEmpty(externalRow.ClientId);
            _externalClientSecret = TrimOrEmpty(externalRow.ClientSecret);
            _externalTenantId = TrimOrEmpty(externalRow.TenantId);
            _externalRedirectUri = TrimOrEmpty(externalRow.RedirectUri);
            _externalScopes = SplitScopes(externalRow.Scope);

            _dataHubClientId = TrimOrEmpty(dataHubRow.ClientId);
            _dataHubClientSecret = TrimOrEmpty(dataHubRow.ClientSecret);
            _dataHubTenantId = TrimOrEmpty(dataHubRow.TenantId);
            _dataHubRedirectUri = TrimOrEmpty(dataHubRow.RedirectUri);
            _dataHubAuthority = TrimOrEmpty(dataHubRow.Authority);
            _dataHubScopes = SplitScopes(dataHubRow.Scope);
        }

        /// <summary>
        /// Picks the single row whose EnvironmentName equals the enum's ToString text, ignoring
        /// case and skipping blank names. Zero or several matches throw before any URL field
        /// changes.
        /// </summary>
        private void LoadEnvironmentSettings(ApiEnvironmentEnum envEnum, IAAONCacheRepository cacheRepository)
        {
            //Environment settings
            var envRows = cacheRepository.GetEnvServiceModelSettings() ?? [];

            var envName = envEnum.ToString();
            var matches = envRows.Where(x => !string.IsNullOrWhiteSpace(x.EnvironmentName) && x.EnvironmentName.Equals(envName, StringComparison.OrdinalIgnoreCase)).ToList();

            if (matches.Count != 1)
                throw new InvalidOperationException($"Environment expected exactly 1 row with EnvironmentName='{envName}', found {matches.Count}.");

            var envRow = matches[0];

            _baseUrl = TrimOrEmpty(envRow.BaseUrl);
            _ecatCloudBase = TrimOrEmpty(envRow.EcatCloudUrl);
            _ecatServiceBusUrl = TrimOrEmpty(envRow.EcatServiceBusUrl);
            _dataHubApiUrl = TrimOrEmpty(envRow.DataHubUrl);
        }

        /// <summary>
        /// Turns null into an empty string before trimming.
        /// </summary>
        private static string TrimOrEmpty(string s) => (s ?? string.Empty).Trim();

        /// <summary>
        /// Splits on spaces and drops empty or blank pieces. For example, " openid  profile " gives
        /// [openid, profile], and null or blank input gives an empty array.
        /// </summary>
        private static string[] SplitScopes(string scope)
        {
            if (string.IsNullOrWhiteSpace(scope))
                return [];

            return scope
                .Split([' '], StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries)
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .ToArray();
        }

        #region Lock fields
        /// <summary>
        /// Shared by both constructors, so only one load runs at a time across all instances.
        /// </summary>
        private static readonly object _loadLock = new();
        #endregion

        #region Auth
        private static string _crmClientId = string.Empty;
        public string ApiClientID => _crmClientId;

        private static string _crmClientSecret = string.Empty;
        public string ApiSecret => _crmClientSecret;

        private static string _crmTenantId = string.Empty;
        public string TenantID => _crmTenantId;

        private static string _crmRedirectUri = string.Empty;
        public string RedirectUrl => _crmRedirectUri;

        private static string _crmAuthority = string.Empty;
        public string ApiAuthority => _crmAuthority;

        private static string[] _crmScopes = [];
        /// <summary>
        /// Returns the shared static array itself, not a copy, so every instance sees the same
        /// array.
        /// </summary>
        public string[] ApiScopes => _crmScopes;

        //Ecat cloud
        private static string _ecatClientId = string.Empty;
        public string EcatCloudApiClientID => _ecatClientId;

        private static string _ecatClientSecret = string.Empty;
        public string EcatCloudApiSecret => _ecatClientSecret;

        private static string _ecatTenantId = string.Empty;
        public string EcatCloudTenantID => _ecatTenantId;

        private static string _ecatRedirectUri = string.Empty;
        public string EcatCloudRedirectUrl => _ecatRedirectUri;

        private static string _ecatAuthority = string.Empty;
        public string EcatCloudAuthority => _ecatAuthority;

        private static string[] _ecatScopes = [];
        public string[] EcatCloudApiScopes => _ecatScopes;

        //External
        private static string _externalClientId = string.Empty;
        public string ExternalClientId => _externalClientId;

        private static string _externalClientSecret = string.Empty;
        public string ExternalClientSecret => _externalClientSecret;

        private static string _externalTenantId = string.Empty;
        public string ExternalTenantID => _externalTenantId;

        private static string _externalRedirectUri = string.Empty;
        public string ExternalRedirectUrl => _externalRedirectUri;

        private static string[] _externalScopes = [];
        public string[] ExternalScopes => _externalScopes;

        //DataHub
        private static string _dataHubClientId = string.Empty;
        public string DataHubClientId => _dataHubClientId;

        private static string _dataHubClientSecret = string.Empty;
        public string DataHubClientSecret => _dataHubClientSecret;

        private static string _dataHubTenantId = string.Empty;
        public string DataHubTenantID => _dataHubTenantId;

        private static string _dataHubRedirectUri = string.Empty;
        public string DataHubRedirectUrl => _dataHubRedirectUri;

        private static string _dataHubAuthority = string.Empty;
        public string DataHubAuthority => _dataHubAuthority;

        private static string[] _dataHubScopes = [];
        public string[] DataHubScopes => _dataHubScopes;
        #endregion Auth

        #region Environment
        private static string _baseUrl = string.Empty;
        public string BaseUrl => _baseUrl;

        private static string _ecatCloudBase = string.Empty;
        public string EcatCloudBase => _ecatCloudBase;

        private static string _ecatServiceBusUrl = string.Empty;
        public string EcatServiceBusUrl => _ecatServiceBusUrl;

        private static string _dataHubApiUrl = string.Empty;
        public string DataHubApiUrl => _dataHubApiUrl;
        #endregion Environment

        #region Urls
        private static readonly string _apiPart = "api/v1";
        public string ApiPart => _apiPart;

        private static readonly string _apiPartV2 = "api/v2";
        public string ApiPartV2 => _apiPartV2;

        private static readonly string _rolesPart = "/Roles/";
        public string RolesPart => _rolesPart;

        private static readonly string _locationsPart = "/Locations/";
        public string LocationsPart => _locationsPart;

        private static readonly string _postalCodeCountryPart = "/PostalCodeCountry/";
        public string PostalCodeCountryPart => _postalCodeCountryPart;

        private static readonly string _postalCodeRepNumberPart = "/PostalCodeRepNumber/";
        public string PostalCodeRepNumberPart => _postalCodeRepNumberPart;

        private static readonly string _repInfoPart = "/RepInfo/";
        public string RepInfoPart => _repInfoPart;

        private static readonly string _repNumberPart = "/RepNumber/";
        public string RepNumberPart => _repNumberPart;

        private static readonly string _telemetryPart = "/Telemetry/";
        public string TelemetryPart => _telemetryPart;

        private static readonly string _ecatUser = "/EcatUser/";
        public string EcatUser => _ecatUser;

        /// <summary>
        /// Segments differ in their slashes: this one has only a leading slash and the delete job
        /// names below have none, so "/Forecasting" + "DeleteForecastingWorkingJob" joins with no
        /// separator between them.
        /// </summary>
        private static readonly string _forcastingPart = "/Forecasting";
        public string ForcastingPart => _forcastingPart;

        private readonly string _forcastingDeleteWorkingPart = "DeleteForecastingWorkingJob";
        public string ForcastingDeleteWorkingPart => _forcastingDeleteWorkingPart;

        private readonly string _forcastingDeleteHistoricPart = "DeleteForecastingHistoricJob";
        public string ForcastingDeleteHistoricPart => _forcastingDeleteHistoricPart;

        private static readonly string _forcastingPartPost = "/ForecastingPost/";
        public string ForcastingPostPart => _forcastingPartPost;
        #endregion

        #region EcatService Queue names
        private readonly string _ecatPostName = "queue:ecatpost";
        public string EcatPostName => _ecatPostName;

        private readonly string _ecatUpdateName = "queue:ecatupdate";
        public string EcatUpdateName => _ecatUpdateName;

        private readonly string _ecatDeleteName = "queue:ecatdelete";
        public string EcatDeleteName => _ecatDeleteName;
        #endregion

        #region Private methods

        /// <summary>
        /// Matches ServiceName ignoring case and skipping blank names. Exactly one match is
        /// required, so a missing or duplicate service row throws with the count found.
        /// </summary>
        internal static AuthenticationService RequireSingle(List<AuthenticationService> rows, string serviceName)
        {
            var matches = rows
                .Where(x => !string.IsNullOrWhiteSpace(x.ServiceName) && x.ServiceName.Equals(serviceName, StringComparison.OrdinalIgnoreCase)).ToList();

            if (matches.Count != 1)
                throw new InvalidOperationException($"AuthenticationService expected exactly 1 row with ServiceName='{serviceName}', found {matches.Count}.");

            return matches[0];
        }
        #endregion
    }
}
