/*
 * Declares enums that name the document kinds, output formats and page orientations used for
 * printing, plus an options class that declares no members.
 */
namespace QUANOTO.Ecat.Integration
{
    public enum RalritoDocumentType
    {
        BOM,
        COGSketch,
        Drawing_2D,
        Drawing_3D,
        Estimate,
        ProgramSketch,
        Revit,
        Submittal
    }

    public enum RalritoPrintFormat
    {
        Default,
        DWG,
        PDF,
        PNG,
        RFA,
        XLSX
    }

    public enum RalritoPrintOrientation
    {
        Landscape,
        Portrait
    }

    public class RalritoPrintOptions
    {
    }
}
