/*
 * Adapts Microsoft.Win32.SaveFileDialog to IFileSaveDialog the same way as the open dialog
 * wrapper. Setters keep values in fields and update a live dialog, and ShowFileSaveDialog builds a
 * fresh dialog from the fields, including the initial file name.
 */
using System.IO;
using QUANOTO.Ecat.Interfaces;
using Microsoft.Win32;

namespace QUANOTO.Ecat.WPFApp.Helpers.File;

public class StdWinSaveFileDlg : IFileSaveDialog
{
    private SaveFileDialog? _dlg;
    private string? _defaultExt;
    private string? _fileName;
    private string? _filePath;
    private string? _filter;
    private string? _title;

    // IFileSaveDialog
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
        // Once a dialog exists, the getter reads back its FileName, so after ShowFileSaveDialog it
        // returns the path the user chose and also overwrites the stored field.
        get
        {
            if (_dlg != null)
            {
                _fileName = _dlg.FileName;
            }

            return _fileName;
        }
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
            // A null or nonexistent directory is ignored and the previous value kept.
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
        // Prefers the live dialog's filter, falling back to the stored one before the first show.
        get => _dlg?.Filter ?? _filter;
        set
        {
            _filter = value;
            if (_dlg != null)
            {
                _dlg.Filter = _filter;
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

    public bool? ShowFileSaveDialog()
    {
        // The fields are read directly, so a name read back from an earlier dialog becomes the new
        // initial name; AddExtension false means DefaultExt is not appended to the typed name.
        _dlg = new SaveFileDialog()
        {
            FileName = _fileName,
            DefaultExt = _defaultExt,
            Filter = _filter,
            InitialDirectory = _filePath,
            AddExtension = false,
            Title = _title
        };

        return _dlg.ShowDialog();
    }
}
