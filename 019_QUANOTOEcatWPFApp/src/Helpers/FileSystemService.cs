/*
 * Gives callers folder browsing and file and folder dialog objects through IFileSystemService.
 * BrowseForFolder shows a folder picker owned by the main window and returns the chosen path. The
 * Create methods only build and configure dialog objects for the caller to show. A single lazily
 * created instance is shared through GetInstance and GetService.
 */
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.WPFApp.Helpers.File;
using Serilog;
using System;
using System.Windows;
using System.Windows.Interop;

namespace QUANOTO.Ecat.WPFApp.Helpers
{
    public class FileSystemService : IFileSystemService, IServiceProvider
    {
        private static FileSystemService _service;

        public string BrowseForFolder(string title, string initialPath)
        {
            // Starts as initialPath, so if the picker throws, the caller gets the starting folder
            // back after the error is logged.
            string retVal = initialPath;

            try
            {
                BrowseForFolder folderDialog = new BrowseForFolder();
                {
                    // The main window's native handle makes that window the owner of the picker.
                    var windowHandle = new System.Windows.Interop.WindowInteropHelper(System.Windows.Application.Current.MainWindow).Handle;
                    retVal = folderDialog.SelectFolder(title, initialPath, windowHandle);

                }
            }
            catch (Exception e)
            {
                Log.Error(e, "[FileSystemService]");
            }

            return retVal;

        }

        /// <summary>
        /// Nothing is shown here; initialPath may stay null, and the caller opens the returned
        /// dialog.
        /// </summary>
        public IFileOpenDialog CreateFileOpenDlg(string title, string initialPath = null)
        {
            return new StdWinOpenFileDlg() { Title = title, FilePath = initialPath };
        }

    
        public IFileSaveDialog CreateFileSaveDlg(string title, string initialPath = null)
        {
            return new StdWinSaveFileDlg() { Title = title, FilePath = initialPath };
        }

        public IBrowseFolderDialog CreateFolderBrowseDlg(string title, string initialPath = null)
        {
            return new DirectoryOpenDialog() { Title = title, FilePath = initialPath };
        }

        /// <summary>
        /// Creates the instance on the first call and returns it on every later call.
        /// </summary>
        public static FileSystemService GetInstance()
        {
            if (_service == null)
            {
                _service = new FileSystemService();
            }

            return _service;
        }

        public object GetService(Type serviceType)
        {
            if (serviceType == typeof(IFileSystemService))
            {
                return FileSystemService.GetInstance();
            }

            return null;
        }

    }
}
