/*
 * Wraps a platform file's bytes as a drawing, tagging it with a drawing type, an optional catalog
 * view and an orientation, and mapping its file type to an extension. Write saves the contents at
 * most once per path. It returns early when FileName already names an existing file. Otherwise it
 * asks PdfService for a temporary path when none is set and writes the bytes there. DrawingFiles
 * is a plain list of these drawings with a capacity constructor.
 */
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Drawing.Model;

public class DrawingFile : PlatformFile
{
    internal UnitCatalogViewType? ViewType = null;
    internal bool IsFileNotFoundDrawing = false;

    public byte[] ByteArray { get => Contents; }
    public DrawingTypes DrawingType { get; set; }
    /// <summary>
    /// The file name extension of the contents, without the dot ("pdf", "dwg", "dxf").
    /// </summary>
    public string FileExtension => FileType switch
    {
        PlatformFileType.Dwg => "dwg",
        PlatformFileType.Dxf => "dxf",
        PlatformFileType.Pdf => "pdf",
        PlatformFileType.Svg => "svg",
        PlatformFileType.Png => "png",
        _ => "bin"
    };
    public bool IsLandscape { get; set; }
    /// <summary>
    /// True only when FileName is non-blank and a file exists there, so a file deleted after
    /// writing counts as unwritten again.
    /// </summary>
    public bool IsWrittenToDisk { get => !string.IsNullOrWhiteSpace(FileName) && File.Exists(FileName); }
    
    public DrawingFile(PlatformFileType typeFile = PlatformFileType.Unknown, DrawingTypes typeDrawing = DrawingTypes.Unknown) : base(typeFile)
    {
        DrawingType = typeDrawing;
    }

    public DrawingFile(byte[] contents, PlatformFileType type) : base(type, contents)
    {
        DrawingType = DrawingTypes.Unknown;
    }

    public DrawingFile(byte[] contents, DrawingTypes typeDrawing, PlatformFileType typeFile) : base(typeFile, contents)
    {
        DrawingType = typeDrawing;
    }

    internal void Write()
    {
        if (IsWrittenToDisk)
            return;

        // A FileName that is set but whose file is missing is kept, and the bytes are written to
        // that path.
        if (string.IsNullOrEmpty(FileName))
            FileName = PdfService.CreateTempFilepath(this);

        File.WriteAllBytes(FileName, Contents);
    }

    public override string ToString()
    {
        // Null Contents is reported as size 0 instead of throwing.
        return $"DrawingType: {DrawingType}, FileType: {FileType}, Size: {Contents?.Length ?? 0}";
    }
}

public class DrawingFiles : List<DrawingFile>
{
    public DrawingFiles() { }
    public DrawingFiles(int capacity) : base(capacity) { }
}
