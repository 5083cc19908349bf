/*
 * Keeps a local SQL database file as a cache of remote reference data, and reads it back as model
 * lists. CreateDatabaseIfNotExists creates the file and schema and seeds a version row. The
 * Update*Async methods fetch data from the DataHub or Ecat cloud repositories. Each one replaces a
 * table's rows inside one transaction, stamps them with a ModifiedDate and, for most tables, sends
 * a telemetry record. The Get* methods read those tables back, with GetContactRecords also joining
 * RepFirms. Every public method opens the inherited connection and closes it in its own finally
 * block. Private helpers such as IsRefreshNeeded, LoadRepFirmsByAccountNumbers and InsertObject
 * need the caller to have opened it already.
 */
using QUANOTO.DataAccess.Repository.Helpers;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models;
using QUANOTO.DataAccess.Repository.Models.CRMModels.Models;
using QUANOTO.DataAccess.Repository.Models.EcatCloud;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.EcatCloud.Application.Models;
using QUANOTO.EcatCloud.Sdk;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;

namespace QUANOTO.DataAccess.Repository.Sql
{
    /// <summary>
    /// Connection, transaction, logger and service-provider members used unqualified here (_dbConn,
    /// _logger, OpenDbConnection, BeginTransaction, SaveChanges, RollbackChanges,
    /// DeleteTableContents, IsSimpleType) come from SqlRepository, so their behaviour is defined
    /// there.
    /// </summary>
    public class SqlQUANOTOCacheRepository : SqlRepository, IAAONCacheRepository
    {
        /// <summary>
        /// Passed on to every UrlHelper, EcatHttpService and DataHubRepository this class builds,
        /// so one instance always talks to one environment.
        /// </summary>
        private readonly Enums.ApiEnvironmentEnum _apiEnvironmentEnum;
        /// <summary>
        /// Stays null until GetEcatCloudRepository first runs; after that the same instance is
        /// returned for this repository's lifetime.
        /// </summary>
        private IEcatCloudApi? _ecatCloudRepository = null;
        /// <summary>
        /// Stays null until GetDataHubRepository first runs, then reused the same way as the Ecat
        /// cloud repository.
        /// </summary>
        private IDataHubRepository? _dataHubRepository = null;
        /// <summary>
        /// The service provider is only needed later, by the lazy repository getters, so a null
        /// provider fails only when one of those getters runs, not here.
        /// </summary>
        public SqlQUANOTOCacheRepository(DbConnection db, string dataBaseName, IServiceProvider serviceProvider, Enums.ApiEnvironmentEnum apiEnvironmentEnum) : base(db, dataBaseName, serviceProvider)
        {
            _apiEnvironmentEnum = apiEnvironmentEnum;
            _serviceProvider = serviceProvider;
        }
        public void CreateDatabaseIfNotExists()
        {
            // A missing file is created empty first, so OpenDbConnection below has a file to open.
            if (File.Exists(_dataBaseName) == false)
            {
                File.Create(_dataBaseName);
            }
            try
            {
                OpenDbConnection();

                // One command object runs every CREATE statement in turn by swapping CommandText;
                // IF NOT EXISTS makes each statement a no-op on an existing database, so this
                // method can run on every start.
                using (var c = _dbConn.CreateCommand())
                {
                    // Version table
                    c.CommandText = @"
                CREATE TABLE IF NOT EXISTS Version (
	                Id INTEGER PRIMARY KEY,
	                MajorVersion INT NOT NULL,
	                MinorVersion INT NOT NULL DEFAULT 0
                );";
                    c.ExecuteNonQuery();

                    // AuthenticationService
                    c.CommandText = @"
                CREATE TABLE IF NOT EXISTS AuthenticationService (	
                    ServiceName TEXT,
	                ClientId TEXT,
                    ClientSecret TEXT, 
                    TenantId TEXT,
                    Authority TEXT,
                    RedirectUri TEXT,
                    Scope TEXT,
                    ModifiedDate TEXT
                );";
                    c.ExecuteNonQuery();

                    // Environment
                    c.CommandText = @"
                CREATE TABLE IF NOT EXISTS Environment (	
                    EnvironmentName TEXT,
	                BaseUrl TEXT,
                    EcatCloudUrl TEXT, 
                    EcatServiceBusUrl TEXT,
                    DataHubUrl TEXT,
                    ModifiedDate TEXT
                );";
                    c.ExecuteNonQuery();

                    // RepFirms
                    c.CommandText = @"
                CREATE TABLE IF NOT EXISTS RepFirms (
                    Id             INTEGER PRIMARY KEY,
                    Name           TEXT,
                    RepNumber      TEXT,                    
                    AccountNumber  TEXT,
                    AccountId      TEXT UNIQUE NOT NULL,
                    Zipcode        TEXT,
                    ModifiedDate   TEXT
                );";
                    // AccountId is declared UNIQUE NOT NULL because Contacts declares a foreign
                    // key to it, and a referenced parent column must be unique.
                    c.ExecuteNonQuery();

                    // Contacts
                    c.CommandText = @"
                CREATE TABLE IF NOT EXISTS Contacts (
                    Id                 INTEGER PRIMARY KEY AUTOINCREMENT,                   
                    Name               TEXT,
                    EmailAddress       TEXT,
                    AccessLevel        TEXT,
                    Systemtype         TEXT,
                    ContactId          TEXT,
                    AccountId          TEXT, -- FK to RepFirms.AccountId
                    AccountNumber      TEXT,
                    Product            TEXT,
                    ManagedAccountIds  TEXT,
                    SystemOptionNames  TEXT, 
                    ModifiedDate       TEXT,
                    FOREIGN KEY (AccountId) REFERENCES RepFirms(AccountId) ON DELETE CASCADE
                );";
                    // With the foreign key enforced, deleting a RepFirms row also removes the
                    // contacts that carry its AccountId.
                    c.ExecuteNonQuery();

                    // NationalAccounts
                    c.CommandText = @"
                CREATE TABLE IF NOT EXISTS NationalAccounts (
                    Id INTEGER,
                    AccountName TEXT,
                    NationalAccountId INTEGER,
                    IsActive INTEGER,                   
                    RepName TEXT,
                    RepEmail TEXT,
                    ModifiedDate TEXT
                );";
                    // No key or uniqueness constraint, so every row the source returns is stored
                    // as-is, duplicates included.
                    c.ExecuteNonQuery();

                    // RegionalManagerAccountIds (AccountIds as CSV)
                    c.CommandText = @"
                CREATE TABLE IF NOT EXISTS RegionalManagerAccountIds (
                    Id INTEGER,
                    AccountIdsCSV TEXT,
                    RegionalManagerEmail TEXT,
                    RegionalManagerName TEXT,
                    RegionName TEXT,
                    ModifiedDate TEXT
                );";
                    // Each manager's account ids are kept as one comma-separated text value;
                    // GetRegionalManagerAccountIds splits them back into a list.
                    c.ExecuteNonQuery();

                    // LeadTimeDefinition
                    c.CommandText = @"
                CREATE TABLE IF NOT EXISTS LeadTimeDefinition (
                Id INTEGER NOT NULL PRIMARY KEY,
                Description TEXT NOT NULL,
                FsType TEXT,
                Gen TEXT,
                Condition TEXT,
                BaseLeadTime INTEGER,
                AdditionalLeadTime INTEGER,
                ModifiedDate TEXT
            );";
                    // UpdateLeadTimeDefinitionsAsync leaves Id out of its inserts, so this INTEGER
                    // PRIMARY KEY column gets its value from the database.
                    c.ExecuteNonQuery();



                    // Version record
                    InitializeVersionTable();
                }
            }
            finally
            {
                // Runs whether a CREATE statement succeeded or threw; exceptions still propagate
                // to the caller.
                CloseDbConnection();
            }
        }


