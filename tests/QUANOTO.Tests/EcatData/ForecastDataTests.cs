using Newtonsoft.Json.Linq;
using QUANOTO.DataAccess.Repository.DataServices;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Factories;
using QUANOTO.DataAccess.Repository.Helpers;
using QUANOTO.DataAccess.Repository.Models.MessagingService;
using QUANOTO.EcatCloud.Application.Models;
using Xunit;

namespace QUANOTO.Tests.EcatData;

/// <summary>
/// Forecast snapshot and working jobs: written as queued tasks, delivered to the stand-in server
/// as the messaging worker posts them, and read back through the cloud repository.
/// </summary>
[Collection("EcatData")]
public class ForecastDataTests(EcatServerFixture fx)
{
    [Fact]
    public async Task Forecast_jobs_are_queued_delivered_and_read_back_and_a_delete_is_queued_as_a_delete()
    {
        var http = new EcatHttpService(new HttpClient(), ApiEnvironmentEnum.dev);
        var cloud = DataRepositoryFactory.GetEcatCloudApi(fx.Cache, http);
        var id = Guid.NewGuid().ToString();
        await cloud.CreateSnapshotJob(new ForecastingSnapshotJob { JobUniqueId = id, JobName = "School" });
        await cloud.CreateWorkingJob(new ForecastingWorkingJob { JobUniqueId = id, JobName = "School" });
        await cloud.DeleteSnapshotJob(id);

        var mine = FileHelper.ReadFiles().Where(t => JObject.FromObject(t.PayLoad).ToString().Contains(id)).OrderBy(t => t.TimeStamp).ToList();
        Assert.Equal([PostTaskEnum.SubmitSnapShotJob, PostTaskEnum.SubmitWorkingJob, PostTaskEnum.DeleteSnapShotJob], mine.Select(t => t.PostTaskEnum));
        // The worker posts each submitted job to its URI.
        foreach (var task in mine.Take(2).Select(t => JObject.FromObject(t.PayLoad)))
            Assert.True((await http.Post(task["URI"]!.ToString(), task["SnapshotJob"] ?? task["WorkingJob"])).IsSuccessStatusCode);

        Assert.Equal("School", (await cloud.GetSnapshotJobByJobUniqueId(id))!.JobName);
        Assert.Equal(id, (await cloud.GetWorkingJobByJobUniqueId(id))!.JobUniqueId);
        Assert.Contains(await cloud.GetAllSnapshotJobs(), j => j.JobUniqueId == id);
        Assert.Null(await cloud.GetWorkingJobByJobUniqueId(Guid.NewGuid().ToString()));
    }
}
