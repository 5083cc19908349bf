/*
 * Lists file formats; alternate names such as DXF or CAD reuse an earlier member's value.
 */
namespace QUANOTO.Platform;

public enum PlatformFileType
{
    Dwg,
    Dxf,
    Pdf,
    Svg,
    Png,
    DXF = Dxf,
    DWG = Dwg,
    PDF = Pdf,
    Unknown,
    DxfAscii = Dxf,
    CAD = Dwg,
    CAD_AUTOCAD80 = Dxf,
    DOC = Pdf,
}
