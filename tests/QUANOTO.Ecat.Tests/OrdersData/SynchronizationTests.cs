/*
 * Exercises order synchronisation and the rep service against a separate server process started
 * for each test. InitializeAsync writes the seed users, pricing agreements and required job fields
 * to a temp JSON file, starts the server on the one shared loopback address with that file, and
 * waits until it answers. It then points the service settings at the server and opens a fresh
 * orders database copy; DisposeAsync undoes these steps. The tests sign in through
 * SynchronizationServices, which keeps the signed-in user's credentials for later calls, and check
 * uploads, sharing, comments, downloads, hub notifications and rep service lookups.
 */
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using QUANOTO.Ecat.Orders.Data;
using QUANOTO.Ecat.Orders.Data.OrderService;
using QUANOTO.Setting;
using Xunit;
using Job = QUANOTO.Ecat.Orders.Data.RepService.Job;

namespace QUANOTO.Ecat.Tests.OrdersData;

// 038's synchronisation with the order and authentication services and the rep service, on the
// stand-in server (its own process on a free loopback port) that the settings point at.
[Collection("OrdersData")]
public class SynchronizationTests : IAsyncLifetime
{
    /// <summary>
    /// Fixed GUIDs for the two seeded users let tests compare owners and sharers; their first bytes
    /// differ, so sorting by GUID puts the first user first.
    /// </summary>
    private static readonly Guid Ann = Guid.Parse("0a000000-0000-0000-0000-00000000000a"), Bob = Guid.Parse("0b000000-0000-0000-0000-00000000000b");
    private readonly string _data = Path.Combine(Path.GetTempPath(), "sync-" + Guid.NewGuid().ToString("N") + ".json");
    private Process _server;
    // One loopback port for the test run: the signed-in user's hub connection, made once a process,
    // keeps the address it was made with.
    private static readonly string _url = FreeUrl();
    private OrderServicesTests _orders;

    public async Task InitializeAsync()
    {
        // Both users share a rep number and firm, the two agreements differ in description and
        // activation code, and the required job fields are what ValidateOrder checks.
        File.WriteAllText(_data, Newtonsoft.Json.JsonConvert.SerializeObject(new
        {
            platformusers = new[]
            {
                new { UserGuid = Ann, UserName = "ann", Password = "pw-a", FullName = "Ann Rep", Email = "ann@rep.test", RepNumber = "101", FirmName = "Rep One", Roles = "Rep" },
                new { UserGuid = Bob, UserName = "bob", Password = "pw-b", FullName = "Bob Rep", Email = "bob@rep.test", RepNumber = "101", FirmName = "Rep One", Roles = "Rep" },
            },
            spas = new[]
            {
                new { SPANumber = "SPA-1", ActivationCode = "ACT-1", Site = "TUL", Description = "Rooftop school discount" },
                new { SPANumber = "SPA-2", ActivationCode = "ACT-2", Site = "TUL", Description = "Chiller hospital discount" },
            },
            requiredjobfields = new[] { "JobName", "CustomerNumber" },
        }));
        var url = _url;
        // The server's build sits beside this one: stubs/EcatCloudServer/bin/<configuration>/net10.0.
        var configuration = new DirectoryInfo(AppContext.BaseDirectory).Parent!.Name;
        var dll = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../stubs/EcatCloudServer/bin", configuration, "net10.0/EcatCloudServer.dll"));
        _server = Process.Start(new ProcessStartInfo("dotnet") { ArgumentList = { dll, "--urls", url, "--data", _data }, UseShellExecute = false });
        using var http = new HttpClient();
        // Polls up to 100 times, 100 ms apart, until the server answers; any response counts,
        // since PostAsync does not throw for an error status code. Once the limit is reached or
        // the process has exited, the filter stops catching and the exception fails setup.
        for (var i = 0; ; i++)
        {
            try { await http.PostAsync(url + "/ECATRepWs/ECATRepService.asmx", new StringContent("")); break; }
            catch (HttpRequestException) when (i < 100 && !_server.HasExited) { await Task.Delay(100); }
        }
        SettingHelper.BaseServiceUrl = url;
        SettingHelper.OrderServiceHubUrl = url;
        QUANOTO.Ecat.Orders.Data.Properties.Settings.Default["QUANOTO_Ecat_Orders_Data_RepService_ECATRepService"] = url + "/ECATRepWs/ECATRepService.asmx";
        // A new instance copies a fresh orders database and re-points the connection group, so
        // each test starts with an empty store.
        _orders = new OrderServicesTests();
    }

