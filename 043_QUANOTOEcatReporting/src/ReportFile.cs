/*
 * Holds a report document's bytes, its file name and its file type.
 */
namespace QUANOTO.Ecat.Reporting;

public class ReportFile
{
    public string FileName { get; set; } = null!;
    public byte[] Contents { get; set; } = [];
    public ReportFileType FileType { get; set; } = ReportFileType.Pdf;
    /// <summary>
    /// False for a null or zero-length array. The two-argument constructor leaves FileName null, so
    /// callers needing a name must set it.
    /// </summary>
    public bool HasContents => (Contents is not null) && (Contents.Length > 0);
    public bool IsPdf => FileType == ReportFileType.Pdf;

    public ReportFile(string filename, byte[] contents, ReportFileType type)
    {
        FileName = filename;
        Contents = contents;
        FileType = type;
    }

    public ReportFile(byte[] contents, ReportFileType type)
    {
        Contents = contents;
        FileType = type;
    }
}
