/*
 * Persists an ID token and a refresh token as two small JSON files under the user's local
 * application data folder, behind the ITokenStore interface. The constructor fixes both file paths
 * and tries to create their shared directory, and every later call reads, writes or deletes one of
 * those two paths. Each token is stored as an object with a single "token" string property, and
 * each load parses that same shape back out. Every method catches and logs its own exceptions, so
 * callers see a failure only as an empty string from a load, or as a save or clear that completes
 * without effect.
 */
using QUANOTO.Entra.ExternalID.Lib.Interface;
using Serilog;
using System;
using System.IO;
using System.Text.Json;
using System.Threading.Tasks;

namespace QUANOTO.Ecat.WPFApp.CustomUI
{
    /// <summary>
    /// File-system based token persistence for QUANOTO.Entra.ExternalID.Lib.
    /// Stores tokens in %LOCALAPPDATA%\QUANOTO\Ecat\Tokens\ as JSON files.
    /// </summary>
    public class FileSystemTokenStore : ITokenStore
    {
        private readonly string _tokenDirectory;
        private readonly string _idTokenPath;
        private readonly string _refreshTokenPath;

        private const string IdTokenFileName = "id_token.json";
        private const string RefreshTokenFileName = "refresh_token.json";

        /// <summary>
        /// If creating the directory fails, the instance is still built; later saves to the missing
        /// folder then throw inside their own catch blocks and are only logged.
        /// </summary>
        public FileSystemTokenStore()
        {
            string localAppData = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            _tokenDirectory = Path.Combine(localAppData, "QUANOTO", "Ecat", "Tokens");
            _idTokenPath = Path.Combine(_tokenDirectory, IdTokenFileName);
            _refreshTokenPath = Path.Combine(_tokenDirectory, RefreshTokenFileName);

            // Ensure directory exists
            try
            {
                if (!Directory.Exists(_tokenDirectory))
                {
                    Directory.CreateDirectory(_tokenDirectory);
                    Log.Information("[Auth][FileSystemTokenStore] Created token directory: {Path}", _tokenDirectory);
                }
                else
                {
                    Log.Debug("[Auth][FileSystemTokenStore] Token directory exists: {Path}", _tokenDirectory);
                    
                    // Log existing token files for debugging
                    bool hasIdToken = File.Exists(_idTokenPath);
                    bool hasRefreshToken = File.Exists(_refreshTokenPath);
                    Log.Information("[Auth][FileSystemTokenStore] Startup - Token files exist: IdToken={IdTokenExists} RefreshToken={RefreshTokenExists}", 
                        hasIdToken, hasRefreshToken);
                }
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "[Auth][FileSystemTokenStore] Failed to create token directory: {Path}", _tokenDirectory);
            }
        }

