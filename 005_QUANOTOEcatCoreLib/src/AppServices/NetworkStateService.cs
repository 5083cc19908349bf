using System;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading;
using System.Threading.Tasks;
using QUANOTO.Ecat.CoreLib.Interfaces;
using Serilog;

namespace QUANOTO.Ecat.CoreLib.AppServices;

/// <summary>
/// Service that continuously monitors whether EcatPRO has working internet
/// connectivity.
///
/// Two detection layers:
///
/// 1) OS-level — <see cref="NetworkChange.NetworkAvailabilityChanged"/> fires immediately
///    when the Windows network adapter is physically connected/disconnected.
///    This handles cable-pull, Wi-Fi on/off, adapter disable, etc.
///
/// 2) HTTP probe — A background timer (every <c>CheckInterval</c>) issues a lightweight
///    HEAD request to <c>https://auth.ciamlogin.com/</c>.  This catches the common case
///    where the adapter stays "connected" but the internet is down (captive portal,
///    ISP outage, etc.).
///
/// Both layers feed a single <see cref="ConnectivityChanged"/> event so services can
/// react uniformly.
/// </summary>
public sealed class NetworkStateService : INetworkStateService, IDisposable
{
    #region Constants ────────────────────────────────────────────────────────────────

    /// <summary>URL used to determine actual internet reachability; a setting, so that a run
    /// without the sign-in service can point it at this machine.</summary>
    public static string ProbeUrl { get; set; } = "https://auth.ciamlogin.com/";

    /// <summary>How often the background timer fires a connectivity check.</summary>
    private static readonly TimeSpan CheckInterval = TimeSpan.FromSeconds(15);

    /// <summary>Per-request timeout for the HTTP probe.</summary>
    private static readonly TimeSpan ProbeTimeout = TimeSpan.FromSeconds(4);

    #endregion

    #region Fields ───────────────────────────────────────────────────────────────────

    private readonly HttpClient _httpClient;
    private readonly Timer _timer;

    private bool _isOnline;
    private bool _disposed;

    #endregion

    #region INetworkStateService ─────────────────────────────────────────────────────

    /// <inheritdoc />
    public bool IsOnline => _isOnline;

    /// <inheritdoc />
    public DateTime? LastWentOnlineUtc { get; private set; }

    /// <inheritdoc />
    public event Action<bool> ConnectivityChanged;

    #endregion

    #region Constructor ──────────────────────────────────────────────────────────────

    /// <summary>
    /// Initialises the service and performs an initial connectivity probe.
    /// </summary>
    public NetworkStateService()
    {
        // A dedicated client whose timeout surfaces as TaskCanceledException in CheckNowAsync.
        _httpClient = new HttpClient { Timeout = ProbeTimeout };

        // Seed state from OS adapter availability before the first async probe returns
        _isOnline = NetworkInterface.GetIsNetworkAvailable();

        // Layer 1 — OS adapter events (instant, low-cost)
        NetworkChange.NetworkAvailabilityChanged += OnAdapterAvailabilityChanged;

        // Layer 2 — background HTTP probe timer (catches captive portals / ISP outages)
        _timer = new Timer(
            callback: async _ => await CheckNowAsync().ConfigureAwait(false),
            state: null,
            dueTime: TimeSpan.Zero,            // fire immediately on construction
            period: CheckInterval);
    }

    #endregion

    #region Public Methods ───────────────────────────────────────────────────────────

    /// <inheritdoc />
    public async Task<bool> CheckNowAsync()
    {
        // If the OS says there is no adapter at all, no point in probing
        if (!NetworkInterface.GetIsNetworkAvailable())
        {
            SetState(online: false);
            return false;
        }

        bool reachable = false;

        try
        {
            using var request = new HttpRequestMessage(HttpMethod.Head, ProbeUrl);
            using var response = await _httpClient.SendAsync(
                request,
                HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false);

            // Any status, including 4xx or 5xx, counts as online because a server answered.
            reachable = true; // ANY HTTP response means the network path works
        }
        catch (HttpRequestException ex)
        {
            // Covers DNS failure, connection refused, TLS errors, etc.
            Log.Debug(ex, "[NetworkStateService] HTTP probe failed — offline.");
        }
        catch (TaskCanceledException)
        {
            // Covers both timeout and cancellation tokens
            Log.Debug("[NetworkStateService] HTTP probe timed out — offline.");
        }
        catch (Exception ex)
        {
            Log.Warning(ex, "[NetworkStateService] Unexpected error during connectivity check.");
        }

        // Every outcome, including unexpected errors, ends here, so an unknown failure reports
        // offline.
        SetState(online: reachable);
        return reachable;
    }

    #endregion

    #region Private Helpers ───────────────────────────────────────────────────────────

    /// <summary>
    /// Updates <see cref="_isOnline"/> and fires <see cref="ConnectivityChanged"/>
    /// only when the state actually changes.
    /// </summary>
    private void SetState(bool online)
    {
        // Skipping unchanged states keeps the fifteen-second probe from raising repeated events.
        if (_isOnline == online)
            return;

        _isOnline = online;

        if (online)
            LastWentOnlineUtc = DateTime.UtcNow;

        Log.Information("[NetworkStateService] Connectivity → {State}", online ? "ONLINE" : "OFFLINE");

        // A failing subscriber is logged and swallowed so it cannot break the timer callback or
        // the probe.
        try
        {
            ConnectivityChanged?.Invoke(online);
        }
        catch (Exception ex)
        {
            Log.Warning(ex, "[NetworkStateService] ConnectivityChanged handler threw.");
        }
    }

    /// <summary>
    /// Fires when the Windows Network Change detects a new or lost adapter.
    /// </summary>
    private void OnAdapterAvailabilityChanged(object sender, NetworkAvailabilityEventArgs e)
    {
        Log.Debug("[NetworkStateService] OS adapter changed → {Available}", e.IsAvailable);

        if (!e.IsAvailable)
        {
            // Adapter gone — no point waiting for the timer
            SetState(online: false);
            return;
        }

        // Adapter came back — confirm with an immediate HTTP probe
        _ = CheckNowAsync();
    }

    #endregion

    #region IDisposable ──────────────────────────────────────────────────────────────

    /// <summary>
    /// Idempotent; unhooks the static OS event first so the service is not kept alive by it.
    /// </summary>
    public void Dispose()
    {
        if (_disposed) return;
        _disposed = true;

        NetworkChange.NetworkAvailabilityChanged -= OnAdapterAvailabilityChanged;
        _timer?.Dispose();
        _httpClient?.Dispose();
    }

    #endregion
}
