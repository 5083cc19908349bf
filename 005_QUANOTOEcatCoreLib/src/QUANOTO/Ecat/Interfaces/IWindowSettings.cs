using System.Windows;

namespace QUANOTO.Ecat.Interfaces;

/// <summary>
/// Window geometry, theme and colour preferences of the application settings.
/// </summary>
public interface IWindowSettings : IServiceProvider
{
    double Left { get; set; }
    bool LeftNavClose { get; set; }
    double Height { get; set; }
    double Top { get; set; }
    double Width { get; set; }
    bool Maximized { get; set; }
    int ThemeMode { get; set; }
    string ErrorColor { get; set; }
    string PriceErrorColor { get; set; }
    GridLength OrderGridHeight { get; set; }
    GridLength UnitGridHeight { get; set; }
}