        /// <summary>
        /// Seeds version 1.0 only when Version is empty, so repeated calls never add a second row.
        /// On the first run COUNT is 0 and the row (1, 0) is inserted; on later runs COUNT is 1 and
        /// nothing is written.
        /// </summary>
        private void InitializeVersionTable()
        {
            try
            {
                OpenDbConnection();
                using (var c = _dbConn.CreateCommand())
                {
                    // Check if a row already exists in Version
                    c.CommandText = "SELECT COUNT(*) FROM Version;";
                    // COUNT(*) comes back from ExecuteScalar as an object of the provider's
                    // integer type; Convert.ToInt32 turns it into an int for the comparison.
                    var count = Convert.ToInt32(c.ExecuteScalar());

                    if (count == 0)
                    {
                        // Insert version 1.0
                        using (var insertCmd = _dbConn.CreateCommand())
                        {
                            insertCmd.CommandText = @"
                    INSERT INTO Version (MajorVersion, MinorVersion)
                    VALUES (@MajorVersion, @MinorVersion);";

                            // The values go in as parameters rather than SQL text; the names must
                            // match the @MajorVersion and @MinorVersion placeholders exactly.
                            var majorParam = insertCmd.CreateParameter();
                            majorParam.ParameterName = "@MajorVersion";
                            majorParam.Value = 1;
                            insertCmd.Parameters.Add(majorParam);

                            var minorParam = insertCmd.CreateParameter();
                            minorParam.ParameterName = "@MinorVersion";
                            minorParam.Value = 0;
                            insertCmd.Parameters.Add(minorParam);

                            insertCmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            finally
            {
                CloseDbConnection();
            }
        }

        /// <summary>
        /// Decides whether a table must be refetched by comparing the newest stored ModifiedDate
        /// with the server's, both cut to whole seconds. It returns true when the table is empty,
        /// every ModifiedDate is NULL or the stored text doesn't parse. Otherwise it returns true
        /// only when the server time is strictly later. For example, stored 12:00:05 against server
        /// 12:00:05.700 truncates to equal values and gives false. The connection must already be
        /// open, since this method never opens it.
        /// </summary>
        private bool IsRefreshNeeded(string tableName, DateTime serverModifiedDate)
        {
            bool refreshData = true;

            using (var c = _dbConn.CreateCommand())
            {
                // The table name is put into the SQL text because identifiers can't be parameters;
                // callers in this class pass fixed table names.
                c.CommandText = $"SELECT MAX(ModifiedDate) FROM {tableName};";
                var result = c.ExecuteScalar();

                if (result != null && result != DBNull.Value)
                {
                    // InsertObject writes ModifiedDate with a trailing Z, so the parsed value
                    // carries a UTC offset and UtcDateTime returns the same clock time for the
                    // comparison.
                    if (DateTimeOffset.TryParse(result.ToString(), out var dto))
                    {
                        var localModifiedDate = TruncateToSeconds(dto.UtcDateTime);
                        // Only the server value is truncated here, not converted; its DateTimeKind
                        // is used as the caller passed it.
                        serverModifiedDate = TruncateToSeconds(serverModifiedDate);
                        if (serverModifiedDate > localModifiedDate)
                            refreshData = true;
                        else
                            refreshData = false;
                    }
                }
                // Stays true on any path that didn't reach a successful parse, so an empty or
                // unreadable table always triggers a refresh.
                return refreshData;
            }
        }

        // Helper to truncate seconds from a local date time to match what we get from the server (not to milliseconds or lower, so local dates are not off by a few ms)
        private static DateTime TruncateToSeconds(DateTime dt)
            => dt.AddTicks(-(dt.Ticks % TimeSpan.TicksPerSecond));

        // Helpers for computing max ModifiedDate from in-memory objects
        private static DateTime GetMaxModified<T>(IEnumerable<T> items, Func<T, DateTime?> selector)
            => items.Select(selector)
                    .Where(d => d.HasValue)
                    .Select(d => d!.Value)
                    .DefaultIfEmpty(DateTime.MinValue)
                    .Max();

        /// <summary>
        /// Lazily yields the trimmed, non-empty pieces of a comma-separated string. Null, empty or
        /// whitespace input yields nothing. For example, " A1, ,B2 ," yields "A1" and "B2". Because
        /// it is an iterator, the split only runs when the caller enumerates the result.
        /// </summary>
        private static IEnumerable<string> SplitAccountNumbers(string? csv)
        {
            if (string.IsNullOrWhiteSpace(csv))
                yield break;

            foreach (var part in csv.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                var val = part.Trim();
                if (val.Length > 0)
                    yield return val;
            }
        }

        public static string BuildCacheTelemetryDetail(string message)
        {
            string user = $"{System.Environment.UserDomainName}\\{System.Environment.UserName}";
            string machine = System.Environment.MachineName;
            string cachePath = Helpers.CacheDb.DataContext?.URI ?? "UnknownCachePath";

            return $"{message} | User={user} | Machine={machine} | CacheDbPath={cachePath}";
        }

        /// <summary>
        /// Builds the Ecat cloud repository on first use and caches it in _ecatCloudRepository. The
        /// HTTP client comes from IHttpClientFactory under the name "EcatHttpService", so that name
        /// must be registered. GetRequiredService throws when no factory is registered at all.
        /// UrlHelper receives this cache repository along with the environment.
        /// </summary>
        private IEcatCloudApi GetEcatCloudRepository()
        {
            if (_ecatCloudRepository != null)
            {
                return _ecatCloudRepository;
            }
            else
            {
                if (_serviceProvider == null)
                    throw new InvalidOperationException("IServiceProvider is required to create the EcatCloud repository.");

                // Prefer DI-provided HttpClient (best practice, proper lifetime, no manual pool)
                var httpClientFactory = _serviceProvider.GetRequiredService<IHttpClientFactory>();
                // The named client's configuration, such as its handlers and base settings, is
                // whatever the application registered under "EcatHttpService".
                var httpClient = httpClientFactory.CreateClient("EcatHttpService");

                var urlHelper = new UrlHelper(_apiEnvironmentEnum, this);
                var ecatHttpService = new QUANOTO.DataAccess.Repository.DataServices.EcatHttpService(httpClient, urlHelper);
                _ecatCloudRepository = new QUANOTO.DataAccess.Repository.WebService.EcatCloudRepository(ecatHttpService);
                return _ecatCloudRepository;
            }
        }

        /// <summary>
        /// Same lazy pattern as GetEcatCloudRepository, using the "DataHubHttpService" named client
        /// and caching the result in _dataHubRepository. Every Update*Async method except the
        /// authentication and environment updates calls this getter.
        /// </summary>
        private IDataHubRepository GetDataHubRepository()
        {
            if (_dataHubRepository != null)
            {
                return _dataHubRepository;
            }
            else
            {
                if (_serviceProvider == null)
                    throw new InvalidOperationException("IServiceProvider is required to create the DataHub repository.");

                // Prefer DI-provided HttpClient (best practice, proper lifetime, no manual pool)
                var httpClientFactory = _serviceProvider.GetRequiredService<IHttpClientFactory>();
                var httpClient = httpClientFactory.CreateClient("DataHubHttpService");

                var urlHelper = new UrlHelper(_apiEnvironmentEnum, this);
                var dataHubHttpService = new QUANOTO.DataAccess.Repository.DataServices.DataHubHttpService(httpClient, urlHelper);
                // Unlike the Ecat repository, the DataHub repository is also given the environment
                // enum directly.
                _dataHubRepository = new QUANOTO.DataAccess.Repository.WebService.DataHubRepository(dataHubHttpService, _apiEnvironmentEnum);
                return _dataHubRepository;
            }
        }

        /// <summary>
        /// Reads every AuthenticationService row into a model; ModifiedDate isn't selected. A NULL
        /// column comes back as DBNull, whose ToString is an empty string, so properties hold ""
        /// rather than null for NULL values. There is no catch, so a query error propagates after
        /// the finally closes the connection.
        /// </summary>
        public List<AuthenticationService> GetAuthServiceModelSettings()
        {
            var settings = new List<AuthenticationService>();

            try
            {
                OpenDbConnection();

                using var c = _dbConn.CreateCommand();
                c.CommandText = @"
            SELECT
                ServiceName,
                ClientId,
                ClientSecret,
                TenantId,
                Authority,
                RedirectUri,
                Scope
            FROM AuthenticationService;";

                // The reader is declared after the command, so it is disposed first when the try
                // block ends, before CloseDbConnection runs.
                using var reader = c.ExecuteReader();
                while (reader.Read())
                {
                    settings.Add(new AuthenticationService
                    {
                        ServiceName = reader["ServiceName"]?.ToString(),
                        ClientId = reader["ClientId"]?.ToString(),
                        ClientSecret = reader["ClientSecret"]?.ToString(),
                        TenantId = reader["TenantId"]?.ToString(),
                        Authority = reader["Authority"]?.ToString(),
                        RedirectUri = reader["RedirectUri"]?.ToString(),
                        Scope = reader["Scope"]?.ToString()
                    });
                }
            }
            finally
            {
                CloseDbConnection();
            }

            return settings;
        }

        /// <summary>
        /// Mirrors GetAuthServiceModelSettings for the Environment table. ModifiedDate is left out,
        /// NULL columns become empty strings, and errors propagate to the caller.
        /// </summary>
        public List<Models.EcatCloud.Environment> GetEnvServiceModelSettings()
        {
            var settings = new List<Models.EcatCloud.Environment>();

            try
            {
                OpenDbConnection();

                using var c = _dbConn.CreateCommand();
                c.CommandText = @"
            SELECT
                EnvironmentName,
                BaseUrl,
                EcatCloudUrl,
                EcatServiceBusUrl,
                DataHubUrl
            FROM Environment;";

                using var reader = c.ExecuteReader();
                while (reader.Read())
                {
                    settings.Add(new Models.EcatCloud.Environment
                    {
                        EnvironmentName = reader["EnvironmentName"]?.ToString(),
                        BaseUrl = reader["BaseUrl"]?.ToString(),
                        EcatCloudUrl = reader["EcatCloudUrl"]?.ToString(),
                        EcatServiceBusUrl = reader["EcatServiceBusUrl"]?.ToString(),
                        DataHubUrl = reader["DataHubUrl"]?.ToString()
                    });
                }
            }
            finally
            {
                CloseDbConnection();
            }

            return settings;
        }

        /// <summary>
        /// Returns one ContactRecord per Contacts row whose AccountId matches a RepFirms row; the
        /// INNER JOIN drops contacts with no matching firm. For each contact,
        /// LoadRepFirmsByAccountNumbers adds the extra firms listed in ManagedAccountIds. It runs a
        /// second query on the same open connection while this reader is still positioned on the
        /// row. If a read fails partway, the contacts added so far are returned.
        /// </summary>
        public List<ContactRecord> GetContactRecords()
        {
            var results = new List<ContactRecord>();

            try
            {
                OpenDbConnection();

                using var c = _dbConn.CreateCommand();
                // A query error ends up in the catch below, which logs it and returns what was
                // collected.
                c.CommandText = @"
                    SELECT
                        c.Name AS Contact_Name,
                        c.EmailAddress,
                        c.AccessLevel,
                        c.SystemType,
                        c.ContactId,
                        c.AccountId,
                        c.AccountNumber,
                        c.Product,
                        c.SystemOptionNames,
                        c.ManagedAccountIds,                        
                        rf.Name         AS RF_Name,
                        rf.RepNumber    AS RF_RepNumber,
                        rf.AccountNumber AS RF_AccountNumber,
                        rf.AccountId    AS RF_AccountId,
                        rf.ZipCode      AS RF_Zipcode
                    FROM Contacts   AS c
                    INNER JOIN RepFirms AS rf
                        ON rf.AccountId = c.AccountId;";

                using var reader = c.ExecuteReader();

                while (reader.Read())
                {
                    // The firm from the join is the contact's own firm; it is kept separately from
                    // the managed firms loaded below.
                    var repFirmRecord = new RepFirmRecord
                    {
                        Name = reader["RF_Name"]?.ToString() ?? string.Empty,
                        RepNumber = reader["RF_RepNumber"]?.ToString() ?? string.Empty,
                        AccountNumber = reader["RF_AccountNumber"]?.ToString() ?? string.Empty,
                        AccountId = reader["RF_AccountId"]?.ToString() ?? string.Empty,
                        Zipcode = reader["RF_Zipcode"]?.ToString() ?? string.Empty
                    };

                    var contact = new ContactRecord
                    {
                        Name = reader["Contact_Name"]?.ToString() ?? string.Empty,
                        EmailAddress = reader["EmailAddress"]?.ToString() ?? string.Empty,
                        AccessLevel = reader["AccessLevel"]?.ToString() ?? string.Empty,
                        SystemType = reader["SystemType"]?.ToString() ?? string.Empty,
                        ContactId = reader["ContactId"]?.ToString(),
                        AccountId = reader["AccountId"]?.ToString(),
                        AccountNumber = reader["AccountNumber"]?.ToString(),
                        Product = reader["Product"]?.ToString(),
                        SystemOptionNames = reader["SystemOptionNames"]?.ToString(),
                        ManagedAccountIds = reader["ManagedAccountIds"]?.ToString(),                       
                        RepFirmRecord = repFirmRecord
                    };

                    // Load RepFirms by ManagedAccountIds (contact's ManagedAccountIds holds RepFirm account numbers)
                    if (!string.IsNullOrWhiteSpace(contact.ManagedAccountIds))
                    {
                        // SplitAccountNumbers is lazy, so the split happens inside
                        // LoadRepFirmsByAccountNumbers when it deduplicates the numbers.
                        var managedAccountNumbers = SplitAccountNumbers(contact.ManagedAccountIds);
                        contact.RepFirmRecords = LoadRepFirmsByAccountNumbers(managedAccountNumbers);
                    }

                    // Contacts without managed ids are still added; their RepFirmRecords keeps
                    // whatever default the model gives it.
                    results.Add(contact);
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Error retrieving Contacts and RepFirms");
            }
            finally
            {
                CloseDbConnection();
            }

            return results;
        }

        // Reuses existing open connection/transaction; returns RepFirms matched by the given account numbers
        private List<RepFirmRecord> LoadRepFirmsByAccountNumbers(IEnumerable<string> accountNumbers)
        {
            // Duplicates are removed ignoring case before building the query. For example, "A1",
            // "a1" and "B2" become "A1" and "B2", giving "WHERE AccountNumber IN (@p0, @p1)". How
            // the IN match itself treats case depends on the column's collation in the database.
            var numbers = accountNumbers
                .Distinct(StringComparer.OrdinalIgnoreCase)
                .ToList();

            // Returns early because an IN list with no parameters would be invalid SQL; an empty
            // input therefore costs no query.
            if (numbers.Count == 0)
                return new List<RepFirmRecord>();

            using var c = _dbConn.CreateCommand();

            // Build IN (@p0,@p1,...) parameters
            var paramList = new List<string>(numbers.Count);
            // Each number gets its own numbered parameter (@p0, @p1, ...), so values stay out of
            // the SQL text and only the placeholder names are joined into it.
            for (int i = 0; i < numbers.Count; i++)
            {
                var pName = $"@p{i}";
                var p = c.CreateParameter();
                p.ParameterName = pName;
                p.Value = numbers[i];
                c.Parameters.Add(p);
                paramList.Add(pName);
            }

            c.CommandText = @"
                SELECT
                    Name,
                    RepNumber,
                    AccountNumber,
                    AccountId,
                    ZipCode
                FROM RepFirms
                WHERE AccountNumber IN (" + string.Join(", ", paramList) + ");";

            var results = new List<RepFirmRecord>();

            using var r = c.ExecuteReader();
            // Rows come back in the database's order, not the order of the input numbers, and a
            // number with no matching firm simply adds nothing.
            while (r.Read())
            {
                results.Add(new RepFirmRecord
                {
                    Name = r["Name"]?.ToString() ?? string.Empty,
                    RepNumber = r["RepNumber"]?.ToString() ?? string.Empty,
                    AccountNumber = r["AccountNumber"]?.ToString() ?? string.Empty,
                    AccountId = r["AccountId"]?.ToString() ?? string.Empty,
                    Zipcode = r["ZipCode"]?.ToString() ?? string.Empty
                });
            }

            return results;
        }



        /// <summary>
        /// Reports the outcome through DBResult instead of throwing. On success, Result holds the
        /// list and ResultCode its count, so an empty table gives code 0 with an empty list, and
        /// three rows give 3. On failure, ResultCode is -1, Result holds the exception and Message
        /// its text. Callers tell the two apart by checking for a negative code.
        /// </summary>
        public DBResult GetNationalAccounts()
        {
            DBResult dBResult = new DBResult(0, SUCCESS, null);
            var results = new List<QUANOTO.EcatCloud.Application.Models.NationalAccount>();

            try
            {
                OpenDbConnection();

                using var c = _dbConn.CreateCommand();
                c.CommandText = @"
                    SELECT AccountName, NationalAccountId, IsActive, RepName, RepEmail
                    FROM NationalAccounts;";

                using var reader = c.ExecuteReader();
                while (reader.Read())
                {
                    // NULL integer columns map to 0 instead of making Convert.ToInt32 throw.
                    results.Add(new QUANOTO.EcatCloud.Application.Models.NationalAccount
                    {
                        AccountName = reader["AccountName"]?.ToString() ?? string.Empty,
                        NationalAccountId = reader["NationalAccountId"] is DBNull ? 0 : Convert.ToInt32(reader["NationalAccountId"]),
                        IsActive = reader["IsActive"] is DBNull ? 0 : Convert.ToInt32(reader["IsActive"]),
                        RepName = reader["RepName"]?.ToString() ?? string.Empty,
                        RepEmail = reader["RepEmail"]?.ToString() ?? string.Empty
                    });
                }

                // Set only after every row has been read, so a failure partway leaves Result as
                // the exception rather than a partial list.
                dBResult.Result = results;
                dBResult.ResultCode = results.Count();
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Error retrieving NationalAccounts");

                dBResult.Message = ex.Message;
                dBResult.Result = ex;
                dBResult.ResultCode = -1;
            }
            finally
            {
                CloseDbConnection();
            }

            return dBResult;
        }


        /// <summary>
        /// Reads all lead time definitions. Id and ModifiedDate are selected, but only ModifiedDate
        /// is mapped, as the raw stored text. Condition is double-quoted as an identifier in the
        /// SQL. NULL lead times become 0. On error the failure is logged and the rows read so far
        /// are returned.
        /// </summary>
        public List<LeadTimeDefinition> GetLeadTimeDefinitions()
        {
            var results = new List<LeadTimeDefinition>();

            try
            {
                OpenDbConnection();

                using var c = _dbConn.CreateCommand();
                c.CommandText = @"
                    SELECT 
                        Id,
                        Description,
                        FsType,
                        Gen,
                        ""Condition"",
                        BaseLeadTime,
                        AdditionalLeadTime,
                        ModifiedDate
                    FROM LeadTimeDefinition;";

                using var reader = c.ExecuteReader();

                while (reader.Read())
                {
                    results.Add(new LeadTimeDefinition
                    {
                        Description = reader["Description"]?.ToString() ?? string.Empty,
                        FsType = reader["FsType"]?.ToString() ?? string.Empty,
                        Gen = reader["Gen"]?.ToString() ?? string.Empty,
                        Condition = reader["Condition"]?.ToString() ?? string.Empty,
                        BaseLeadTime = reader["BaseLeadTime"] is DBNull ? 0 : Convert.ToInt32(reader["BaseLeadTime"]),
                        AdditionalLeadTime = reader["AdditionalLeadTime"] is DBNull ? 0 : Convert.ToInt32(reader["AdditionalLeadTime"]),
                        ModifiedDate = reader["ModifiedDate"]?.ToString() ?? string.Empty
                    });
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Error retrieving LeadTimeDefinitions");
            }
            finally
            {
                CloseDbConnection();
            }

            return results;
        }

        /// <summary>
        /// Rebuilds each manager's id list from the stored comma-separated text: pieces are
        /// trimmed, blanks dropped and case-insensitive duplicates removed, keeping the first
        /// occurrence. For example, " R1,r1, ,R2" becomes ["R1", "R2"], and an empty or NULL column
        /// becomes an empty list. Success and failure are reported through DBResult in the same way
        /// as GetNationalAccounts.
        /// </summary>
        public DBResult GetRegionalManagerAccountIds()
        {
            DBResult dBResult = new DBResult(0, SUCCESS, null);
            var results = new List<RegionalManagerAccountIdV2>();

            try
            {
                OpenDbConnection();

                using var c = _dbConn.CreateCommand();
                c.CommandText = @"
                    SELECT AccountIdsCSV, RegionalManagerEmail, RegionalManagerName, RegionName
                    FROM RegionalManagerAccountIds;";

                using var reader = c.ExecuteReader();
                while (reader.Read())
                {
                    var csv = reader["AccountIdsCSV"]?.ToString() ?? string.Empty;
                    var ids = string.IsNullOrWhiteSpace(csv)
                        ? new List<string>()
                        : csv.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                            .Select(s => s.Trim())
                            .Where(s => s.Length > 0)
                            .Distinct(StringComparer.OrdinalIgnoreCase)
                            .ToList();

                    results.Add(new RegionalManagerAccountIdV2
                    {
                        AccountIds = ids,
                        RegionalManagerEmail = reader["RegionalManagerEmail"]?.ToString() ?? string.Empty,
                        RegionalManagerName = reader["RegionalManagerName"]?.ToString() ?? string.Empty,
                        RegionName = reader["RegionName"]?.ToString() ?? string.Empty
                    });
                }


                dBResult.Result = results;
                dBResult.ResultCode = results.Count();
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Error retrieving RegionalManagerAccountIds");

                dBResult.Message = ex.Message;
                dBResult.Result = ex;
                dBResult.ResultCode = -1;
            }
            finally
            {
                CloseDbConnection();
            }

            return dBResult;
        }

        /// <summary>
        /// Replaces both Contacts and RepFirms with a fresh download. No IsRefreshNeeded check is
        /// made, so every call refetches. Rows are stamped with the newest ModifiedDate of their
        /// own batch, so every contact row shares one timestamp. Each failure, whether on open,
        /// fetch or inside the transaction, is logged, reported through telemetry and rethrown to
        /// the caller.
        /// </summary>
        public async Task UpdateContactAndRepFirmRecordsAsync()
        {
            try
            {
                OpenDbConnection();


                var dataHubRepository = GetDataHubRepository();

                var contactAndRepFirmRecords = await dataHubRepository.GetAllContactsAsync().ConfigureAwait(false);                

                // Use LastModifiedDate/ModifiedDate from API to set row timestamps
                var maxContactModified = GetMaxModified(contactAndRepFirmRecords.Contacts, c => c.ModifiedDate);
                // GetMaxModified skips null dates and returns DateTime.MinValue when the list is
                // empty or has no dates. Contact dates of 09:00:00, 10:30:00 and null give
                // 10:30:00.
                var maxRepModified = GetMaxModified(contactAndRepFirmRecords.Accounts, a => a.ModifiedDate);

                try
                {
                    BeginTransaction();

                    // Contacts are deleted before RepFirms, so child rows are gone before their
                    // parent firms are removed.
                    var contactsDeleteResult = DeleteTableContents("Contacts", GetCurrentTransaction());
                    var repFirmsDeleteResult = DeleteTableContents("RepFirms", GetCurrentTransaction());

                    if (contactsDeleteResult.ResultCode >= 0 && repFirmsDeleteResult.ResultCode >= 0)
                    {
                        // Build a lookup for quick "exists" check
                        var repFirmAccountIds = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

                        // RepFirms insert
                        foreach (var a in contactAndRepFirmRecords.Accounts)
                        {
                            // If RepFirmRecord has its own ModifiedDate property, InsertObject
                            // writes that value and ignores maxRepModified.
                            InsertObject<RepFirmRecord>("RepFirms", a, modifiedDate: maxRepModified);
                            repFirmAccountIds.Add(a.AccountId);
                        }

                        // Contacts insert with FK inline (no manual RepFirm lookup)
                        foreach (var c in contactAndRepFirmRecords.Contacts)
                        {
                            // DB decides IDs; FK is AccountId-only
                            if (repFirmAccountIds.Contains(c.AccountId))
                            {
                                // skip ContactRole since it's not a column in the Contacts table, doing this now because we don't want to modify the API and affect other consumers of the API
                                InsertObject<ContactRecord>("Contacts", c, null, excludeProps: new HashSet<string> { "ContactRole" }, modifiedDate: maxContactModified);
                            }
                        }
                    }

                    // Commits the transaction; the telemetry below counts every contact the API
                    // returned, including any skipped for lacking a firm.
                    SaveChanges();
                    var detail = BuildCacheTelemetryDetail($"Updated Contacts {contactAndRepFirmRecords.Contacts.Count()} rows");
                    var telemetryRecord = Factories.TelemetryFactory.Create("cache user", "CacheRefresh", detail, null);
                    await GetEcatCloudRepository().CreateTelemetryRecordAsync(telemetryRecord);
                }
                catch (Exception ex)
                {
                    // After rolling back and reporting, the rethrown exception reaches the outer
                    // catch, so a failure inside the transaction is logged and reported to
                    // telemetry twice.
                    _logger?.LogError(ex, "Error updating Contacts and RepFirms");
                    RollbackChanges();
                    var detail = BuildCacheTelemetryDetail($"Exception in update, rolling back changes to Contacts: {ex.Message}");
                    var telemetryRecord = Factories.TelemetryFactory.Create("cache user", "CacheRefresh", detail, null);
                    await GetEcatCloudRepository().CreateTelemetryRecordAsync(telemetryRecord);
                    throw;
                }
            }
            catch (Exception ex)
            {
                // Also catches failures from OpenDbConnection, the repository getter and the API
                // fetch, which happen before any transaction starts.
                _logger?.LogError(ex, "Error updating Contacts and RepFirms");
                var detail = BuildCacheTelemetryDetail($"Exception in update to Contacts: {ex.Message}");
                var telemetryRecord = Factories.TelemetryFactory.Create("cache user", "CacheRefresh", detail, null);
                await GetEcatCloudRepository().CreateTelemetryRecordAsync(telemetryRecord);
                throw;
            }
            finally
            {
                // Closes the connection on success and on both failure paths.
                CloseDbConnection();
            }
        }

        /// <summary>
        /// Replaces NationalAccounts with the DataHub list. When the API returns null or an empty
        /// list, nothing is deleted and the cached rows stay. Each insert evaluates DateTime.UtcNow
        /// separately, so rows written across a second boundary get different ModifiedDate values.
        /// Failures follow the same log, telemetry and rethrow path as the contact update.
        /// </summary>
        public async Task UpdateNationalAccountsAsync()
        {
            try
            {
                OpenDbConnection();

                var dataHubRepository = GetDataHubRepository();

                var nationalAccounts = await dataHubRepository.GetAllNationalAccountsAsync().ConfigureAwait(false);

                if (nationalAccounts != null && nationalAccounts.Count > 0)
                {
                    try
                    {
                        BeginTransaction();

                        // DeleteTableContents runs on the current transaction, so a later rollback
                        // restores the deleted rows as well.
                        var deleteResult = DeleteTableContents("NationalAccounts", GetCurrentTransaction());

                        if (deleteResult.ResultCode >= 0)
                        {
                            foreach (var na in nationalAccounts)
                            {
                                InsertObject<QUANOTO.EcatCloud.Application.Models.NationalAccount>("NationalAccounts", na, modifiedDate: DateTime.UtcNow);
                            }
                        }

                        SaveChanges();
                        var detail = BuildCacheTelemetryDetail($"Updated NationalAccounts {nationalAccounts.Count()} rows");
                        var telemetryRecord = Factories.TelemetryFactory.Create("cache user", "CacheRefresh", detail, null);
                        await GetEcatCloudRepository().CreateTelemetryRecordAsync(telemetryRecord);
                    }
                    catch (Exception ex)
                    {
                        _logger?.LogError(ex, "Error updating NationalAccounts table(s)");
                        RollbackChanges();
                        var detail = BuildCacheTelemetryDetail($"Exception in update, rolling back changes to NationalAccounts: {ex.Message}");
                        var telemetryRecord = Factories.TelemetryFactory.Create("cache user", "CacheRefresh", detail, null);
                        await GetEcatCloudRepository().CreateTelemetryRecordAsync(telemetryRecord);
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Error updating NationalAccounts table(s)");
                var detail = BuildCacheTelemetryDetail($"Exception in update to NationalAccounts: {ex.Message}");
                var telemetryRecord = Factories.TelemetryFactory.Create("cache user", "CacheRefresh", detail, null);
                await GetEcatCloudRepository().CreateTelemetryRecordAsync(telemetryRecord);
                throw;
            }
            finally
            {
                CloseDbConnection();
            }
        }

        /// <summary>
        /// Replaces RegionalManagerAccountIds with the DataHub list. As with national accounts, a
        /// null or empty response leaves the table untouched, and each row is stamped with its own
        /// DateTime.UtcNow.
        /// </summary>
        public async Task UpdateRegionalManagerAccountIdsAsync()
        {
            try
            {
                OpenDbConnection();

                var dataHubRepository = GetDataHubRepository();

                var regionalManagerAccountIds = await dataHubRepository.GetAllRegionalManagerAccountIdsAsync().ConfigureAwait(false);

                if (regionalManagerAccountIds != null && regionalManagerAccountIds.Count > 0)
                {
                    // InsertObject normally skips properties without a setter; naming
                    // AccountIdsCSV here lets the model's read-only CSV value be written to the
                    // AccountIdsCSV column.
                    var includeReadOnly = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
                    {
                        "AccountIdsCSV" // computed from AccountIds
                    };

                    try
                    {
                        BeginTransaction();

                        var deleteResult = DeleteTableContents("RegionalManagerAccountIds", GetCurrentTransaction());

                        if (deleteResult.ResultCode >= 0)
                        {
                            foreach (var rm in regionalManagerAccountIds)
                            {
                                InsertObject<RegionalManagerAccountIdV2>(
                                    "RegionalManagerAccountIds",
                                    rm,
                                    includeReadOnly: includeReadOnly,
                                    modifiedDate: DateTime.UtcNow);
                            }
                        }

                        SaveChanges();
                        var detail = BuildCacheTelemetryDetail($"Updated RegionalManagerAccountIds {regionalManagerAccountIds.Count()} rows");
                        var telemetryRecord = Factories.TelemetryFactory.Create("cache user", "CacheRefresh", detail, null);
                        await GetEcatCloudRepository().CreateTelemetryRecordAsync(telemetryRecord);
                    }
                    catch (Exception ex)
                    {
                        _logger?.LogError(ex, "Error updating RegionalManagers table(s)");
                        RollbackChanges();
                        var detail = BuildCacheTelemetryDetail($"Exception in update, rolling back changes to RegionalManagerAccountIds: {ex.Message}");
                        var telemetryRecord = Factories.TelemetryFactory.Create("cache user", "CacheRefresh", detail, null);
                        await GetEcatCloudRepository().CreateTelemetryRecordAsync(telemetryRecord);
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Error updating RegionalManagers table(s)");
                var detail = BuildCacheTelemetryDetail($"Exception in update to RegionalManagerAccountIds: {ex.Message}");
                var telemetryRecord = Factories.TelemetryFactory.Create("cache user", "CacheRefresh", detail, null);
                await GetEcatCloudRepository().CreateTelemetryRecordAsync(telemetryRecord);
                throw;
            }
            finally
            {
                CloseDbConnection();
            }
        }


        /// <summary>
        /// Refreshes AuthenticationService only when the server reports a newer ModifiedDate than
        /// the local table. Rows are stamped with that same server time, so the next run finds the
        /// times equal and skips the download. For example, once 10:00:00 is stored, a server value
        /// of 10:00:00 gives no refresh and 10:00:01 gives one. All errors are logged and
        /// swallowed; nothing is rethrown and no telemetry is sent.
        /// </summary>
        public async Task UpdateAuthenticationDataAsync()
        {
            try
            {
                OpenDbConnection();


                // Built directly from a new HttpClient and the environment enum rather than
                // through GetEcatCloudRepository, so it isn't cached in _ecatCloudRepository.
                var cloudRepository = new WebService.EcatCloudRepository(new DataServices.EcatHttpService(new HttpClient(), _apiEnvironmentEnum));
                var dataChanged = await cloudRepository.IsDataChanged("AuthenticationService").ConfigureAwait(false);

                // The connection opened above is what IsRefreshNeeded uses, so this call must stay
                // after OpenDbConnection.
                if (IsRefreshNeeded("AuthenticationService", dataChanged.ModifiedDate))
                {
                    var authentications = await cloudRepository.GetAuthenticationSettings().ConfigureAwait(false);

                    if (authentications != null && authentications.Count > 0)
                    {
                        try
                        {
                            BeginTransaction();

                            var deleteResult = DeleteTableContents("AuthenticationService", GetCurrentTransaction());

                            if (deleteResult.ResultCode >= 0)
                            {
                                foreach (var authentication in authentications)
                                {
                                    // Every row gets the server's ModifiedDate, which is what
                                    // makes the later IsRefreshNeeded comparison line up with the
                                    // server value.
                                    InsertObject<Models.EcatCloud.AuthenticationService>("AuthenticationService", authentication, modifiedDate: dataChanged.ModifiedDate);
                                }

                                SaveChanges();
                            }
                        }
                        catch (Exception ex)
                        {
                            RollbackChanges();
                            _logger?.LogError(ex, "Error updating AuthenticationService table(s)");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Error updating AuthenticationService table(s)");
            }
            finally
            {
                CloseDbConnection();
            }
        }

        /// <summary>
        /// Same change-check, replace and stamp flow as UpdateAuthenticationDataAsync, applied to
        /// the Environment table. Errors are likewise logged and swallowed without telemetry.
        /// </summary>
        public async Task UpdateEnvironmentDataAsync()
        {
            try
            {
                OpenDbConnection();

                var cloudRepository = new WebService.EcatCloudRepository(new DataServices.EcatHttpService(new HttpClient(), _apiEnvironmentEnum));
                var dataChanged = await cloudRepository.IsDataChanged("Environment").ConfigureAwait(false);

                // A server ModifiedDate equal to the stored one, compared to the second, skips
                // both the settings download and the table rewrite.
                if (IsRefreshNeeded("Environment", dataChanged.ModifiedDate))
                {
                    var environments = await cloudRepository.GetEnvironmentSettings().ConfigureAwait(false);

                    if (environments != null && environments.Count > 0)
                    {
                        try
                        {
                            BeginTransaction();

                            var deleteResult = DeleteTableContents("Environment", GetCurrentTransaction());

                            if (deleteResult.ResultCode >= 0)
                            {
                                foreach (var environment in environments)
                                {
                                    InsertObject<Models.EcatCloud.Environment>("Environment", environment, modifiedDate: dataChanged.ModifiedDate);
                                }

                                SaveChanges();
                            }
                        }
                        catch (Exception ex)
                        {
                            RollbackChanges();
                            _logger?.LogError(ex, "Error updating AuthenticationService table(s)");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Error updating Environment table(s)");
            }
            finally
            {
                CloseDbConnection();
            }
        }

        /// <summary>
        /// Replaces LeadTimeDefinition with the DataHub list when the list is non-empty. Each row
        /// is stamped with its own DateTime.UtcNow, and failures are logged, sent as telemetry and
        /// rethrown like the other DataHub updates.
        /// </summary>
        public async Task UpdateLeadTimeDefinitionsAsync()
        {
            try
            {
                OpenDbConnection();

                var dataHubRepository = GetDataHubRepository();


                var leadTimeDefs = await dataHubRepository.GetAllLeadTimeDefinitionsAsync().ConfigureAwait(false);

                if (leadTimeDefs != null && leadTimeDefs.Count > 0)
                {
                    try
                    {
                        BeginTransaction();

                        var deleteResult = DeleteTableContents("LeadTimeDefinition", GetCurrentTransaction());

                        if (deleteResult.ResultCode >= 0)
                        {
                            // Leaving Id out means the insert never supplies a key, so incoming Id
                            // values can't collide with the table's primary key.
                            var excludeProps = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "Id" };

                            foreach (var ltd in leadTimeDefs)
                            {
                                InsertObject<LeadTimeDefinition>("LeadTimeDefinition", ltd, excludeProps: excludeProps, modifiedDate: DateTime.UtcNow);
                            }
                        }

                        SaveChanges();
                        // Uses the list's Count property, which is the number of definitions
                        // fetched.
                        var detail = BuildCacheTelemetryDetail($"Updated LeadTimeDefinition {leadTimeDefs.Count} rows");
                        var telemetryRecord = Factories.TelemetryFactory.Create("cache user", "CacheRefresh", detail, null);
                        await GetEcatCloudRepository().CreateTelemetryRecordAsync(telemetryRecord);
                    }
                    catch (Exception ex)
                    {
                        _logger?.LogError(ex, "Error updating AuthenticationService table(s)");
                        RollbackChanges();
                        var detail = BuildCacheTelemetryDetail($"Exception in update, rolling back changes to LeadTimeDefinition: {ex.Message}");
                        var telemetryRecord = Factories.TelemetryFactory.Create("cache user", "CacheRefresh", detail, null);
                        await GetEcatCloudRepository().CreateTelemetryRecordAsync(telemetryRecord);
                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "Error updating LeadTimeDefinitions table(s)");
                var detail = BuildCacheTelemetryDetail($"Exception in update to LeadTimeDefinition: {ex.Message}");
                var telemetryRecord = Factories.TelemetryFactory.Create("cache user", "CacheRefresh", detail, null);
                await GetEcatCloudRepository().CreateTelemetryRecordAsync(telemetryRecord);
                throw;
            }
            finally
            {
                CloseDbConnection();
            }
        }

        protected void InsertObject<T>(
    string tableName,
    T obj,
    HashSet<string>? includeReadOnly = null,
    HashSet<string>? excludeProps = null,
    DateTime modifiedDate = default)
        {
            // Default sets ignore case; sets supplied by callers use their own comparer, so a set
            // built without a comparer matches names case-sensitively.
            includeReadOnly ??= new(StringComparer.OrdinalIgnoreCase);
            excludeProps ??= new(StringComparer.OrdinalIgnoreCase);

            var props = typeof(T).GetProperties()
                .Where(p =>
                    p.CanRead &&
                    IsSimpleType(p.PropertyType) &&
                    !excludeProps.Contains(p.Name) &&
                    (p.CanWrite || includeReadOnly.Contains(p.Name)))
                .ToList();

            // When the model has its own ModifiedDate property, that value is written and the
            // modifiedDate argument is ignored.
            bool hasModifiedInProps = props.Any(p => string.Equals(p.Name, "ModifiedDate", StringComparison.OrdinalIgnoreCase));

            var columnNames = props.Select(p => p.Name).ToList();
            var parameterNames = props.Select(p => "@" + p.Name).ToList();

            // Add ModifiedDate if not on model, using the passed modifiedDate
            if (!hasModifiedInProps)
            {
                // Property names become column names unchanged, so each selected property needs a
                // matching column in the table; that is why callers exclude names such as
                // ContactRole.
                columnNames.Add("ModifiedDate");
                parameterNames.Add("@ModifiedDate");
            }

            // The table and column names are joined into the SQL text; only the values travel as
            // parameters.
            var sql = $"INSERT INTO {tableName} ({string.Join(", ", columnNames)}) VALUES ({string.Join(", ", parameterNames)})";

            using var command = _dbConn.CreateCommand();
            command.CommandText = sql;

            foreach (var prop in props)
            {
                var param = command.CreateParameter();
                param.ParameterName = "@" + prop.Name;
                // Null property values become DBNull.Value, which is how ADO.NET parameters
                // express SQL NULL.
                param.Value = prop.GetValue(obj) ?? DBNull.Value;
                command.Parameters.Add(param);
            }

            if (!hasModifiedInProps)
            {
                var param = command.CreateParameter();
                param.ParameterName = "@ModifiedDate";
                // Written to whole seconds with a literal Z, matching the truncation in
                // IsRefreshNeeded; the value isn't converted, so callers pass times that are
                // already UTC. When no date is given, the default DateTime.MinValue is written.
                param.Value = modifiedDate.ToString("yyyy-MM-ddTHH:mm:ssZ");
                command.Parameters.Add(param);
            }

            command.ExecuteNonQuery();
        }
    }
}
