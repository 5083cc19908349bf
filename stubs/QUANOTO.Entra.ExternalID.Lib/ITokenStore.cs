// Stand-in for the sign-in library's token store contract; the WPF app implements it (file system
// or WebView2 local storage).
using System.Threading.Tasks;

namespace QUANOTO.Entra.ExternalID.Lib.Interface
{
    public interface ITokenStore
    {
        Task SaveIdTokenAsync(string idToken);
        Task<string> LoadIdTokenAsync();
        Task SaveRefreshTokenAsync(string refreshToken);
        Task<string> LoadRefreshTokenAsync();
        Task ClearAsync();
    }
}
