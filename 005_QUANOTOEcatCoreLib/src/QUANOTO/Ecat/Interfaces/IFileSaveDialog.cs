namespace QUANOTO.Ecat.Interfaces;

/// <summary>
/// A file-save dialog; FileName holds the chosen path after it is shown.
/// </summary>
public interface IFileSaveDialog
{
    string? DefaultExt { get; set; }
    string? FileName { get; set; }
    string? Filter { get; set; }
    bool? ShowFileSaveDialog();
}
