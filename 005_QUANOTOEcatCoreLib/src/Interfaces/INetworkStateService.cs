/*
 * Reports online status and its changes, and checks connectivity on demand.
 */
namespace QUANOTO.Ecat.CoreLib.Interfaces;

public interface INetworkStateService
{
    bool IsOnline { get; }
    DateTime? LastWentOnlineUtc { get; }
    
    event Action<bool>? ConnectivityChanged;
    
    Task<bool> CheckNowAsync();
}
