/*
 * A SignalR hub client base: each start disposes any earlier hub connection, builds a new
 * auto-reconnecting one for the hub with the client id in the query string, and binds each named
 * message to its handler. Close and reconnect events go to the status event, and any start failure
 * goes to the error event rather than being thrown. ClientInfo is a serializable pair of client id
 * and hub name.
 */
using Microsoft.AspNetCore.SignalR.Client;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Threading.Tasks;

namespace QUANOTO.SignalRCore.Shared
{
    /// <summary>
    /// The client that the order service wakes up: which user and device to notify.
    /// </summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/QUANOTO.SignalRCore.Shared")]
    public class ClientInfo
    {
        [DataMember]
        public string ClientId { get; set; }

        [DataMember]
        public string HubName { get; set; }
    }

    /// <summary>
    /// A SignalR hub client: connects to hubUrl (the hub named hubName, as this client's id) and
    /// hands every named hub message to its handler.
    /// </summary>
    public abstract class SignalRCoreBaseService
    {
        private readonly string _hubUrl;
        private readonly string _hubName;
        protected readonly string _clientId;

        protected HubConnection MyHub { get; private set; }

        public event Action<Exception> OnErrorEventHandler;
        public event Action<Exception> OnStatusChangedEventHandler;

        protected SignalRCoreBaseService(string hubUrl, string hubName, string clientId, string appClientId, string appClientSecret)
        {
            _hubUrl = hubUrl;
            _hubName = hubName;
            _clientId = clientId;
        }

        public async Task StartSignalrAsync(IEnumerable<KeyValuePair<string, Action<object>>> handlers)
        {
            try
            {
                // Disposing first lets a repeat start replace the connection instead of leaving
                // two open with duplicate handlers.
                if (MyHub != null)
                    await MyHub.DisposeAsync();

                // A trailing slash is trimmed so one slash separates url and hub name; a null
                // client id becomes an empty value, and "a b" becomes "a%20b".
                var url = $"{_hubUrl?.TrimEnd('/')}/{_hubName}?clientId={Uri.EscapeDataString(_clientId ?? "")}";
                MyHub = new HubConnectionBuilder().WithUrl(url).WithAutomaticReconnect().Build();
                foreach (var handler in handlers)
                {
                    var action = handler.Value;
                    MyHub.On<object>(handler.Key, param => action(param));
                }
                // Closed may pass a null exception when the connection ends normally.
                MyHub.Closed += exception => { OnStatusChangedEventHandler?.Invoke(exception); return Task.CompletedTask; };
                MyHub.Reconnecting += exception => { OnStatusChangedEventHandler?.Invoke(exception); return Task.CompletedTask; };

                await MyHub.StartAsync();
            }
            catch (Exception ex)
            {
                // Callers awaiting this method see it complete even when the connection never
                // started.
                OnErrorEventHandler?.Invoke(ex);
            }
        }
    }
}
