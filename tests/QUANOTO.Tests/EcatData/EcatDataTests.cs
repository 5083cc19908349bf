/*
 * Runs the data layer against a local server built from EcatCloudServer, with a cache database
 * whose service URLs point at it. One EcatServerFixture is shared by every test class in the
 * EcatData collection. Its InitializeAsync writes the seed data, starts the server, builds the
 * cache and rewrites its URLs before CacheDb is initialized, and only then do tests run. The tests
 * cover the cache refresh, a failed URL lookup, CRM roles, job shares, queued cloud writes,
 * database encryption, password-protected patch zips and the released version.
 */
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.AspNetCore.Builder;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using PelneVan;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.DataServices;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Factories;
using QUANOTO.DataAccess.Repository.Helpers;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.EcatCloud;
using QUANOTO.DataAccess.Repository.Models.MessagingService;
using QUANOTO.DataAccess.Repository.WebService;
using QUANOTO.DBKrypto.Lib.Helpers;
using Xunit;

namespace QUANOTO.Tests.EcatData;

/// <summary>The data context the program's own QUANOTODataContext stands for.</summary>
internal sealed class Ctx : IDataContext
{
    /// <summary>
    /// File is the default kind, so a context needs only a URI for a database file; the CRM test
    /// switches it to Service and puts the environment in Data.
    /// </summary>
    public DataContextTypes DataContextType { get; set; } = DataContextTypes.File;
    public string URI { get; set; }
    public string UserID { get; set; }
    public string Password { get; set; }
    public Type DataType { get; set; }
    public object Data { get; set; }
}

/// <summary>
/// The stand-in server on a free loopback port, and a cache database built from the shipped SQL
/// text with its URLs pointed at that port (environment dev).
/// </summary>
public sealed class EcatServerFixture : IAsyncLifetime
{
    public WebApplication App;
    public string BaseUrl;
    /// <summary>
    /// Every file the fixture and its tests make goes under this one temp directory, created when
    /// the fixture is constructed.
    /// </summary>
    public string Dir = Directory.CreateTempSubdirectory("ecatdata").FullName;
    internal Ctx Cache;
    /// <summary>
    /// AddHttpClient registers IHttpClientFactory, which cache initialization and refresh receive
    /// through this provider.
    /// </summary>
    public IServiceProvider Services = new ServiceCollection().AddHttpClient().BuildServiceProvider();

    public async Task InitializeAsync()
    {
        var data = Path.Combine(Dir, "server.json");
        // Seed data the server reads: OAuth client ids and secrets, one contact and account,
        // national account 70, a lead-time definition with base 6, the released version and a role
        // per email. The tests below assert these same values.
        var json = Newtonsoft.Json.Linq.JObject.FromObject(new
        {
            clients = new Dictionary<string, string> { ["crm-client"] = "crm-secret", ["ecat-client"] = "ecat-secret", ["datahub-client"] = "datahub-secret" },
            contacts = new { Contacts = new[] { new { Name = "Ann", EmailAddress = "ann@rep.test", AccountId = "A1", ModifiedDate = DateTime.UtcNow } },
                             Accounts = new[] { new { Name = "Rep One", RepNumber = "101", AccountId = "A1", AccountNumber = "9", ModifiedDate = DateTime.UtcNow } } },
            nationalaccounts = new[] { new { Id = 7, AccountName = "Big Stores", NationalAccountId = 70, IsActive = 1, ModifiedDate = DateTime.UtcNow } },
            leadtimedefinitions = new[] { new { Id = 1, Description = "Standard", BaseLeadTime = 6, AdditionalLeadTime = 0, ModifiedDate = DateTime.UtcNow } },
            ecatversion = new { Id = 1, Release = 373, Patch = 2, MinOrderPatch = 1 },
            Roles = new Dictionary<string, object> { ["ann@rep.test"] = new[] { new { AppName = "eCat", RoleName = "Rep" } } }
        });
        // This key contains hyphens, which an anonymous-type member name cannot, so it is added to
        // the JObject afterwards.
        json["regional-manager-account-ids"] = Newtonsoft.Json.Linq.JArray.FromObject(new[] { new { Id = 1, AccountIdsCSV = "A1", RegionalManagerEmail = "rm@rep.test", ModifiedDate = DateTime.UtcNow } });
        File.WriteAllText(data, json.ToString());
        // Port 0 lets the OS choose a free port; App.Urls, read after StartAsync, gives the
        // address actually bound.
        App = EcatCloudServer.Server.Build(["--urls", "http://127.0.0.1:0", "--data", data]);
        await App.StartAsync();
        BaseUrl = App.Urls.First().TrimEnd('/');
        Cache = new Ctx { URI = CreateDb("aaoncache.sql", "aaoncache.db") };
        using var c = new SqliteConnection($"Data Source={Cache.URI};Pooling=false");
        c.Open();
        using var cmd = c.CreateCommand();
        // Neither update has a WHERE clause, so every authentication row and every environment row
        // is pointed at the local server, whatever environment it names.
        cmd.CommandText = "update AuthenticationService set Authority = $t; update Environment set BaseUrl = $u, EcatCloudUrl = $u, DataHubUrl = $u";
        cmd.Parameters.AddWithValue("$t", BaseUrl + "/oauth2/token");
        cmd.Parameters.AddWithValue("$u", BaseUrl + "/");
        cmd.ExecuteNonQuery();
        CacheDb.Initialize(Cache, Services);
    }

