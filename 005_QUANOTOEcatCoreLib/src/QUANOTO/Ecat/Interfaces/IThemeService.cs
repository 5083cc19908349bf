namespace QUANOTO.Ecat.Interfaces;

/// <summary>
/// Holds the current colour theme; the WPF app implements it.
/// </summary>
public interface IThemeService : IServiceProvider
{
    IEcatBaseTheme GetEcatTheme();
    void SetEcatTheme(IEcatBaseTheme theme);
}
