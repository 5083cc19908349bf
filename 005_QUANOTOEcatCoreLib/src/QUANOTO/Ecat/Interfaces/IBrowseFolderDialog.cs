namespace QUANOTO.Ecat.Interfaces;

/// <summary>
/// A folder-browse dialog, as the file system service creates it.
/// </summary>
public interface IBrowseFolderDialog
{
}
