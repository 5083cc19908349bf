namespace QUANOTO.Ecat.Interfaces;

/// <summary>
/// Ordering options of the application settings.
/// </summary>
public interface IOrderSettings : IServiceProvider
{
    bool CELSBR { get; set; }
    bool DataControl { get; set; }
    int DCStartDate { get; set; }
    bool Internal { get; set; }
    bool SBR { get; set; }
}
