/*
 * Stores and retrieves the ID and refresh tokens in two places. One is the localStorage of the
 * page loaded in a WebView2. The other is a file-backed TokenCacheHelper rooted at the WebView2
 * user data folder. Writes reach localStorage only while the page is on the login origin, but they
 * always reach the file cache. Reads use localStorage when the network check reports online, and
 * use the file cache only when offline. Every CoreWebView2 access goes through RunOnUiThreadAsync,
 * so callers may resume on any thread.
 */
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.WPFApp.Views.Dialogs;
using QUANOTO.Entra.ExternalID.Lib.Interface;
using Microsoft.Web.WebView2.Core;
using Serilog;
using System;
using System.Text.Json;
using System.Threading.Tasks;

namespace QUANOTO.Ecat.WPFApp.CustomUI
{
    /// <summary>
    /// Implements <see cref="ITokenStore"/> using the WebView2 CoreWebView2 localStorage.
    /// </summary>
    public class WebView2TokenStore : ITokenStore
    {
        private readonly CoreWebView2 _coreWebView2;
        private readonly TokenCacheHelper _tokenCacheHelper;

        public WebView2TokenStore(CoreWebView2 coreWebView2)
        {
            _coreWebView2 = coreWebView2;
            // A null CoreWebView2 passes a null folder to the cache helper. The other members then
            // see an empty source and a "null" script result.
            _tokenCacheHelper = new TokenCacheHelper(_coreWebView2?.Environment?.UserDataFolder);
        }

        /// <summary>
        /// Runs the action on the WPF dispatcher thread, because CoreWebView2 may only be used from
        /// the thread that created it. With no application, or when already on that thread, it runs
        /// inline. Otherwise InvokeAsync yields a Task&lt;Task&lt;T&gt;&gt;, and Unwrap returns a
        /// task that completes with the inner one.
        /// </summary>
        private async Task<T> RunOnUiThreadAsync<T>(Func<Task<T>> action)
        {
            var dispatcher = System.Windows.Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
            {
                return await action();
            }
            else
            {
                return await dispatcher.InvokeAsync(action).Task.Unwrap();
            }
        }

        private Task<string> GetSourceAsync()
        {
            return RunOnUiThreadAsync(() =>
            {
                return Task.FromResult(_coreWebView2?.Source ?? string.Empty);
            });
        }

        private Task<string> ExecuteScriptAsync(string script)
        {
            return RunOnUiThreadAsync(() =>
            {
                // With no WebView this returns the literal "null", the same text a script yields
                // for a missing localStorage key, so the loaders treat it as absent.
                return _coreWebView2?.ExecuteScriptAsync(script) ?? Task.FromResult("null");
            });
        }

