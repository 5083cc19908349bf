using System;
using System.Windows;
using System.Windows.Interop;
using Microsoft.Win32;

namespace QUANOTO.Ecat.WPFApp.Helpers.File;

/// <summary>
/// The folder picker behind IFileSystemService.BrowseForFolder: WPF's folder dialog, owned by the
/// window whose handle is given.
/// </summary>
public class BrowseForFolder
{
    /// <summary>
    /// Returns the chosen folder, or an empty string when the user cancels.
    /// </summary>
    public string SelectFolder(string title, string initialPath, IntPtr ownerHandle)
    {
        var dlg = new OpenFolderDialog
        {
            Title = title,
            InitialDirectory = initialPath
        };

        var owner = HwndSource.FromHwnd(ownerHandle)?.RootVisual as Window;
        var dlgResult = owner != null ? dlg.ShowDialog(owner) : dlg.ShowDialog();

        return dlgResult == true ? dlg.FolderName : string.Empty;
    }
}
