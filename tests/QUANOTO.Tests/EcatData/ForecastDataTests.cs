/*
 * Walks forecast data end to end. The cloud repository's create, delete and update calls and a
 * telemetry record are first queued as files. The app's MessagingWorker is then started on the bus
 * MassTransitConfig sets up, and the test polls the cloud until every write shows up. The final
 * check also proves the worker removed the queued files it sent.
 */
using MassTransit;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using QUANOTO.DataAccess.Repository.CloudMessaging;
using QUANOTO.DataAccess.Repository.DataServices;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Factories;
using QUANOTO.DataAccess.Repository.Helpers;
using QUANOTO.DataAccess.Repository.Models.MessagingService;
using QUANOTO.EcatCloud.Application.Models;
using QUANOTO.EcatCloud.Contracts.Request;
using Xunit;

namespace QUANOTO.Tests.EcatData;

/// <summary>
/// Forecast snapshot and working jobs, their approval and a telemetry record: written as queued
/// tasks, sent to the stand-in server by the app's messaging worker, and read back through the
/// cloud repository.
/// </summary>
[Collection("EcatData")]
public class ForecastDataTests(EcatServerFixture fx)
{
    [Fact]
    public async Task Queued_forecast_jobs_approval_and_telemetry_are_sent_by_the_worker_and_read_back()
    {
        var http = new EcatHttpService(new HttpClient(), ApiEnvironmentEnum.dev);
        var cloud = DataRepositoryFactory.GetEcatCloudApi(fx.Cache, http);
        var id = Guid.NewGuid().ToString();
        // A second job is created and then deleted so the test can see a delete reach the server
        // after its create.
        var gone = Guid.NewGuid().ToString();
        await cloud.CreateSnapshotJob(new ForecastingSnapshotJob { JobUniqueId = id, JobName = "School" });
        await cloud.CreateWorkingJob(new ForecastingWorkingJob { JobUniqueId = id, JobName = "School" });
        await cloud.CreateSnapshotJob(new ForecastingSnapshotJob { JobUniqueId = gone, JobName = "Clinic" });
        // The queue's order is its files' creation times, whose tick here is a few milliseconds.
        await Task.Delay(20);
        await cloud.DeleteSnapshotJob(gone);
        await cloud.UpdateSnapshotJob([new UpdateSnapshotReguest_V2 { JobUniqueId = id, Approval1 = 1, Approval1ClientID = "ann" }]);
        await cloud.CreateTelemetryRecordAsync(TelemetryFactory.Create("ann@rep.test", "Login", "sent-" + id, null));

        // Telemetry matches too, since its detail embeds id; files from other tests do not.
        bool Mine(PostTask t) => JObject.FromObject(t.PayLoad).ToString().Contains(id) || JObject.FromObject(t.PayLoad).ToString().Contains(gone);
        // Ordering by TimeStamp must reproduce the calls' order, including the delete after the
        // create of the job it removes.
        Assert.Equal([PostTaskEnum.SubmitSnapShotJob, PostTaskEnum.SubmitWorkingJob, PostTaskEnum.SubmitSnapShotJob, PostTaskEnum.DeleteSnapShotJob,
            PostTaskEnum.SubmitUpdateSnapshotReguest, PostTaskEnum.SubmitTelemetry], FileHelper.ReadFiles().Where(Mine).OrderBy(t => t.TimeStamp).Select(t => t.PostTaskEnum));

        // The worker as the app starts it, on the bus the app configures.
        var services = new ServiceCollection().AddHttpClient();
        MassTransitConfig.ConfigureMassTransit(services, ApiEnvironmentEnum.dev);
        await using var provider = services.BuildServiceProvider();
        var worker = new MessagingWorker(provider.GetRequiredService<IBus>());
        // Started only after the files are checked, so the worker cannot send them before the
        // queue order is asserted.
        await worker.StartAsync(default);
        async Task<(string?, int?, string?, bool, bool, bool)> Listed()
        {
            var job = await cloud.GetSnapshotJobByJobUniqueId(id);
            return (job?.JobName, job?.Approval1, job?.Approval1ClientID, await cloud.GetWorkingJobByJobUniqueId(id) is not null,
                await cloud.GetSnapshotJobByJobUniqueId(gone) is null, (await cloud.GetTelemetryRecordsByEmailAddressAsync("ann@rep.test")).Any(r => r.EventDetail.Contains("sent-" + id)));
        }
        var listed = await Listed();
        try
        {
            // Polls up to 300 times at 100 ms, about 30 seconds, stopping early once every value
            // matches.
            for (int i = 0; i < 300 && listed != ("School", 1, "ann", true, true, true); i++)
            {
                await Task.Delay(100);
                listed = await Listed();
            }
        }
        finally
        {
            // The finally block stops the worker even when a read in the loop throws.
            await worker.StopAsync(default);
        }

        Assert.Equal(("School", 1, "ann", true, true, true), listed);
        // No queued file for these jobs remains once the worker has sent them.
        Assert.DoesNotContain(FileHelper.ReadFiles(), Mine);
    }
}