    /// <summary>
    /// Asks the system for a free port by binding port 0, reads the port it chose, then releases it
    /// for the server to take.
    /// </summary>
    private static string FreeUrl()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        var url = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}";
        listener.Stop();
        return url;
    }

    public async Task DisposeAsync()
    {
        _orders.Dispose();
        // The orders database is released first; the server is then killed and awaited so its
        // process has ended before its data file is deleted.
        _server.Kill();
        await _server.WaitForExitAsync();
        File.Delete(_data);
    }

    [Fact]
    public async Task Order_IsUploadedSharedCommentedAndDownloadedByTheUserItIsSharedWith()
    {
        // A wrong password is refused, while the right one makes the first user the current
        // credentials that later calls run as.
        Assert.False(SynchronizationServices.AuthenticateUser("ann", "wrong").IsValid);
        var ann = SynchronizationServices.AuthenticateUser("ann", "pw-a");
        Assert.True(ann.IsValid);
        Assert.Equal(Ann, SynchronizationServices.AuthenticationCredentials.UserGuid);

        var orderGuid = Guid.NewGuid();
        OrderServicesTests.NewOrder(orderGuid, "Clinic");
        Assert.True(await SynchronizationServices.ProcessUploadingOrderTransferAsync(orderGuid, true));

        Assert.True(SynchronizationServices.SaveShareOrderUsers(new List<Guid> { orderGuid },
            new List<UserGetBySharedOrderResult> { new() { UserId = Bob, AccessLevel = "ReadOnly" } }).IsValid);
        var users = SynchronizationServices.GetShareOrderUsers(new List<Guid> { orderGuid }).Users;
        // After ordering by the fixed GUIDs, the user who shared the order is still its owner and
        // the added user is not.
        Assert.Equal(new[] { (Ann, true), (Bob, false) }, users.Select(u => (u.UserId, u.IsCurrentOwner)).OrderBy(u => u.UserId));

        Assert.True(SynchronizationServices.AddComment(orderGuid, "Crane on site at 7").IsValid);

        // Signing in as the second user switches the credentials, so the queue and comments below
        // are read as that user.
        Assert.True(SynchronizationServices.AuthenticateUser("bob", "pw-b").IsValid);
        var queue = SynchronizationServices.GetPendingOrderDownloadQueue();
        // Tuple items are evaluated left to right, so the second queue call runs after the first
        // and finds the queue empty: fetching the queue takes the order off it.
        Assert.Equal(("Clinic", 0), (Assert.Single(queue.OrderTransfers).OrderHeader.JobName, SynchronizationServices.GetPendingOrderDownloadQueue().OrderTransfers.Length));
        var comment = Assert.Single(SynchronizationServices.GetComments(orderGuid).Comments);
        Assert.Equal(("Crane on site at 7", Ann), (comment.Message, comment.CreatedBy));
        // Only the owner may share the order on.
        Assert.False(SynchronizationServices.SaveShareOrderUsers(new List<Guid> { orderGuid },
            new List<UserGetBySharedOrderResult> { new() { UserId = Ann } }).IsValid);
    }

    // Bob, on his own machine, uploads an order and shares it with Ann: the service's hub tells Ann's
    // signed-in eCat, which downloads the order into its database and keeps the notification.
    [Fact]
    public async Task Order_SharedWithTheSignedInUser_IsDownloadedThroughTheHub()
    {
        var orderGuid = Guid.NewGuid();
        OrderServicesTests.NewOrder(orderGuid, "Depot");
        // The transfer is taken while the order exists; the database copy is then replaced, so the
        // order is gone locally and can only come back through the hub.
        var transfer = OrderServices.GetOrderTransferBy(orderGuid);
        _orders.Dispose();
        _orders = new OrderServicesTests();
        Assert.Equal(0, OrderServices.GetJobIdFromOrderGuid(orderGuid));

        var stored = new TaskCompletionSource();
        // Subscribing before sign-in means the notification cannot be missed, and TrySetResult
        // tolerates the event firing more than once.
        SynchronizationServices.OnNotificationUpdated += (_, _) => stored.TrySetResult();
        Assert.True(SynchronizationServices.AuthenticateUser("ann", "pw-a").IsValid);
        // The hub connects in the background after sign-in, so this waits up to ten seconds for
        // the connected status.
        for (var i = 0; i < 100 && NotificationService.Instance.MyHubStatus != "(Connected)"; i++) await Task.Delay(100);
        Assert.Equal("(Connected)", NotificationService.Instance.MyHubStatus);

        using var http = new HttpClient();
        // Posts JSON straight to the server, acting as the other user outside this process's
        // signed-in session.
        async Task<Newtonsoft.Json.Linq.JObject> Post(string call, object body) => Newtonsoft.Json.Linq.JObject.Parse(await (await http.PostAsync($"{_url}/{call}",
            new StringContent(Newtonsoft.Json.JsonConvert.SerializeObject(body), System.Text.Encoding.UTF8, "application/json"))).Content.ReadAsStringAsync());
        var token = (string)(await Post("AuthenticationService.svc/AuthenticateUser", new { UserName = "bob", Password = "pw-b" }))["AuthenticationToken"];
        Assert.True((bool)(await Post("OrderService.svc/OrderUpload", new { UserGuid = Bob, AuthenticationToken = token, OrderTransfer = transfer }))["IsValid"]);
        Assert.True((bool)(await Post("OrderService.svc/SaveSharedOrderUser", new { UserGuid = Bob, AuthenticationToken = token, OrderGuids = new[] { orderGuid }, Users = new[] { new { UserId = Ann } } }))["IsValid"]);

        // The hub's handler writes through the shared order connection on its own thread; the test
        // reads it only once the handler has stored the notification, its last write.
        await stored.Task.WaitAsync(TimeSpan.FromSeconds(10));
        var job = OrderServices.GetJobByJobID(OrderServices.GetJobIdFromOrderGuid(orderGuid)).Rows[0];
        Assert.Equal("Depot", job["JobName"]);
        Assert.Equal("Bob Rep shared the order with you.", QUANOTO.Connection.ConnectionGroup.OrderConnection.CreateDataTable("SELECT Message FROM Notification").Rows[0][0]);
    }

    [Fact]
    public void RepService_FindsSpecialPricingAgreementsAndValidatesAJob()
    {
        // Matching ignores case: "rooftop" finds the agreement whose description starts with
        // "Rooftop" and skips the chiller agreement.
        var spa = Assert.Single(RepServices.GetWebSPAs("rooftop", "TUL"));
        Assert.Equal("SPA-1", spa.SPANumber);
        Assert.Equal("Chiller hospital discount", RepServices.GetSpa("SPA-2", "ACT-2", "TUL").Description);
        // The right agreement number combined with another agreement's activation code gives null.
        Assert.Null(RepServices.GetSpa("SPA-2", "ACT-1", "TUL"));

        // Each missing required field becomes one issue coded with the field's name; the job name
        // is set, so only the customer number is reported.
        var issue = Assert.Single(RepServices.ValidateOrder(new Job { JobName = "Clinic" }).Issues);
        Assert.Equal(("CustomerNumber", "CustomerNumber is required."), (issue.Code, issue.Description));
        // A valid job may come back with a null issue list, so that case is treated as empty.
        Assert.Empty(RepServices.ValidateOrder(new Job { JobName = "Clinic", CustomerNumber = "C-1" }).Issues ?? []);
    }
}
