using System.Net;
using MassTransit;
using QUANOTO.DataAccess.Repository.DataServices;
using QUANOTO.DataAccess.Repository.Models.MessagingService.Contracts;

namespace QUANOTO.DataAccess.Repository.CloudMessaging
{
    /// <summary>
    /// The receiving end of the cloud write queue: each queued write goes on to its address (URI)
    /// on the eCat cloud service, a delete as a DELETE and the others as a POST of what they carry.
    /// A taken write is answered (CloudWriteTaken, which the messaging worker waits for), as is a
    /// delete of what the service does not hold; a refused write faults the message.
    /// </summary>
    public class CloudWriteConsumer :
        IConsumer<SubmitSnapShotJob>, IConsumer<SubmitWorkingJob>, IConsumer<SubmitTelemetry>, IConsumer<SubmitUpdateSnapshotReguest>,
        IConsumer<DeleteSnapshotJob>, IConsumer<DeleteWorkingJob>, IConsumer<SubmitFileDefinitions>, IConsumer<SubmitPatchFiles>
    {
        private readonly IEcatHttpService _ecatHttpService;

        public CloudWriteConsumer(IEcatHttpService ecatHttpService)
        {
            _ecatHttpService = ecatHttpService;
        }

        public Task Consume(ConsumeContext<SubmitSnapShotJob> context) => Post(context, context.Message.URI, context.Message.SnapshotJob);

        public Task Consume(ConsumeContext<SubmitWorkingJob> context) => Post(context, context.Message.URI, context.Message.WorkingJob);

        public Task Consume(ConsumeContext<SubmitTelemetry> context) => Post(context, context.Message.URI, context.Message.Telemetry);

        public Task Consume(ConsumeContext<SubmitUpdateSnapshotReguest> context) => Post(context, context.Message.URI, context.Message.UpdateSnapshotJobs);

        public Task Consume(ConsumeContext<SubmitFileDefinitions> context) => Post(context, context.Message.URI, context.Message.FilesDefinitions);

        public Task Consume(ConsumeContext<SubmitPatchFiles> context) => Post(context, context.Message.URI, context.Message.PatchFiles);

        public Task Consume(ConsumeContext<DeleteSnapshotJob> context) => Delete(context, context.Message.URI);

        public Task Consume(ConsumeContext<DeleteWorkingJob> context) => Delete(context, context.Message.URI);

        private async Task Post(ConsumeContext context, string uri, object content)
        {
            using var response = await _ecatHttpService.Post(uri, content, context.CancellationToken);
            response.EnsureSuccessStatusCode();
            await context.RespondAsync(new CloudWriteTaken());
        }

        private async Task Delete(ConsumeContext context, string uri)
        {
            using var response = await _ecatHttpService.Delete(uri, context.CancellationToken);
            // A job the service does not hold (404) is as good as deleted.
            if (response.StatusCode != HttpStatusCode.NotFound)
                response.EnsureSuccessStatusCode();
            await context.RespondAsync(new CloudWriteTaken());
        }
    }

    /// <summary>
    /// The answer to a cloud write that the service took.
    /// </summary>
    public class CloudWriteTaken
    {
    }
}
