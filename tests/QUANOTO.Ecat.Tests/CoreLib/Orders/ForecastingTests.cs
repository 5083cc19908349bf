using System.Diagnostics;
using System.Net.Http.Json;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Helpers;
using QUANOTO.DataAccess.Repository.Models.MessagingService;
using QUANOTO.DataAccess.Repository.Models.CRMModels.Models;
using QUANOTO.Ecat.CoreLib;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.DataContexts;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.CoreLib.Models.Forecasting;
using QUANOTO.EcatCloud.Application.Models;
using QUANOTO.Ecat.CoreLib.ViewModels.Forecasting;
using QUANOTO.Ecat.Interfaces;
using Xunit;

namespace QUANOTO.Ecat.Tests.CoreLib.Orders;

/// <summary>
/// The forecasting screen of a forecaster, against the cloud stand-in (its own process on the
/// loopback port that the shipped cache database's service rows name).
/// </summary>
[Collection("CoreLibProcessState")]
public class ForecastingTests
{
    [Fact]
    public void A_snapshot_job_spreads_its_forecast_over_every_line_and_a_job_without_a_total_keeps_its_lines()
    {
        // A 1000 job forecast at 1200 in three lines: each line is 20% up.
        var job = new ForecastJob { Model = new ForecastingSnapshotJob { JobTotal = 1000m, ForecastTotal = 1200m,
            ForecastingLineItems = [new() { Id = 1, Total = 300m }, new() { Id = 2, Total = 500m }, new() { Id = 3, Total = 200m }] } };
        Assert.Equal([360m, 600m, 240m], job.ForecastLineItems.Select(i => i.ForecastTotal));

        // A forecast entered on a job of two lines with no total, and the job loaded again.
        var free = new ForecastJob { Model = new ForecastingSnapshotJob { JobTotal = 0m, ForecastTotal = 0m,
            ForecastingLineItems = [new() { Id = 1, Total = 0m }, new() { Id = 2, Total = 0m }] } };
        free.ForecastedTotal = 500m;
        Assert.Equal([0m, 0m], new ForecastJob { Model = free.Model }.ForecastLineItems.Select(i => i.ForecastTotal ?? 0m));
    }

    [Fact]
    public async Task A_forecaster_sees_their_snapshot_jobs_and_their_approval_is_queued_for_the_cloud()
    {
        using var h = new OrdersHarness();
        // The shipped cache database's service rows point the cloud at this machine's port 5080.
        const string url = "http://127.0.0.1:5080";
        var configuration = new DirectoryInfo(AppContext.BaseDirectory).Parent!.Name;
        var dll = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../stubs/EcatCloudServer/bin", configuration, "net10.0/EcatCloudServer.dll"));
        var data = Path.Combine(h.Dir, "server.json");
        File.WriteAllText(data, """{ "clients": { "ecat-client": "ecat-secret" } }""");
        using var server = Process.Start(new ProcessStartInfo("dotnet") { ArgumentList = { dll, "--urls", url, "--data", data }, UseShellExecute = false })!;
        try
        {
            // The cloud's snapshot of the forecaster's job, as the messaging worker posted it.
            using var http = new HttpClient();
            HttpResponseMessage token = null!;
            for (var i = 0; ; i++)
            {
                try { token = await http.PostAsync(url + "/oauth2/token", new FormUrlEncodedContent(new Dictionary<string, string> { ["client_id"] = "ecat-client", ["client_secret"] = "ecat-secret" })); break; }
                catch (HttpRequestException) when (i < 100 && !server.HasExited) { await Task.Delay(100); }
            }
            http.DefaultRequestHeaders.Authorization = new("Bearer", (await token.Content.ReadFromJsonAsync<Dictionary<string, object>>())!["access_token"].ToString());
            var job = new { JobUniqueId = "7~g7", JobName = "School", ForecasterEmail = "ann@rep.test", Rep1AccountID = "101", IsForecasted = 1, Approval1 = 0, Approval2 = 0,
                ForecastedOrderDate = "2027-01-15", ForecastedRequestedShipDate = "2027-03-01", ForecastTotal = 5000m, JobTotal = 5000m };
            (await http.PostAsJsonAsync(url + "/api/snapshotjobs", job)).EnsureSuccessStatusCode();

            string cache = Path.Combine(h.Dir, "aaoncache.db");
            File.Copy(Path.Combine(AppContext.BaseDirectory, "data", "aaoncache.db"), cache);
            DataService.CacheDataContext = new QUANOTODataContext { DataContextType = DataContextTypes.File, URI = cache };
            var user = (QuanotoUser)QuanotoUser.GetInstance();
            user.IsForeCaster = true;
            using var provider = new ServiceCollection().AddSingleton<IQuanotoUser>(user).AddSingleton<IMessageBoxService>(h.Ui).AddHttpClient().BuildServiceProvider();
            AppService.GetInstance().ServiceProvider = provider;
            CacheDb.Initialize(DataService.CacheDataContext, provider);
            // The user's contact, the rep contacts and the regions the sign-in reads from the CRM,
            // with the user's own region.
            var rep = new RepFirmRecord { AccountNumber = "101", Name = "Rep One" };
            StaticData.UserContactRecord = new ContactRecord { ContactId = "ann", EmailAddress = "ann@rep.test", Name = "Ann", AccountNumber = "101", RepFirmRecord = rep };
            StaticData.RepContactRecords = [StaticData.UserContactRecord];
            StaticData.RSMContactRecords = [new() { RegionName = "South", RegionalManagerName = "Rita", RegionalManagerEmail = "rm@rep.test", AccountIds = ["101"] }];
            StaticData.RegionalSalesManager = StaticData.RSMContactRecords[0];

            _ = System.Windows.Application.Current ?? new System.Windows.Application();
            var vm = new ForecastingViewModel { NavigationService = new OrderListTests.Nav() };
            for (int i = 0; i < 200 && (vm.IsLoading || vm.IsBusy); i++)
                await Task.Delay(50);
            var shown = vm.ForecastRegions.Single().ForecastOffices.Single();
            Assert.Equal(("South", "Rep One", "School"), (vm.ForecastRegions[0].RegionName, shown.OfficeName, shown.ForecastJobs.Single().Model.JobName));
            Assert.True(vm.CanApproveForecast);

            // Approve: the jobs take the forecaster's level and the update is queued for the cloud.
            // A queue file that the approval is still writing has no line yet: read the queue again.
            var queue = () => { while (true) try { return FileHelper.ReadFiles(); } catch (ArgumentNullException) { Thread.Sleep(20); } };
            int queued = queue().Count;
            vm.ApproveForecastCmd.Execute(null);
            for (int i = 0; i < 200 && queue().Count == queued; i++)
                await Task.Delay(50);
            Assert.Contains("Approve this forecast?", h.Ui.Shown);
            var update = queue().Where(t => t.PostTaskEnum == PostTaskEnum.SubmitUpdateSnapshotReguest)
                .Select(t => JsonConvert.SerializeObject(t.PayLoad)).Last(p => p.Contains("7~g7"));
            Assert.Contains("\"Approval1\":1", update);
            Assert.Contains("\"Approval1ClientID\":\"ann\"", update);
        }
        finally
        {
            ((QuanotoUser)QuanotoUser.GetInstance()).IsForeCaster = false;
            server.Kill();
            await server.WaitForExitAsync();
        }
    }
}
