/*
 * Collects the product name, full path and file version of the application executable and four of
 * its libraries. Each file is read from its version resource in the application's base directory.
 * The list is built once in the constructor, in a fixed order, and exposed through Files.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace QUANOTO.Ecat.CoreLib.Helpers
{
    public class VersionHelper
    {
        private List<AboutFileInfo> _files;
        public List<AboutFileInfo> Files { get => _files; set => _files = value; }

        public VersionHelper()
        {
            SetFiles();
        }

        private void SetFiles()
        {
            // BaseDirectory normally ends with a directory separator, so file names are appended
            // to it directly.
            var exeDirectoryPath = AppDomain.CurrentDomain.BaseDirectory;
            Files = new List<AboutFileInfo>();

            // GetVersionInfo throws FileNotFoundException when a file is absent. Nothing here
            // catches it, so one missing library makes the constructor fail.
            FileVersionInfo currentFileInfo = GetFileVersionInfo(exeDirectoryPath + @"QUANOTO.Ecat.WPFApp.exe");
            Files.Add(new AboutFileInfo() { Name = currentFileInfo.ProductName, FileName = currentFileInfo.FileName, Version = currentFileInfo.FileVersion });
            currentFileInfo = GetFileVersionInfo(exeDirectoryPath + @"QUANOTO.Platform.Performance.dll");
            Files.Add(new AboutFileInfo() { Name = currentFileInfo.ProductName, FileName = currentFileInfo.FileName, Version = currentFileInfo.FileVersion });
            currentFileInfo = GetFileVersionInfo(exeDirectoryPath + @"QUANOTO.DataAccess.Repository.dll");
            Files.Add(new AboutFileInfo() { Name = currentFileInfo.ProductName, FileName = currentFileInfo.FileName, Version = currentFileInfo.FileVersion });
            currentFileInfo = GetFileVersionInfo(exeDirectoryPath + @"QUANOTO.Unit.Services.dll");
            Files.Add(new AboutFileInfo() { Name = currentFileInfo.ProductName, FileName = currentFileInfo.FileName, Version = currentFileInfo.FileVersion });
            currentFileInfo = GetFileVersionInfo(exeDirectoryPath + @"QUANOTO.Ecat.Reporting.dll");
            Files.Add(new AboutFileInfo() { Name = currentFileInfo.ProductName, FileName = currentFileInfo.FileName, Version = currentFileInfo.FileVersion });
        }

        private FileVersionInfo GetFileVersionInfo(string fileName)
        {
            return FileVersionInfo.GetVersionInfo(fileName);
        }
    }

    /// <summary>
    /// Name and Version come from ProductName and FileVersion, which are null for a file without a
    /// version resource.
    /// </summary>
    public class AboutFileInfo
    {
        public string Name { get; set; }
        public string FileName { get; set; }
        public string Version { get; set; }
    }
}
