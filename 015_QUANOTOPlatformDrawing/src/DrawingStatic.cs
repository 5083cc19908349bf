using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Drawing.Model;
using QUANOTO.Platform.Entity;

namespace QUANOTO.Platform.Drawing;

/// <summary>
/// These helpers hold naming and lookup rules shared by the drawing generators.
/// </summary>
internal static class DrawingStatic
{
    /// <summary>
    /// Returns name of file used to store compressed drawings.
    /// </summary>
    /// <param name="drawing"></param>
    /// <returns></returns>
    internal static string GetStaticDrawingDatabaseFileName(UnitCatalogDrawing drawing)
    {
        // The storage location becomes part of the database file name. Drawings that share a
        // storage location therefore read from the same file.
        return $"QUANOTO.DrawingFiles.{drawing.StorageLocation}.db";
    }

    /// <summary>
    /// Returns name of file used to store compressed drawings.
    /// </summary>
    /// <param name="drawing"></param>
    /// <returns></returns>
    internal static string GetStaticDrawingDatabaseFileName(AccessoryDrawing drawing)
    {
        // Accessory drawings use the same file naming pattern as catalog drawings. A catalog
        // drawing and an accessory drawing with the same storage location map to the same file.
        return $"QUANOTO.DrawingFiles.{drawing.StorageLocation}.db";
    }

    /// <summary>
    /// Loads type data for methods used to generate drawings.
    /// </summary>
    /// <param name="fs">Feature string for unit/accessory being drawn.</param>
    /// <param name="dao">Instance of <c>PerformanceDAO</c> that already has an open DB 
    /// connection.</param>
    /// <returns></returns>
    internal static List<DrawingMethod> GetDrawingMethods(FeatureString fs, PerformanceDAO dao)
    {
        // Sorting by method value gives the generators a fixed order, whatever order the DAO
        // returns rows in. Duplicate methods are kept.
        return dao.GetDrawingMethodMatrices(fs)
            .Select(m => m.Method)
            .OrderBy(m => m)
            .ToList();
    }

    internal static string CreateDrawingBasename(DrawingTypes type)
    {
        // A new GUID in each name keeps repeated requests for the same drawing type from
        // overwriting each other in the shared temp folder.
        return $"{type}_{Extension.ExGuid.NewFileNameGuid()}";
    }

    internal static string CreateDrawingFilename(DrawingTypes drawingType, 
        PlatformFileType fileType)
    {
        // Only the three listed file types have an extension here. Any other type throws, so
        // adding a type requires adding a case.
        return fileType switch
        {
            PlatformFileType.CAD => CreateDrawingBasename(drawingType) + ".dwg",
            PlatformFileType.CAD_AUTOCAD80 => CreateDrawingBasename(drawingType) + ".dxf",
            PlatformFileType.DOC => CreateDrawingBasename(drawingType) + ".pdf",
            _ => throw new NotImplementedException(
                $"Received unexpected drawing file type {fileType}")
        }; 
        
    }

    internal static string CreateDrawingFilepath(DrawingTypes drawingType, 
        PlatformFileType fileType)
    {
        // Files are written to the user's temp directory. Each call produces a new path because
        // the name includes a GUID.
        return Path.Combine(Path.GetTempPath(), CreateDrawingFilename(drawingType, fileType));
    }

    internal static string CreateDrawingFilepath(DrawingFile file)
    {
        // The path comes only from the file's drawing type and file type, not from any existing
        // name on the file.
        return CreateDrawingFilepath(file.DrawingType, file.FileType);
    }
}
