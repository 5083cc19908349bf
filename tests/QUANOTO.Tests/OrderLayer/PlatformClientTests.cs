/*
 * Starts a local order and authentication server on a free loopback port before each test, seeded
 * from a temporary JSON file with two users, and points the PlatformUrl app setting at it. xUnit
 * creates a new instance for every test, so InitializeAsync and DisposeAsync give each test its
 * own data file and server. Each PlatformClient keeps the session from its last
 * AuthenticateUserAsync call. The tests therefore use one client per user, and every client signs
 * in before any order call.
 */
using System.Configuration;
using Microsoft.AspNetCore.Builder;
using QUANOTO.Service.PlatformClient;
using Xunit;

namespace QUANOTO.Tests.OrderLayer;

// 030 PlatformClient against the order and authentication services of the stand-in server (a free
// loopback port), with the PlatformUrl app setting pointed there as a program's config would.
public class PlatformClientTests : IAsyncLifetime
{
    private const string Ann = "0a000000-0000-0000-0000-00000000000a", Bob = "0b000000-0000-0000-0000-00000000000b";
    private WebApplication _server;
    /// <summary>
    /// The fresh GUID in the name keeps the data files of concurrent or leftover runs apart, and
    /// DisposeAsync deletes the file afterwards.
    /// </summary>
    private readonly string _data = Path.Combine(Path.GetTempPath(), "platform-" + Guid.NewGuid().ToString("N") + ".json");

    public async Task InitializeAsync()
    {
        // Both users have RepNumber 101 and the same firm name, which the sharing test reads back
        // for each user.
        File.WriteAllText(_data, Newtonsoft.Json.JsonConvert.SerializeObject(new
        {
            platformusers = new[]
            {
                new { UserGuid = Ann, UserName = "ann", Password = "pw-a", FullName = "Ann Rep", Email = "ann@rep.test", RepNumber = "101", FirmName = "Rep One", Roles = "Rep" },
                new { UserGuid = Bob, UserName = "bob", Password = "pw-b", FullName = "Bob Rep", Email = "bob@rep.test", RepNumber = "101", FirmName = "Rep One", Roles = "Rep" },
            }
        }));
        // Port 0 lets the OS pick the port, so the bound address can only be read from
        // _server.Urls after StartAsync.
        _server = EcatCloudServer.Server.Build(["--urls", "http://127.0.0.1:0", "--data", _data]);
        await _server.StartAsync();
        var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        // The key is removed first because Add on an existing key joins the two values instead of
        // replacing the old one.
        config.AppSettings.Settings.Remove("PlatformUrl");
        config.AppSettings.Settings.Add("PlatformUrl", _server.Urls.First().TrimEnd('/'));
        config.Save();
        // Without the refresh, ConfigurationManager.AppSettings keeps returning the cached value
        // read before Save.
        ConfigurationManager.RefreshSection("appSettings");
    }

    public async Task DisposeAsync()
    {
        await _server.DisposeAsync();
        File.Delete(_data);
    }

    /// <summary>
    /// The same GUID goes on the transfer and on its header, and the single detail's OrdQty of 2 is
    /// the value the download check reads back.
    /// </summary>
    private static EcatOrderDto Order(Guid guid, string jobName) => new()
    {
        OrderGuid = guid,
        OrderHeader = new OrderHeaderDto { OrderGUID = guid, JobName = jobName, HFA = true },
        OrderDetails = { new OrderDetailDto { OrderDetailGUID = Guid.NewGuid(), ItemNo = 1, OrdQty = 2, Tag = "RTU-1" } },
    };

    [Fact]
    public async Task AuthenticatesUploadsDownloadsAndSharesAnOrder()
    {
        var ann = new PlatformClient();
        var auth = await ann.AuthenticateUserAsync("ann", "pw-a", "5.0", "test-pc");
        Assert.True(auth.IsValid);
        Assert.Equal("101", auth.RepNo);

        var guid = Guid.NewGuid();
        var up = await ann.UploadOrderAsync(new UploadOrderRequest { OrderTransfer = Order(guid, "School") });
        Assert.True(up.IsValid);
        // An empty DuplicatedEntities list means the GUID was new; the second test gets the list
        // back filled when another user reuses the GUID.
        Assert.Empty(up.DuplicatedEntities);

        var down = await ann.DownloadOrderByAsync(guid.ToString());
        Assert.Equal("School", down.Order.OrderHeader.JobName);
        Assert.Equal((short)2, Assert.Single(down.Order.OrderDetails).OrdQty);

        Assert.True((await ann.ShareOrderAsync(guid.ToString(), Bob)).IsValid);
        var users = (await ann.GetSharingUsers(guid.ToString())).Users;
        // Sorting makes the check independent of the order the server lists users in; the owner is
        // listed next to the user the order was shared with.
        Assert.Equal(["Ann Rep", "Bob Rep"], users.Select(u => u.FullName).Order());
        Assert.All(users, u => Assert.Equal(("101", "Rep One"), (u.RepNo, u.RepName)));

        // Bob's session needs a separate client, because signing in on ann's client would replace
        // her session.
        var bob = new PlatformClient();
        await bob.AuthenticateUserAsync("bob", "pw-b");
        Assert.Equal("School", (await bob.DownloadOrderByAsync(guid.ToString())).Order.OrderHeader.JobName);
    }

    [Fact]
    public async Task RefusesOrdersOutsideTheSession()
    {
        var ann = new PlatformClient();
        await ann.AuthenticateUserAsync("ann", "pw-a");
        var guid = Guid.NewGuid();
        await ann.UploadOrderAsync(new UploadOrderRequest { OrderTransfer = Order(guid, "School") });

        // Bob neither reads nor overwrites an order that was not shared with him.
        var bob = new PlatformClient();
        await bob.AuthenticateUserAsync("bob", "pw-b");
        var down = await bob.DownloadOrderByAsync(guid.ToString());
        Assert.False(down.IsValid);
        Assert.Null(down.Order);
        // Reusing ann's GUID is reported as a duplicate instead of overwriting her order.
        var dup = await bob.UploadOrderAsync(new UploadOrderRequest { OrderTransfer = Order(guid, "Other") });
        Assert.Equal(guid.ToString(), Assert.Single(dup.DuplicatedEntities).Guid);

        // A failed sign-in replaces Ann's session, so her next call goes out unauthorised.
        var failed = await ann.AuthenticateUserAsync("ann", "wrong");
        Assert.False(failed.IsValid);
        // An unauthorised call comes back as a result with IsUserAuthorized false, whereas a
        // malformed order id is expected to throw FormatException.
        Assert.False((await ann.DownloadOrderByAsync(guid.ToString())).IsUserAuthorized);
        await Assert.ThrowsAsync<FormatException>(() => ann.DownloadOrderByAsync("not-a-guid"));
    }
}
