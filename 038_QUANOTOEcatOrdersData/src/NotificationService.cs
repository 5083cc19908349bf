/*
 * Keeps one hub client for the order service, tied to the signed-in user and device, and rebuilds
 * it when that identity changes. Instance returns null until the user is authorized with a
 * non-empty user id. Errors are logged, and status changes that carry an exception are passed on
 * as activity messages.
 */
using QUANOTO.Domain.Extension;
using QUANOTO.Setting;
using QUANOTO.SignalRCore.Shared;
using QUANOTO.Ecat.Domain.Objects;
using static QUANOTO.Utility.Objects.Objects.EcatWindowsBinder;
using System;

namespace QUANOTO.Ecat.Orders.Data
{
    /// <summary>
    /// To Send Notification to Ecom Orders App
    /// </summary>
    public sealed class NotificationService : SignalRCoreBaseService
    {
        /// <summary>
        /// Lazy delays building the hub client until Instance is first read with a valid user.
        /// </summary>
        private static Lazy<NotificationService> _instance = _instance ?? (_instance = new Lazy<NotificationService>(() => new NotificationService()));

        /// <summary>
        /// The signed-in user and device, the client id the hub knows this service by.
        /// </summary>
        private static string CurrentClientId => $"{SynchronizationServices.AuthenticationCredentials.UserGuid}:{SynchronizationServices.AuthenticationCredentials.Device}";

        private NotificationService() : base(SettingHelper.OrderServiceHubUrl, "OrderServiceHub", 
            CurrentClientId, 
            "YOUR_CLIENT_ID", "YOUR_CLIENT_SECRET")
        {
            OnErrorEventHandler += (Exception exception) => ErrorHandler.LogError(exception?.ToInnerException(), "SignalR Error");
            OnStatusChangedEventHandler += (Exception exception) =>
            {
                // A status change without an exception has nothing to report and is ignored.
                if (exception == default)
                    return;

                SynchronizationServices.OnAppActivityStatusChanged.Invoke(this, new AppActivityStatus { Message = exception.Message });
            };
        }

        public static NotificationService Instance
        {
            get
            {
                if (!SynchronizationServices.AuthenticationCredentials.IsUserAuthorized || SynchronizationServices.AuthenticationCredentials.UserGuid == default)
                    return default;

                // If the user or device changed since the client was built, the old connection is
                // dropped and a fresh Lazy is installed, so the next value carries the new client
                // id.
                if (_instance.IsValueCreated && _instance.Value._clientId != CurrentClientId)
                {
                    _instance.Value.DropSignalRConnection();
                    _instance = new Lazy<NotificationService>(() => new NotificationService());
                }

                return _instance.Value;
            }
        }

        public string MyHubStatus => MyHub is null ? "" : $"({MyHub.State})";

        public void DropSignalRConnection()
        {
            MyHub?.DisposeAsync();
        }
    }
}
