using MassTransit;
using Microsoft.Extensions.DependencyInjection;
using QUANOTO.DataAccess.Repository.Enums;

namespace QUANOTO.DataAccess.Repository.CloudMessaging
{
    /// <summary>
    /// Registers the cloud message bus (IBus) that the app's messaging worker starts and stops. The
    /// transport is MassTransit's in-memory one: the bus and its queues live in this process, so
    /// no environment needs a server, and the environment names no other transport.
    /// </summary>
    public static class MassTransitConfig
    {
        public static void ConfigureMassTransit(IServiceCollection services, ApiEnvironmentEnum environment)
        {
            services.AddMassTransit(bus =>
            {
                bus.UsingInMemory((context, transport) => transport.ConfigureEndpoints(context));
            });
        }
    }
}
