namespace QUANOTO.Ecat.Interfaces;

/// <summary>
/// Folder and file dialogs for the view models; the WPF app implements it.
/// </summary>
public interface IFileSystemService
{
    string BrowseForFolder(string title, string initialPath);
    IFileOpenDialog CreateFileOpenDlg(string title, string initialPath = null);
    IFileSaveDialog CreateFileSaveDlg(string title, string initialPath = null);
    IBrowseFolderDialog CreateFolderBrowseDlg(string title, string initialPath = null);
}
