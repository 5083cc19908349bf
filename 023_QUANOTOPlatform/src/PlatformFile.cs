namespace QUANOTO.Platform;

/// <summary>
/// A produced file with its bytes and type (the platform's form of the eCat ReportFile); HasContents
/// is false for null or empty bytes.
/// </summary>
public class PlatformFile
{
    public string FileName { get; set; }
    public byte[] Contents { get; set; }
    public PlatformFileType FileType { get; set; }
    public bool HasContents => (Contents is not null) && (Contents.Length > 0);
    public bool IsPdf => FileType == PlatformFileType.Pdf;
    public bool IsCad => FileType == PlatformFileType.Dwg || FileType == PlatformFileType.Dxf;

    public PlatformFile(string filename, PlatformFileType type, byte[] contents)
    {
        FileName = filename;
        FileType = type;
        Contents = contents;
    }

    /// <summary>
    /// Leaves FileName null, so callers must set it before using it.
    /// </summary>
    public PlatformFile(PlatformFileType type, byte[] contents = null)
    {
        FileType = type;
        Contents = contents;
    }
}
