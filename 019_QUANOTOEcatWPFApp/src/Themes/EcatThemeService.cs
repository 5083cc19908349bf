/*
 * Holds one shared theme service, created lazily on the first request, and stores whatever theme
 * object the caller sets. Reading the theme before SetEcatTheme is called returns null.
 */
using QUANOTO.Ecat.Interfaces;
using System;

namespace QUANOTO.Ecat.WPFApp.Themes
{
  public class EcatThemeService : IThemeService
  {
    private static EcatThemeService _service;
    private IEcatBaseTheme _theme;
    private bool _disposed;
    public static EcatThemeService GetInstance()
    {
      return _service ??= new EcatThemeService();
    }
    public void Dispose()
    {
      Dispose(true);
    }
    private void Dispose(bool disposing)
    {
      if (!_disposed)
      {
        if (disposing)
        {
          // Clean up managed resources.
          _theme = null;
          // Clearing the static field means the next GetInstance call creates a fresh service,
          // even when Dispose is called on a different instance.
          _service = null;
        }

        // Mark the instance as disposed.
        _disposed = true;
      }
    }
    public IEcatBaseTheme GetEcatTheme()
    {
      return _theme;
    }
    public object GetService(Type serviceType)
    {
      if (serviceType == typeof(IThemeService))
      {
        return GetInstance();
      }
      return null;
    }
    public void SetEcatTheme(IEcatBaseTheme theme)
    {
      _theme = theme;
    }
  }
}