        /// <summary>
        /// True only when the current page shares scheme, host and port with
        /// LoginDialog.AuthOrigin. Paths are ignored. An empty source or an unparsable URI yields
        /// false.
        /// </summary>
        private async Task<bool> IsValidOriginAsync()
        {
            try
            {
                var source = await GetSourceAsync();
                if (string.IsNullOrWhiteSpace(source)) return false;

                var uri = new Uri(source);
                return uri.GetLeftPart(UriPartial.Authority) == new Uri(LoginDialog.AuthOrigin).GetLeftPart(UriPartial.Authority);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Treats a false result from CheckNowAsync as offline. A missing service or a failed check
        /// counts as online, which sends loads down the localStorage path rather than to the file
        /// cache.
        /// </summary>
        private async Task<bool> IsOfflineAsync()
        {
            try
            {
                var service = AppService.GetInstance().ServiceProvider?.GetService(typeof(INetworkStateService)) as INetworkStateService;
                if (service != null)
                {
                    return !await service.CheckNowAsync().ConfigureAwait(false);
                }
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "[Auth][WebView2TokenStore] Connectivity check failed; defaulting to online behavior.");
            }

            return false;
        }

        public async Task SaveIdTokenAsync(string idToken)
        {
            var source = await GetSourceAsync();
            if (await IsValidOriginAsync())
            {
                try
                {
                    // Serializing turns the token into a quoted, escaped JavaScript string
                    // literal, so it embeds in the script intact. For example, abc becomes "abc",
                    // and null becomes the empty string.
                    var safeToken = JsonSerializer.Serialize(idToken ?? "");
                    var script = $"localStorage.setItem('id_token', {safeToken});";
                    await ExecuteScriptAsync(script);
                }
                catch (Exception ex)
                {
                    Log.Warning(ex, "[Auth][WebView2TokenStore] Error saving ID token to WebView2 localStorage");
                }
            }

            // The cached payload is read first so the stored refresh token is written back
            // unchanged. The file cache is updated even when the origin check failed or the script
            // threw.
            var payload = await _tokenCacheHelper.LoadAsync().ConfigureAwait(false);
            await _tokenCacheHelper.SaveAsync(idToken, payload.RefreshToken, source).ConfigureAwait(false);
        }

        /// <summary>
        /// When online, only localStorage is consulted, and an empty string is returned if the page
        /// is off-origin or holds no token. The file cache is read only when offline.
        /// </summary>
        public async Task<string> LoadIdTokenAsync()
        {
            // ConfigureAwait(false) may resume on a pool thread. The later WebView2 calls marshal
            // back through RunOnUiThreadAsync.
            if (!await IsOfflineAsync().ConfigureAwait(false))
            {
                if (await IsValidOriginAsync())
                {
                    try
                    {
                        var script = "localStorage.getItem('id_token');";
                        var resultJson = await ExecuteScriptAsync(script);
                        // ExecuteScriptAsync returns the script result JSON-encoded, so a stored
                        // token arrives as a quoted string and a missing key arrives as null.
                        if (!string.IsNullOrWhiteSpace(resultJson) && resultJson != "null")
                        {
                            try
                            {
                                var token = JsonSerializer.Deserialize<string>(resultJson);
                                Log.Debug("[Auth][WebView2TokenStore] TokenSource TokenType=IdToken Source=LocalStorage");
                                return token ?? string.Empty;
                            }
                            catch
                            {
                                Log.Debug("[Auth][WebView2TokenStore] TokenSource TokenType=IdToken Source=LocalStorage");
                                // If the text is not a valid JSON string, the surrounding quotes
                                // are stripped and the rest is returned as is.
                                return resultJson.Trim('"');
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Warning(ex, "[Auth][WebView2TokenStore] Error accessing WebView2 localStorage for ID token");
                    }
                }

                Log.Debug("[Auth][WebView2TokenStore] TokenSource TokenType=IdToken Source=NoneOnlineFallbackBlocked");
                return string.Empty;
            }

            var payload = await _tokenCacheHelper.LoadAsync().ConfigureAwait(false);
            Log.Debug("[Auth][WebView2TokenStore] TokenSource TokenType=IdToken Source=OfflineCache");
            return payload.IdToken;
        }

        /// <summary>
        /// Mirrors SaveIdTokenAsync with the roles swapped: it writes the refresh_token key and
        /// keeps the cached ID token.
        /// </summary>
        public async Task SaveRefreshTokenAsync(string refreshToken)
        {
            var source = await GetSourceAsync();
            if (await IsValidOriginAsync())
            {
                try
                {
                    var safeToken = JsonSerializer.Serialize(refreshToken ?? "");
                    var script = $"localStorage.setItem('refresh_token', {safeToken});";
                    await ExecuteScriptAsync(script);
                }
                catch (Exception ex)
                {
                    Log.Warning(ex, "[Auth][WebView2TokenStore] Error saving refresh token to WebView2 localStorage");
                }
            }

            var payload = await _tokenCacheHelper.LoadAsync().ConfigureAwait(false);
            await _tokenCacheHelper.SaveAsync(payload.IdToken, refreshToken, source).ConfigureAwait(false);
        }

        /// <summary>
        /// Uses the same lookup order as LoadIdTokenAsync, reading refresh_token from localStorage
        /// or the cached refresh token.
        /// </summary>
        public async Task<string> LoadRefreshTokenAsync()
        {
            if (!await IsOfflineAsync().ConfigureAwait(false))
            {
                if (await IsValidOriginAsync())
                {
                    try
                    {
                        var script = "localStorage.getItem('refresh_token');";
                        var resultJson = await ExecuteScriptAsync(script);
                        if (!string.IsNullOrWhiteSpace(resultJson) && resultJson != "null")
                        {
                            try
                            {
                                var token = JsonSerializer.Deserialize<string>(resultJson);
                                Log.Debug("[Auth][WebView2TokenStore] TokenSource TokenType=RefreshToken Source=LocalStorage");
                                return token ?? string.Empty;
                            }
                            catch
                            {
                                Log.Debug("[Auth][WebView2TokenStore] TokenSource TokenType=RefreshToken Source=LocalStorage");
                                return resultJson.Trim('"');
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Warning(ex, "[Auth][WebView2TokenStore] Error accessing WebView2 localStorage for refresh token");
                    }
                }

                Log.Debug("[Auth][WebView2TokenStore] TokenSource TokenType=RefreshToken Source=NoneOnlineFallbackBlocked");
                return string.Empty;
            }

            var payload = await _tokenCacheHelper.LoadAsync().ConfigureAwait(false);
            Log.Debug("[Auth][WebView2TokenStore] TokenSource TokenType=RefreshToken Source=OfflineCache");
            return payload.RefreshToken;
        }

        /// <summary>
        /// Removes both keys from whatever page is loaded, with no origin check. A script failure
        /// is logged, and the file cache is still cleared.
        /// </summary>
        public async Task ClearAsync()
        {
            try
            {
                var script = "localStorage.removeItem('id_token'); localStorage.removeItem('refresh_token');";
                await ExecuteScriptAsync(script);
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "[Auth][WebView2TokenStore] Error clearing WebView2 localStorage");
            }

            await _tokenCacheHelper.ClearAsync().ConfigureAwait(false);
        }

        /// <summary>
        /// Reports the page origin, every localStorage key and both token values. The function
        /// returns a string, which ExecuteScriptAsync JSON-encodes again, so the caller receives a
        /// quoted literal that needs one decode before it can be parsed.
        /// </summary>
        public async Task<string> DebugLocalStorageAsync()
        {
            var script = @"
                (function() {
                    var keys = [];
                    for (var i = 0; i < localStorage.length; i++) {
                        keys.push(localStorage.key(i));
                    }
                    return JSON.stringify({
                        origin: window.location.origin,
                        keys: keys,
                        id_token: localStorage.getItem('id_token'),
                        refresh_token: localStorage.getItem('refresh_token')
                    });
                })();";

            return await ExecuteScriptAsync(script);
        }
    }
}
