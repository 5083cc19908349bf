/*
 * Paragraph style choices: None, H1 or H2, with None as default.
 */
namespace QUANOTO.Ecat.CoreLib.Helpers.OpenXmlHelpers;

public enum DocumentParagraphStylesEnum
{
    None,
    H1,
    H2
}
