using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace QUANOTO.Ecat.CoreLib.Helpers.OpenXmlHelpers;

/// <summary>
/// Adds paragraphs to the end of the document body and sets their style, alignment and spacing.
/// </summary>
public class ParagraphHelper(WordprocessingDocument wordprocessingDocument)
{
    public RunHelper RunHelper { get; } = new();

    private Body Body => wordprocessingDocument.MainDocumentPart!.Document.Body!;

    public Paragraph AddToBody(Paragraph paragraph) => Body.AppendChild(paragraph);

    public Paragraph AddToBody(Run run) => AddToBody(new Paragraph(run));

    public Paragraph AddToBody(string text) => AddToBody(RunHelper.CreateText(text));

    /// <summary>
    /// H1 and H2 are the document's Heading1 and Heading2 styles; None removes the style.
    /// </summary>
    public void ApplyStyle(Paragraph paragraph, DocumentParagraphStylesEnum style)
    {
        Properties(paragraph).ParagraphStyleId = style switch
        {
            DocumentParagraphStylesEnum.H1 => new ParagraphStyleId { Val = "Heading1" },
            DocumentParagraphStylesEnum.H2 => new ParagraphStyleId { Val = "Heading2" },
            _ => null
        };
    }

    public void ApplyJustitification(Paragraph paragraph, JustificationValues justification)
    {
        Properties(paragraph).Justification = new Justification { Val = justification };
    }

    /// <summary>
    /// Single line spacing with 5 pt before and after, as the list paragraphs have.
    /// </summary>
    public void ApplyLineSpacing(Paragraph paragraph)
    {
        Properties(paragraph).SpacingBetweenLines = new SpacingBetweenLines { Before = "100", After = "100", Line = "240", LineRule = LineSpacingRuleValues.Auto };
    }

    private static ParagraphProperties Properties(Paragraph paragraph) => paragraph.ParagraphProperties ??= new ParagraphProperties();
}