    /// <summary>
    /// Builds a SQLite file in Dir by running a whole SQL script from the data folder beside the
    /// test assembly as one command, and returns its path. Pooling is off so the file is closed
    /// once the connection is disposed and can be handed straight to the code under test.
    /// </summary>
    public string CreateDb(string sql, string name)
    {
        var path = Path.Combine(Dir, name);
        using var c = new SqliteConnection($"Data Source={path};Pooling=false");
        c.Open();
        using var cmd = c.CreateCommand();
        cmd.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data", sql));
        cmd.ExecuteNonQuery();
        return path;
    }

    public async Task DisposeAsync() => await App.DisposeAsync();
}

[CollectionDefinition("EcatData")]
public class EcatDataCollection : ICollectionFixture<EcatServerFixture> { }

[Collection("EcatData")]
public class EcatDataTests(EcatServerFixture fx)
{
    [Fact]
    public async Task RefreshCache_fills_contacts_national_accounts_and_lead_times_from_the_server()
    {
        // RefreshCacheAsync pulls contacts, national accounts and lead times from the server into
        // the shared cache; the repository then reads them back from that cache.
        await CacheDatabaseLoader.RefreshCacheAsync(fx.Cache, fx.Services, ApiEnvironmentEnum.dev);
        var repo = DataRepositoryFactory.GetQUANOTOCacheRepository(fx.Cache, fx.Services, ApiEnvironmentEnum.dev);

        Assert.Equal("ann@rep.test", Assert.Single(repo.GetContactRecords()).EmailAddress);
        Assert.Equal(6, Assert.Single(repo.GetLeadTimeDefinitions()).BaseLeadTime);
        Assert.Equal(1, repo.GetNationalAccounts().ResultCode);
        // UrlHelper for dev resolves the DataHub URL from the rewritten cache, so it equals the
        // server address with its trailing slash.
        Assert.Equal(fx.BaseUrl + "/", new UrlHelper(ApiEnvironmentEnum.dev).DataHubApiUrl);
    }

    [Fact]
    public void UrlHelper_refuses_a_cache_without_the_service_rows()
    {
        // A separate database file keeps the deletion away from the shared cache the other tests
        // use.
        var ctx = new Ctx { URI = fx.CreateDb("aaoncache.sql", "nocrm.db") };
        using (var c = new SqliteConnection($"Data Source={ctx.URI};Pooling=false"))
        {
            c.Open();
            using var cmd = c.CreateCommand();
            cmd.CommandText = "delete from AuthenticationService where ServiceName = 'CRM'";
            cmd.ExecuteNonQuery();
        }
        var repo = DataRepositoryFactory.GetQUANOTOCacheRepository(ctx, null, ApiEnvironmentEnum.Production);

        // Constructing UrlHelper over a cache missing its CRM row throws, and the message names
        // the service and the count found.
        var ex = Assert.Throws<InvalidOperationException>(() => new UrlHelper(ApiEnvironmentEnum.Production, repo));
        Assert.Contains("ServiceName='CRM', found 0", ex.Message);
    }

    [Fact]
    public async Task Crm_roles_by_email_come_from_the_signed_in_service()
    {
        var http = new CrmHttpService(new HttpClient(), ApiEnvironmentEnum.dev);
        var crm = DataRepositoryFactory.GetCRMRepository(new Ctx { DataContextType = DataContextTypes.Service, Data = ApiEnvironmentEnum.dev }, http);

        Assert.Equal("Rep", Assert.Single(await crm.GetAllRolesPerEmailaddressAsync("ann@rep.test")).RoleName);
        // An email with no roles in the seed data makes the call throw rather than return an empty
        // list.
        await Assert.ThrowsAnyAsync<Exception>(() => crm.GetAllRolesPerEmailaddressAsync("nobody@rep.test"));
    }

