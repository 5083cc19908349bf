namespace QUANOTO.Ecat.Interfaces;

/// <summary>
/// A file-open dialog; the chosen paths are added to FileNames when the user confirms.
/// </summary>
public interface IFileOpenDialog
{
    string? DefaultExt { get; set; }
    string? Filter { get; set; }
    bool MultiSelect { get; set; }
    List<string> FileNames { get; }
    bool? ShowFileOpenDialog();
}
