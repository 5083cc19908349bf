using Xunit;

namespace QUANOTO.Ecat.Tests.CoreLib.Infrastructure;

/// <summary>
/// These tests change process-wide state (the per-user data folder, the settings and service
/// singletons, the logger), so they run alone.
/// </summary>
[CollectionDefinition("CoreLibProcessState", DisableParallelization = true)]
public class ProcessStateCollection { }

/// <summary>
/// Points the per-user local data folder (LocalApplicationData; XDG_DATA_HOME here) at a fresh
/// temporary folder until disposed.
/// </summary>
public sealed class TempDataHome : IDisposable
{
    private readonly string? _previous = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
    public string Dir { get; } = Directory.CreateTempSubdirectory("corelib-home").FullName;

    public TempDataHome() => Environment.SetEnvironmentVariable("XDG_DATA_HOME", Dir);

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("XDG_DATA_HOME", _previous);
        Directory.Delete(Dir, true);
    }
}
