/*
 * Persists an id token, refresh token, origin and save time to one file encrypted with Windows
 * DPAPI for the current user, and reads or deletes it again. The constructor fixes the path as
 * root/OfflineCache/token-cache.dat, with the root from ResolveWebView2Root. SaveAsync serializes
 * a TokenCachePayload to JSON, encodes it as UTF-8 and passes it through Protect; LoadAsync
 * reverses those steps through Unprotect. The save, load and clear methods catch and log every
 * exception, so callers see only an empty payload or an unchanged file, never a thrown error.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace QUANOTO.Ecat.WPFApp.CustomUI;

/// <summary>
/// Secure token cache helper for a WPF desktop application.
/// Stores id_token/refresh_token using Windows DPAPI under the WebView2 root folder.
/// </summary>
public sealed class TokenCacheHelper
{
    private const string CacheDirectoryName = "OfflineCache";
    private const string CacheFileName = "token-cache.dat";
    /// <summary>
    /// CRYPTPROTECT_UI_FORBIDDEN: DPAPI fails instead of showing any prompt.
    /// </summary>
    private const uint CryptProtectUiForbidden = 0x1;

    private readonly string _cacheDirectory;
    private readonly string _cacheFilePath;

    public TokenCacheHelper(string? webView2Root = null)
    {
        webView2Root = ResolveWebView2Root(webView2Root);

        _cacheDirectory = Path.Combine(webView2Root, CacheDirectoryName);
        _cacheFilePath = Path.Combine(_cacheDirectory, CacheFileName);
    }

    /// <summary>
    /// Picks the root in this order: a non-blank argument, the WEBVIEW2_USER_DATA_FOLDER
    /// environment variable, a folder beside the executable named after it with .WebView2 appended,
    /// then a fixed folder under LocalApplicationData. Example: a process at dir/App.exe gives
    /// dir/App.exe.WebView2.
    /// </summary>
    private static string ResolveWebView2Root(string? webView2Root)
    {
        if (!string.IsNullOrWhiteSpace(webView2Root))
        {
            return webView2Root;
        }

        webView2Root = Environment.GetEnvironmentVariable("WEBVIEW2_USER_DATA_FOLDER");

        if (!string.IsNullOrWhiteSpace(webView2Root))
        {
            return webView2Root;
        }

        var processPath = Environment.ProcessPath;

        if (!string.IsNullOrWhiteSpace(processPath))
        {
            var exeDirectory = Path.GetDirectoryName(processPath);
            var exeFileName = Path.GetFileName(processPath);

            if (!string.IsNullOrWhiteSpace(exeDirectory) && !string.IsNullOrWhiteSpace(exeFileName))
            {
                return Path.Combine(exeDirectory, exeFileName + ".WebView2");
            }
        }

        // Fallback: last-resort local app data
        return Path.Combine(
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "QUANOTO"),
            "WebView2");
    }

    public string CacheFilePath => _cacheFilePath;

    public async Task SaveAsync(string? idToken, string? refreshToken, string? origin = null)
    {
        try
        {
            // A no-op when the folder exists; it is needed again after ClearAsync has removed it.
            Directory.CreateDirectory(_cacheDirectory);

            // Null arguments are stored as empty strings; SavedUtc records the write time in UTC.
            var payload = new TokenCachePayload
            {
                IdToken = idToken ?? string.Empty,
                RefreshToken = refreshToken ?? string.Empty,
                Origin = origin ?? string.Empty,
                SavedUtc = DateTimeOffset.UtcNow
            };

            var json = JsonSerializer.Serialize(payload);
            var plainBytes = Encoding.UTF8.GetBytes(json);
            var protectedBytes = Protect(plainBytes);

            // The whole file is overwritten, so only the last saved payload is kept.
            await File.WriteAllBytesAsync(_cacheFilePath, protectedBytes).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            Serilog.Log.Warning(ex, "[Auth][TokenCache] Failed to save secure token cache.");
        }
    }

    public async Task<TokenCachePayload> LoadAsync()
    {
        try
        {
            if (!File.Exists(_cacheFilePath))
            {
                return TokenCachePayload.Empty;
            }

            var protectedBytes = await File.ReadAllBytesAsync(_cacheFilePath).ConfigureAwait(false);
            var plainBytes = Unprotect(protectedBytes);
            var json = Encoding.UTF8.GetString(plainBytes);

            // A JSON literal null maps to Empty; decryption failures, such as a file protected
            // under another Windows user, end in the catch.
            return JsonSerializer.Deserialize<TokenCachePayload>(json) ?? TokenCachePayload.Empty;
        }
        catch (Exception ex)
        {
            Serilog.Log.Warning(ex, "[Auth][TokenCache] Failed to load secure token cache.");
            return TokenCachePayload.Empty;
        }
    }

    /// <summary>
    /// Runs synchronously and returns a completed task. Deleting the directory recursively also
    /// removes anything else stored under OfflineCache.
    /// </summary>
    public Task ClearAsync()
    {
        try
        {
            if (File.Exists(_cacheFilePath))
            {
                File.Delete(_cacheFilePath);
            }

            if (Directory.Exists(_cacheDirectory))
            {
                Directory.Delete(_cacheDirectory, true);
                Serilog.Log.Information("[Auth][TokenCache] Successfully cleared secure token cache directory.");
            }
        }
        catch (Exception ex)
        {
            Serilog.Log.Warning(ex, "[Auth][TokenCache] Failed to clear secure token cache.");
        }

        return Task.CompletedTask;
    }

    /// <summary>
    /// Copies the bytes into unmanaged memory, lets DPAPI encrypt them with no entropy and no
    /// description, and copies the result back. GetLastWin32Error is meaningful here because the
    /// import sets SetLastError.
    /// </summary>
    private static byte[] Protect(byte[] data)
    {
        var input = new DATA_BLOB(data);

        if (!CryptProtectData(
                ref input,
                null,
                IntPtr.Zero,
                IntPtr.Zero,
                IntPtr.Zero,
                CryptProtectUiForbidden,
                out var output))
        {
            throw new InvalidOperationException(
                $"DPAPI protect failed. Win32Error={Marshal.GetLastWin32Error()}");
        }

        try
        {
            return output.ToByteArray();
        }
        finally
        {
            // DPAPI allocates the output buffer for LocalFree; Marshal.FreeHGlobal releases memory
            // with LocalFree, so one Dispose method frees both blobs.
            input.Dispose();
            output.Dispose();
        }
    }

    /// <summary>
    /// Mirror of Protect; the stored description is discarded, and DPAPI decrypts only data
    /// protected under the same Windows user.
    /// </summary>
    private static byte[] Unprotect(byte[] data)
    {
        var input = new DATA_BLOB(data);

        if (!CryptUnprotectData(
                ref input,
                out _,
                IntPtr.Zero,
                IntPtr.Zero,
                IntPtr.Zero,
                CryptProtectUiForbidden,
                out var output))
        {
            throw new InvalidOperationException(
                $"DPAPI unprotect failed. Win32Error={Marshal.GetLastWin32Error()}");
        }

        try
        {
            return output.ToByteArray();
        }
        finally
        {
            input.Dispose();
            output.Dispose();
        }
    }

    [DllImport("crypt32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
    private static extern bool CryptProtectData(
        ref DATA_BLOB pDataIn,
        string? szDataDescr,
        IntPtr optionalEntropy,
        IntPtr pvReserved,
        IntPtr pPromptStruct,
        uint dwFlags,
        out DATA_BLOB pDataOut);

    [DllImport("crypt32.dll", SetLastError = true, CharSet = CharSet.Unicode)]
    private static extern bool CryptUnprotectData(
        ref DATA_BLOB pDataIn,
        out string? ppszDataDescr,
        IntPtr optionalEntropy,
        IntPtr pvReserved,
        IntPtr pPromptStruct,
        uint dwFlags,
        out DATA_BLOB pDataOut);

    /// <summary>
    /// Matches the Win32 DATA_BLOB layout: a byte count followed by a pointer. A null or empty
    /// array gives count 0 and a null pointer, and ToByteArray then returns an empty array.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct DATA_BLOB : IDisposable
    {
        public int cbData;
        public IntPtr pbData;

        public DATA_BLOB(byte[] data)
        {
            cbData = data?.Length ?? 0;
            pbData = IntPtr.Zero;

            if (cbData > 0)
            {
                pbData = Marshal.AllocHGlobal(cbData);
                Marshal.Copy(data!, 0, pbData, cbData);
            }
        }

        public readonly byte[] ToByteArray()
        {
            if (cbData <= 0 || pbData == IntPtr.Zero)
            {
                return Array.Empty<byte>();
            }

            var bytes = new byte[cbData];
            Marshal.Copy(pbData, bytes, 0, cbData);
            return bytes;
        }

        /// <summary>
        /// Resetting the pointer makes a second Dispose on the same variable a no-op.
        /// </summary>
        public void Dispose()
        {
            if (pbData != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pbData);
                pbData = IntPtr.Zero;
            }
        }
    }
}

/// <summary>
/// In-memory/decrypted token cache payload.
/// </summary>
public sealed class TokenCachePayload
{
    public string IdToken { get; set; } = string.Empty;
    public string RefreshToken { get; set; } = string.Empty;
    public string Origin { get; set; } = string.Empty;
    public DateTimeOffset SavedUtc { get; set; }

    /// <summary>
    /// One shared instance returned on each miss or failure, with empty strings and a default
    /// SavedUtc.
    /// </summary>
    public static TokenCachePayload Empty { get; } = new();
}
