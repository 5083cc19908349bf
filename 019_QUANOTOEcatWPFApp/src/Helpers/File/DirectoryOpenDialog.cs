using QUANOTO.Ecat.Interfaces;

namespace QUANOTO.Ecat.WPFApp.Helpers.File;

/// <summary>
/// The folder-browse dialog IFileSystemService.CreateFolderBrowseDlg hands out: its title and
/// starting folder.
/// </summary>
public class DirectoryOpenDialog : IBrowseFolderDialog
{
    public string? Title { get; set; }

    public string? FilePath { get; set; }
}
