using QUANOTO.Ecat.Types;

namespace QUANOTO.Ecat.Interfaces;

/// <summary>
/// A colour theme of the WPF app (light or dark).
/// </summary>
public interface IEcatBaseTheme
{
    ThemeType Theme { get; }
    List<ColorDataItem> GetErrorColors();
    void SetTheme(IWindowSettings? settings = null);
    void UpdateErrorColors(IWindowSettings? settings);
}
