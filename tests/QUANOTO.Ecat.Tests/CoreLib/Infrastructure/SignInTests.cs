/*
 * Drives LoginViewModel through a full sign-in cycle: interactive PKCE sign-in, then a
 * refresh-token sign-in, offline acceptance within the six-hour window, refusal after it, and the
 * return online. A rep firm and contact are inserted into a copy of the cache database, a local
 * HttpListener answers the network probe, and a separately started EcatCloudServer process on port
 * 5080 serves the authorization page. Tokens live in MemoryTokenStore so each step can read and
 * reset them. The steps share one store and one AppSettings instance and must run in this order.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Web;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.DependencyInjection;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Helpers;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Configuration;
using QUANOTO.Ecat.CoreLib.DataContexts;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Tests.CoreLib.Orders;
using QUANOTO.Entra.ExternalID.Lib.Interface;
using Xunit;

namespace QUANOTO.Ecat.Tests.CoreLib.Infrastructure;

/// <summary>
/// Sign-in as the login dialog drives it, against the sign-in stand-in, with the user's contact in
/// the cache database and the network probe pointed at this machine (answering, or not).
/// </summary>
[Collection("CoreLibProcessState")]
public class SignInTests
{
    /// <summary>
    /// Holds tokens in fields; ClearAsync blanks both, which the expired-session step asserts.
    /// </summary>
    private sealed class MemoryTokenStore : ITokenStore
    {
        public string IdToken = "", RefreshToken = "";
        public Task SaveIdTokenAsync(string idToken) { IdToken = idToken; return Task.CompletedTask; }
        public Task<string> LoadIdTokenAsync() => Task.FromResult(IdToken);
        public Task SaveRefreshTokenAsync(string refreshToken) { RefreshToken = refreshToken; return Task.CompletedTask; }
        public Task<string> LoadRefreshTokenAsync() => Task.FromResult(RefreshToken);
        public Task ClearAsync() { IdToken = RefreshToken = ""; return Task.CompletedTask; }
    }

    /// <summary>
    /// Port 0 lets the OS choose an unused loopback port. The listener is stopped at once, so the
    /// number is free either to be bound again or to be left unanswered.
    /// </summary>
    private static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// <summary>
    /// IsBusy is polled every 50 ms, up to 200 times (about 10 seconds); a sign-in still busy after
    /// that fails the assertion.
    /// </summary>
    private static async Task Run(LoginViewModel vm, Action start)
    {
        start();
        for (int i = 0; i < 200 && vm.IsBusy; i++)
            await Task.Delay(50);
        Assert.False(vm.IsBusy);
    }

    [Fact]
    public async Task Signs_in_with_pkce_refreshes_the_token_and_keeps_the_offline_window()
    {
        using var h = new OrdersHarness();
        string cache = Path.Combine(h.Dir, "aaoncache.db");
        File.Copy(Path.Combine(AppContext.BaseDirectory, "data", "aaoncache.db"), cache);
        // Pooling=false closes the file on dispose, so no pooled connection keeps the copied
        // database open.
        using (var c = new SqliteConnection($"Data Source={cache};Pooling=false"))
        {
            c.Open();
            using var cmd = c.CreateCommand();
            // Both inserts share one parameter set; $number and $account tie the contact to the
            // rep firm row.
            cmd.CommandText = "insert into RepFirms (Name, RepNumber, AccountNumber, AccountId) values ($firm, $rep, $number, $account);"
                + "insert into Contacts (Name, EmailAddress, AccessLevel, Systemtype, ContactId, AccountId, AccountNumber) values ($name, $email, $level, $system, $contact, $account, $number)";
            foreach (var (key, value) in new[] { ("$firm", "Rep One"), ("$rep", "101"), ("$number", "9"), ("$account", "A1"), ("$name", "Ann"),
                ("$email", "ann@rep.test"), ("$level", "Rep"), ("$system", "Ecat"), ("$contact", "ann") })
                cmd.Parameters.AddWithValue(key, value);
            cmd.ExecuteNonQuery();
        }
        DataService.CacheDataContext = new QUANOTODataContext { DataContextType = DataContextTypes.File, URI = cache };

        using var probe = new HttpListener();
        string online = $"http://127.0.0.1:{FreePort()}/";
        probe.Prefixes.Add(online);
        probe.Start();
        // Closes each request's response at once (status 200) until the listener stops; exceptions
        // from stopping end the wait quietly.
        _ = Task.Run(async () =>
        {
            while (probe.IsListening)
            {
                try { (await probe.GetContextAsync()).Response.Close(); } catch (HttpListenerException) { } catch (ObjectDisposedException) { }
            }
        });
        // ProbeUrl is static; aimed at the answering listener, it makes the network look online.
        NetworkStateService.ProbeUrl = online;
        var settingsFile = Path.Combine(h.Dir, "appsettings.json");
        // The settings Path is inside the harness folder, so whatever is saved there is deleted
        // with it.
        AppSettings.UpdateInstance(new AppSettings { Path = settingsFile });
        using var network = new NetworkStateService();
        var user = (QuanotoUser)QuanotoUser.GetInstance();
        var services = new ServiceCollection()
            .AddSingleton<IQuanotoUser>(user).AddSingleton<IMessageBoxService>(h.Ui).AddSingleton<INetworkStateService>(network);
        using var provider = services.BuildServiceProvider();
        AppService.GetInstance().ServiceProvider = provider;
        // Initialize runs only after AppService holds the provider with the user, message box and
        // network services.
        CacheDb.Initialize(DataService.CacheDataContext, provider);
        var store = new MemoryTokenStore();

        // No saved session: the interactive PKCE sign-in starts; the callback stores the tokens.
        var vm = new LoginViewModel();
        vm.SetTokenStore(store);
        string? url = null;
        // ??= keeps the first URL raised; url is reset before the final step so a new one can be
        // caught.
        vm.OnNavigateToAuthUrl += u => url ??= u;
        await Run(vm, () => vm.Authenticate());
        Assert.False(vm.IsLoginValidated);
        // The sign-in page is the stand-in server's, at the base URL of the shipped cache's rows
        // (its own process): its e-mail form sends the browser to the callback with a code and the state.
        Assert.StartsWith("http://127.0.0.1:5080/local/oauth2/v2.0/authorize?client_id=external-client&", url);
        var query = HttpUtility.ParseQueryString(new Uri(url!).Query);
        Assert.Equal("S256", query["code_challenge_method"]);
        // The configuration is the folder above the framework folder: for bin/Debug/net10.0 it is
        // Debug, and the server DLL is looked up under the same configuration.
        var configuration = new DirectoryInfo(AppContext.BaseDirectory).Parent!.Name;
        var dll = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../stubs/EcatCloudServer/bin", configuration, "net10.0/EcatCloudServer.dll"));
        // The fixed port 5080 matches the URL asserted above.
        using (var server = Process.Start(new ProcessStartInfo("dotnet") { ArgumentList = { dll, "--urls", "http://127.0.0.1:5080" }, UseShellExecute = false })!)
        {
            try
            {
                using var browser = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
                string page = null!;
                // Retries every 100 ms while the connection fails, up to 100 times and only while
                // the server is running; after that the exception propagates.
                for (var i = 0; ; i++)
                {
                    try { page = await browser.GetStringAsync(url); break; }
                    catch (HttpRequestException) when (i < 100 && !server.HasExited) { await Task.Delay(100); }
                }
                Assert.Contains("<input type=\"email\" name=\"email\"", page);
                // Redirects are off, so the Location header (the callback with code and state) can
                // be read rather than followed.
                string callback = (await browser.GetAsync(url + "&email=ann%40rep.test")).Headers.Location!.ToString();
                Assert.StartsWith("http://localhost", callback);
                // A callback whose state was replaced stores nothing; only the matching state
                // stores tokens.
                await vm.HandleAuthCallbackAsync(callback.Replace(query["state"]!, "wrong"), null);
                Assert.Equal("", store.IdToken);
                await vm.HandleAuthCallbackAsync(callback, null);
                Assert.NotEqual("", store.IdToken);
            }
            finally
            {
                server.Kill();
                await server.WaitForExitAsync();
            }
        }
        string firstRefresh = store.RefreshToken;

        // Next start: the refresh token is exchanged (and replaced) and the user is signed in.
        await Run(vm, () => vm.Authenticate());
        Assert.True(vm.IsLoginValidated);
        Assert.Equal(("ann@rep.test", "Rep"), (user.AuthedInfo.Email, user.AccountType));
        // The token expires 50 to 70 minutes from now, roughly an hour with margin either way.
        Assert.InRange(user.ExpireDate, DateTime.UtcNow.AddMinutes(50), DateTime.UtcNow.AddMinutes(70));
        // The exchange replaced the refresh token; firstRefresh keeps the old one for the last
        // step.
        Assert.NotEqual(firstRefresh, store.RefreshToken);

        // Offline: the saved token is accepted while the offline session is under six hours old...
        NetworkStateService.ProbeUrl = $"http://127.0.0.1:{FreePort()}/";
        // Five hours old is inside the six-hour window.
        AppSettings.GetInstance().OfflineSessionStartedUtc = DateTimeOffset.UtcNow.AddHours(-5);
        var offline = new LoginViewModel();
        offline.SetTokenStore(store);
        await Run(offline, () => offline.Authenticate());
        Assert.True(offline.IsLoginValidated);

        // ...and refused, with the saved tokens cleared, once it is older.
        AppSettings.GetInstance().OfflineSessionStartedUtc = DateTimeOffset.UtcNow.AddHours(-6).AddMinutes(-1);
        var expired = new LoginViewModel();
        expired.SetTokenStore(store);
        await Run(expired, () => expired.Authenticate());
        Assert.False(expired.IsLoginValidated);
        Assert.Equal(("", ""), (store.IdToken, store.RefreshToken));
        Assert.StartsWith("Your session has expired.", expired.LoginStatusMessage);

        // Back online, the offline session start is cleared; the refused refresh token leaves only
        // the interactive sign-in.
        NetworkStateService.ProbeUrl = online;
        // The replaced refresh token is put back; the server refuses it, so the store is cleared
        // and a new authorization URL is raised.
        store.RefreshToken = firstRefresh;
        url = null;
        await Run(vm, () => vm.Authenticate());
        Assert.Null(AppSettings.GetInstance().OfflineSessionStartedUtc);
        Assert.Equal("", store.RefreshToken);
        Assert.NotNull(url);
        // Resets the shared settings for the next test.
        AppSettings.UpdateInstance(new AppSettings());
    }
}
