namespace QUANOTO.Ecat.Interfaces;

/// <summary>
/// Application settings as the services see them; AppSettings in the core library implements it
/// and the sub-settings are reached through it.
/// </summary>
public interface IAppSettings : IServiceProvider
{
    string AppVersion { get; set; }
    IOrderSettings OrderSettings { get; set; }
    IPrintSettings PrintSettings { get; set; }
    IWindowSettings WindowSettings { get; set; }
    ISortSettings SortSettings { get; set; }
}
