namespace QUANOTO.Ecat.Interfaces;

/// <summary>
/// Sort and selection preferences of the application settings.
/// </summary>
public interface ISortSettings : IServiceProvider
{
    bool PersistentSortOrder { get; set; }
    bool KeepSelectedJob { get; set; }
    bool KeepSelectedUnit { get; set; }
    string JobSortOrder { get; set; }
    string UnitSortOrder { get; set; }
}
