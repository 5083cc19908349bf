using System.Net;
using System.Net.Sockets;
using MassTransit;
using Microsoft.Extensions.DependencyInjection;
using QUANOTO.DataAccess.Repository.CloudMessaging;
using QUANOTO.DataAccess.Repository.DataServices;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Factories;
using QUANOTO.EcatCloud.Application.Models;
using QUANOTO.EcatCloud.Contracts.Request;
using Xunit;

namespace QUANOTO.Tests.EcatData;

/// <summary>
/// Cloud writes queued while the service is stopped stay queued until it has
/// taken them, and go again at the messaging worker's next poll, in order. A
/// delete of a job the service does not hold (404) has done its work and leaves the queue.
/// </summary>
[Collection("EcatData")]
public class QueuedWriteRetryTests(EcatServerFixture fx)
{
    [Fact]
    public async Task Writes_the_stopped_service_did_not_take_stay_queued_and_reach_it_in_order_at_the_next_poll()
    {
        var cloud = DataRepositoryFactory.GetEcatCloudApi(fx.Cache, new EcatHttpService(new HttpClient(), ApiEnvironmentEnum.dev));
        var queue = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EcatQueueService");
        var before = Directory.Exists(queue) ? Directory.GetFiles(queue) : [];
        string school = Guid.NewGuid().ToString(), clinic = Guid.NewGuid().ToString();
        // The queue's order is its files' creation times, whose tick here is a few milliseconds.
        await cloud.CreateSnapshotJob(new ForecastingSnapshotJob { JobUniqueId = school, JobName = "School" });
        await Task.Delay(20);
        await cloud.CreateSnapshotJob(new ForecastingSnapshotJob { JobUniqueId = clinic, JobName = "Clinic" });
        await Task.Delay(20);
        await cloud.UpdateSnapshotJob([new UpdateSnapshotReguest_V2 { JobUniqueId = school, Approval1 = 1 }]);
        var mine = Directory.GetFiles(queue).Except(before).ToList();

        // The worker's first try finds the service stopped (nothing listens on its loopback port);
        // from the next poll on the service is the stand-in server.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var stopped = $"http://127.0.0.1:{((IPEndPoint)probe.LocalEndpoint).Port}/";
        probe.Stop();
        int tries = 0;
        bool queuedAtRetry = false;
        var services = new ServiceCollection().AddHttpClient();
        services.AddHttpClient(nameof(EcatHttpService), c =>
        {
            c.BaseAddress = new Uri(++tries == 1 ? stopped : fx.BaseUrl + "/");
            if (tries == 2)
                queuedAtRetry = mine.All(File.Exists);
        });
        await SendQueued(services, mine);

        Assert.True(queuedAtRetry);
        Assert.DoesNotContain(mine, File.Exists);
        var jobs = (await cloud.GetAllSnapshotJobs())!.Where(j => j.JobUniqueId == school || j.JobUniqueId == clinic);
        Assert.Equal([("School", (int?)1), ("Clinic", null)], jobs.Select(j => (j.JobName, j.Approval1)));
    }

    [Fact]
    public async Task A_delete_the_service_answers_404_leaves_the_queue_and_the_telemetry_after_it_is_sent()
    {
        var cloud = DataRepositoryFactory.GetEcatCloudApi(fx.Cache, new EcatHttpService(new HttpClient(), ApiEnvironmentEnum.dev));
        var queue = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EcatQueueService");
        var before = Directory.Exists(queue) ? Directory.GetFiles(queue) : [];
        var id = Guid.NewGuid().ToString();
        await cloud.DeleteWorkingJob(id);
        await Task.Delay(20);
        await cloud.CreateTelemetryRecordAsync(TelemetryFactory.Create("ann@rep.test", "Login", "after-" + id, null));
        var mine = Directory.GetFiles(queue).Except(before).ToList();

        await SendQueued(new ServiceCollection().AddHttpClient(), mine);

        Assert.DoesNotContain(mine, File.Exists);
        Assert.Contains(await cloud.GetTelemetryRecordsByEmailAddressAsync("ann@rep.test"), r => r.EventDetail == "after-" + id);
    }

    /// <summary>The worker as the app starts it, on the bus the app configures, until the files have left the queue (30 s at most).</summary>
    private static async Task SendQueued(IServiceCollection services, List<string> mine)
    {
        MassTransitConfig.ConfigureMassTransit(services, ApiEnvironmentEnum.dev);
        await using var provider = services.BuildServiceProvider();
        var worker = new MessagingWorker(provider.GetRequiredService<IBus>());
        await worker.StartAsync(default);
        try
        {
            for (int i = 0; i < 300 && mine.Any(File.Exists); i++)
                await Task.Delay(100);
        }
        finally
        {
            await worker.StopAsync(default);
        }
    }
}
