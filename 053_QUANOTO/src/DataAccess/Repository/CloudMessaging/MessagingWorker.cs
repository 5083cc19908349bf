using MassTransit;
using Newtonsoft.Json.Linq;
using QUANOTO.DataAccess.Repository.Helpers;
using QUANOTO.DataAccess.Repository.Models.MessagingService;
using QUANOTO.DataAccess.Repository.Models.MessagingService.Contracts;

namespace QUANOTO.DataAccess.Repository.CloudMessaging
{
    /// <summary>
    /// Starts and stops the cloud message bus; the app starts it when the network comes online and
    /// stops it when the network goes offline or the app exits. While it runs, it sends the cloud
    /// writes queued as files (FileHelper), oldest first, each on the bus to its address, removes
    /// each file once the consumer answers that the service took it, and looks for new ones every
    /// few seconds; a write not taken stays queued, with those after it, until the next look.
    /// </summary>
    public class MessagingWorker
    {
        private static readonly TimeSpan PollInterval = TimeSpan.FromSeconds(5);
        private readonly IBusControl _busControl;
        private CancellationTokenSource? _stopping;
        private Task? _sending;

        public MessagingWorker(IBus bus)
        {
            _busControl = bus as IBusControl
                ?? throw new ArgumentException("The bus cannot be started or stopped.", nameof(bus));
        }

        public async Task StartAsync(CancellationToken cancellationToken)
        {
            await _busControl.StartAsync(cancellationToken);
            _stopping = new CancellationTokenSource();
            _sending = Task.Run(() => SendQueuedAsync(_stopping.Token));
        }

        public async Task StopAsync(CancellationToken cancellationToken)
        {
            _stopping?.Cancel();
            if (_sending is not null)
                await _sending.WaitAsync(cancellationToken);
            await _busControl.StopAsync(cancellationToken);
        }

        private async Task SendQueuedAsync(CancellationToken token)
        {
            try
            {
                while (true)
                {
                    try
                    {
                        while (FileHelper.Exist())
                        {
                            token.ThrowIfCancellationRequested();
                            var message = Message(FileHelper.ReadLastFile());
                            if (message is not null)
                                await Send((dynamic)message, token);
                            FileHelper.DeleteTheFirstFile();
                        }
                    }
                    catch (Exception ex) when (ex is not OperationCanceledException)
                    {
                        Serilog.Log.Warning(ex, "[Messaging] Sending the queued cloud writes failed; they are tried again later.");
                    }
                    await Task.Delay(PollInterval, token);
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        /// <summary>
        /// Sends the write as a request and waits for the consumer's answer; a write the service
        /// refused faults the request, so it throws here.
        /// </summary>
        private Task Send<T>(T message, CancellationToken token) where T : class
            => _busControl.CreateRequestClient<T>().GetResponse<CloudWriteTaken>(message, token);

        /// <summary>
        /// The queued task's contract, by its kind; a delete carries only its address. A kind with
        /// no contract (an install file) has nothing to send.
        /// </summary>
        private static object? Message(PostTask task)
        {
            var payload = JObject.FromObject(task.PayLoad);
            return task.PostTaskEnum switch
            {
                PostTaskEnum.SubmitSnapShotJob => payload.ToObject<SubmitSnapShotJob>(),
                PostTaskEnum.SubmitWorkingJob => payload.ToObject<SubmitWorkingJob>(),
                PostTaskEnum.SubmitTelemetry => payload.ToObject<SubmitTelemetry>(),
                PostTaskEnum.SubmitUpdateSnapshotReguest => payload.ToObject<SubmitUpdateSnapshotReguest>(),
                PostTaskEnum.DeleteSnapShotJob => payload.ToObject<DeleteSnapshotJob>(),
                PostTaskEnum.DeleteWorkingJob => payload.ToObject<DeleteWorkingJob>(),
                PostTaskEnum.SubmitFileDefinitions => payload.ToObject<SubmitFileDefinitions>(),
                PostTaskEnum.SubmitPatchFiles => payload.ToObject<SubmitPatchFiles>(),
                _ => null,
            };
        }
    }
}