    [Fact]
    public async Task Job_share_is_created_with_members_and_listed_back()
    {
        var cloud = DataRepositoryFactory.GetEcatCloudApi(fx.Cache, new EcatHttpService(new HttpClient(), ApiEnvironmentEnum.dev));
        var member = Guid.NewGuid();
        var created = await cloud.CreateJobShare(new AddJobRequest
        {
            Job = new JobShare { JobTitle = "School" },
            Members = [new JobAssignmentMemberRequest { ClientId = member, MemberType = JobShareMemberType.RepFirm }]
        });
        // The job's GUID is read from the creation response, so the member list is fetched for the
        // job the server assigned.
        var job = JsonConvert.DeserializeObject<AddJobResult>(await created.Content.ReadAsStringAsync()).Job;

        var members = await (await cloud.GetJobMembersById(job.JobGuid.ToString())).Content.ReadAsStringAsync();
        Assert.Equal(member, Assert.Single(JsonConvert.DeserializeObject<List<JobAssignment>>(members)).ClientId);
    }

    [Fact]
    public async Task Queued_cloud_writes_are_encrypted_files_that_the_worker_reads_back()
    {
        // Counting before and after keeps the check valid even if queue files are left from
        // earlier tests.
        var before = FileHelper.ReadFiles().Count;
        var cloud = new EcatCloudRepository(new EcatHttpService(new HttpClient(), ApiEnvironmentEnum.dev));
        // The call queues the record as a file; the event detail includes Dir so the match below
        // finds only this record.
        await cloud.CreateTelemetryRecordAsync(TelemetryFactory.Create("ann@rep.test", "Login", "queued-" + fx.Dir, null));

        var queued = FileHelper.ReadFiles();
        Assert.Equal(before + 1, queued.Count);
        Assert.Contains(queued, t => t.PostTaskEnum == PostTaskEnum.SubmitTelemetry && JsonConvert.SerializeObject(t.PayLoad).Contains("queued-" + fx.Dir));
    }

    [Fact]
    public void Orders_database_is_encrypted_opened_and_decrypted()
    {
        var ctx = new Ctx { URI = Path.Combine(fx.Dir, "orders.db") };
        using (var c = new SqliteConnection($"Data Source={ctx.URI};Pooling=false"))
        {
            c.Open();
            using var cmd = c.CreateCommand();
            cmd.CommandText = "create table OrderHeader (Id integer primary key, JobName text); insert into OrderHeader (JobName) values ('School')";
            cmd.ExecuteNonQuery();
        }
        var krypto = DataRepositoryFactory.GetKryptoRepository(ctx);

        // EncryptDatabase and DecryptDatabase report success with ResultCode 0, while
        // AddOrderHeader in the reports tests reports it with a positive code.
        Assert.Equal(0, krypto.EncryptDatabase().ResultCode);
        Assert.True(KryptoNiteHelper.IsEncrypted(ctx.URI));
        // The true argument opens the encrypted file, and the row written before encryption reads
        // back unchanged.
        using (var c = KryptoNiteHelper.CreateSqliteConnection(ctx.URI, true))
        {
            c.Open();
            using var cmd = c.CreateCommand();
            cmd.CommandText = "select JobName from OrderHeader";
            Assert.Equal("School", cmd.ExecuteScalar());
        }
        Assert.Equal(0, krypto.DecryptDatabase().ResultCode);
        Assert.False(KryptoNiteHelper.IsEncrypted(ctx.URI));
    }

    [Fact]
    public void Patch_zip_with_a_password_is_unpacked()
    {
        var zipPath = Path.Combine(fx.Dir, "patch.zip");
        using (var zip = new ZipOutputStream(File.Create(zipPath)) { Password = "p@tch" })
        {
            // The entry is AES-256 encrypted under the stream's password and sits in a subfolder,
            // so extraction must recreate the folder.
            zip.PutNextEntry(new ZipEntry("data/units.txt") { AESKeySize = 256 });
            zip.Write("RN-006"u8);
        }
        var outDir = Path.Combine(fx.Dir, "patch");

        // The helper takes the password in the form Crypto.Encrypt gives, not as plain text.
        ZipHelper.ExtractZipWithPassword(zipPath, outDir, Crypto.Encrypt("p@tch"));

        Assert.Equal("RN-006", File.ReadAllText(Path.Combine(outDir, "data", "units.txt")));
    }

    // The main window's new-version banner reads the released version from the cloud.
    [Fact]
    public async Task Released_ecat_version_is_read_for_the_new_version_banner()
    {
        var cloud = DataRepositoryFactory.GetEcatCloudApi(fx.Cache, new EcatHttpService(new HttpClient(), ApiEnvironmentEnum.dev));
        var version = await cloud.GetEcatVersion();
        Assert.Equal((373, 2, 1), (version.Release, version.Patch, version.MinOrderPatch));
    }
}