        public async Task SaveIdTokenAsync(string idToken)
        {
            try
            {
                // Wrap the token in JSON
                var json = JsonSerializer.Serialize(new { token = idToken ?? string.Empty });
                // A null token is written as an empty string, so a later load returns "" rather
                // than null; for example, saving "abc" overwrites the whole file with
                // {"token":"abc"}.
                await File.WriteAllTextAsync(_idTokenPath, json);
                
                // Only the token's length is logged, with 0 for a null token.
                Log.Information("[Auth][FileSystemTokenStore] ID token saved successfully. Path={Path} TokenLength={TokenLength}", 
                    _idTokenPath, idToken?.Length ?? 0);
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "[Auth][FileSystemTokenStore] Failed to save ID token. Path={Path}", _idTokenPath);
            }
        }

        public async Task<string> LoadIdTokenAsync()
        {
            try
            {
                // A missing file is an expected state here, before any save or after ClearAsync,
                // so it is logged at Information level and returns empty.
                if (!File.Exists(_idTokenPath))
                {
                    Log.Information("[Auth][FileSystemTokenStore] ID token file not found. Path={Path}", _idTokenPath);
                    return string.Empty;
                }

                var json = await File.ReadAllTextAsync(_idTokenPath);
                // Parsing throws on malformed or empty file content; the catch below turns that
                // into an empty string too, so callers cannot tell a corrupt file from a missing
                // one.
                using var doc = JsonDocument.Parse(json);
                if (doc.RootElement.TryGetProperty("token", out var tokenElement))
                {
                    // GetString returns null for a JSON null value and throws for a non-string
                    // value such as a number; the null is mapped to "" below, and the throw lands
                    // in the catch.
                    var token = tokenElement.GetString();
                    Log.Information("[Auth][FileSystemTokenStore] ID token loaded successfully. Path={Path} TokenLength={TokenLength}", 
                        _idTokenPath, token?.Length ?? 0);
                    return token ?? string.Empty;
                }

                // Valid JSON without a "token" property, such as {}, reaches this branch and
                // yields an empty string.
                Log.Warning("[Auth][FileSystemTokenStore] ID token property not found in JSON");
                return string.Empty;
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "[Auth][FileSystemTokenStore] Failed to load ID token. Path={Path}", _idTokenPath);
                return string.Empty;
            }
        }

        public async Task SaveRefreshTokenAsync(string refreshToken)
        {
            try
            {
                // Uses the same wrapping as the ID token, so a null refresh token is stored as
                // {"token":""}.
                var json = JsonSerializer.Serialize(new { token = refreshToken ?? string.Empty });
                await File.WriteAllTextAsync(_refreshTokenPath, json);
                
                Log.Information("[Auth][FileSystemTokenStore] Refresh token saved successfully. Path={Path} TokenLength={TokenLength}", 
                    _refreshTokenPath, refreshToken?.Length ?? 0);
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "[Auth][FileSystemTokenStore] Failed to save refresh token. Path={Path}", _refreshTokenPath);
            }
        }

        public async Task<string> LoadRefreshTokenAsync()
        {
            try
            {
                if (!File.Exists(_refreshTokenPath))
                {
                    Log.Information("[Auth][FileSystemTokenStore] Refresh token file not found. Path={Path}", _refreshTokenPath);
                    return string.Empty;
                }

                var json = await File.ReadAllTextAsync(_refreshTokenPath);
                // Mirrors LoadIdTokenAsync against the refresh token path; any change to the
                // stored shape has to be made in every save and load method alike.
                using var doc = JsonDocument.Parse(json);
                if (doc.RootElement.TryGetProperty("token", out var tokenElement))
                {
                    var token = tokenElement.GetString();
                    Log.Information("[Auth][FileSystemTokenStore] Refresh token loaded successfully. Path={Path} TokenLength={TokenLength}", 
                        _refreshTokenPath, token?.Length ?? 0);
                    return token ?? string.Empty;
                }

                Log.Warning("[Auth][FileSystemTokenStore] Refresh token property not found in JSON");
                return string.Empty;
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "[Auth][FileSystemTokenStore] Failed to load refresh token. Path={Path}", _refreshTokenPath);
                return string.Empty;
            }
        }

        public async Task ClearAsync()
        {
            try
            {
                // These flags record which files were actually present, so calling this when
                // neither file exists logs both as false without error.
                bool idTokenCleared = false;
                bool refreshTokenCleared = false;

                if (File.Exists(_idTokenPath))
                {
                    File.Delete(_idTokenPath);
                    idTokenCleared = true;
                }

                if (File.Exists(_refreshTokenPath))
                {
                    // If deleting the ID token file throws, execution jumps to the catch before
                    // this line, leaving the refresh token file on disk, and the exception is only
                    // logged.
                    File.Delete(_refreshTokenPath);
                    refreshTokenCleared = true;
                }

                Log.Information("[Auth][FileSystemTokenStore] Tokens cleared. IdTokenCleared={IdTokenCleared} RefreshTokenCleared={RefreshTokenCleared}", 
                    idTokenCleared, refreshTokenCleared);
            }
            catch (Exception ex)
            {
                Log.Warning(ex, "[Auth][FileSystemTokenStore] Failed to clear tokens");
            }
        }
    }
}
