using MassTransit;

namespace QUANOTO.DataAccess.Repository.CloudMessaging
{
    /// <summary>
    /// Starts and stops the cloud message bus; the app starts it when the network comes online and
    /// stops it when the network goes offline or the app exits.
    /// </summary>
    public class MessagingWorker
    {
        private readonly IBusControl _busControl;

        public MessagingWorker(IBus bus)
        {
            _busControl = bus as IBusControl
                ?? throw new ArgumentException("The bus cannot be started or stopped.", nameof(bus));
        }

        public Task StartAsync(CancellationToken cancellationToken)
        {
            return _busControl.StartAsync(cancellationToken);
        }

        public Task StopAsync(CancellationToken cancellationToken)
        {
            return _busControl.StopAsync(cancellationToken);
        }
    }
}
