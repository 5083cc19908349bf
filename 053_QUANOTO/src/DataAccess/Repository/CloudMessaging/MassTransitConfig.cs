using MassTransit;
using Microsoft.Extensions.DependencyInjection;
using QUANOTO.DataAccess.Repository.DataServices;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Helpers;

namespace QUANOTO.DataAccess.Repository.CloudMessaging
{
    /// <summary>
    /// Registers the cloud message bus (IBus) that the app's messaging worker starts and stops. The
    /// transport is MassTransit's in-memory one: the bus and its queues live in this process, so
    /// no environment needs a server, and the environment names no other transport. Its one queue
    /// (the post queue's name) hands each cloud write, one at a time in the order sent, to
    /// CloudWriteConsumer with the environment's eCat cloud service.
    /// </summary>
    public static class MassTransitConfig
    {
        public static void ConfigureMassTransit(IServiceCollection services, ApiEnvironmentEnum environment)
        {
            services.AddMassTransit(bus =>
            {
                bus.UsingInMemory((context, transport) =>
                {
                    transport.ReceiveEndpoint(new Uri(new UrlHelper(environment).EcatPostName).AbsolutePath, endpoint =>
                    {
                        endpoint.ConcurrentMessageLimit = 1;
                        endpoint.Consumer(() => new CloudWriteConsumer(new EcatHttpService(
                            context.GetRequiredService<IHttpClientFactory>().CreateClient(nameof(EcatHttpService)), environment)));
                    });
                    transport.ConfigureEndpoints(context);
                });
            });
        }
    }
}
