/*
 * Adapts Microsoft.Win32.OpenFileDialog to IFileOpenDialog. Property setters keep values in fields
 * and also push them to the last created dialog, if there is one. ShowFileOpenDialog builds a new
 * dialog from the stored values each time, shows it modally and appends the chosen paths to
 * FileNames.
 */
using System.Collections.Generic;
using System.IO;
using QUANOTO.Ecat.Interfaces;
using Microsoft.Win32;

namespace QUANOTO.Ecat.WPFApp.Helpers.File;

public class StdWinOpenFileDlg : IFileOpenDialog
{
    /// <summary>
    /// Null until the first ShowFileOpenDialog call, then the dialog from the latest call.
    /// </summary>
    private OpenFileDialog? _dlg;
    private string? _defaultExt;
    private string? _fileName;
    private string? _filePath;
    private string? _filter;
    private bool _multiSelect;
    private string? _title;

    // IFileOpenDialog
    public bool CreateNewDirectoryEnabled { get; set; }

    public string? SelectedAction { get; set; }

    private bool _showHiddenFilesAndDirectories = false;
    public bool ShowHiddenFilesAndDirectories
    {
        get => _showHiddenFilesAndDirectories;
        set => _showHiddenFilesAndDirectories = value;
    }

    private bool _showSystemFilesAndDirectories = false;
    public bool ShowSystemFilesAndDirectories
    {
        get => _showSystemFilesAndDirectories;
        set => _showSystemFilesAndDirectories = value;
     }

    public bool SwitchPathPartsAsButtonsEnabled { get; set; }
    public string? DefaultExt
    {
        get => _defaultExt;
        set
        {
            _defaultExt = value;
            if (_dlg != null)
            {
                _dlg.DefaultExt = _defaultExt;
            }
        }
    }

    public string? FileName
    {
        get => _fileName;
        set
        {
            _fileName = value;
            if (_dlg != null)
            {
                _dlg.FileName = _fileName;
            }
        }
    }

    public string? FilePath
    {
        get => _filePath;
        set
        {
            // A null or nonexistent directory is ignored and the previous value kept: setting a
            // missing folder after a valid one leaves the valid one in place.
            if (value != null && Directory.Exists(value))
            {
                _filePath = value;
                if (_dlg != null)
                {
                    _dlg.InitialDirectory = _filePath;
                }
            }
        }
    }

    public string? Filter
    {
        get => _filter;
        set
        {
            _filter = value;
            if (_dlg != null)
            {
                _dlg.Filter = _filter;
            }
        }
    }

    public bool MultiSelect
    {
        get => _multiSelect;
        set
        {
            _multiSelect = value;
            if (_dlg != null)
            {
                _dlg.Multiselect = _multiSelect;
            }
        }
    }

    public string? Title
    {
        get => _title;
        set
        {
            _title = value;
            if (_dlg != null)
            {
                _dlg.Title = _title;
            }
        }
    }

    public bool? ShowFileOpenDialog()
    {
        // AddExtension false: DefaultExt is not appended to names the user types.
        _dlg = new OpenFileDialog
        {
            DefaultExt = DefaultExt,
            Filter = Filter,
            InitialDirectory = FilePath,
            AddExtension = false,
            Title = Title,
            Multiselect = MultiSelect
        };

        var dlgResult = _dlg.ShowDialog();

        // True only when the user confirms; with MultiSelect off, FileNames gains one path.
        if (dlgResult.Value)
        {
            foreach (var file in _dlg.FileNames)
            {
                FileNames.Add(file);
            }
        }

        return dlgResult;
    }

    // Custom
    public List<string> FileNames { get; } = new();
}
