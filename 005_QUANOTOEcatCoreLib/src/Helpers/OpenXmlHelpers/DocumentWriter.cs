using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace QUANOTO.Ecat.CoreLib.Helpers.OpenXmlHelpers;

/// <summary>
/// Builds a Word document in memory: plain paragraphs through ParagraphHelper, numbered lists
/// through NumberedListHelper. SaveToFile writes it out as a .docx.
/// </summary>
public class DocumentWriter : IDisposable
{
    private readonly MemoryStream _stream = new();
    private readonly WordprocessingDocument _document;

    public ParagraphHelper ParagraphHelper { get; }
    public DocumentNumberListHelper NumberedListHelper { get; }

    public DocumentWriter()
    {
        _document = WordprocessingDocument.Create(_stream, WordprocessingDocumentType.Document);
        MainDocumentPart mainPart = _document.AddMainDocumentPart();
        mainPart.Document = new Document(new Body());
        mainPart.AddNewPart<StyleDefinitionsPart>().Styles = new Styles(
            CreateStyle("Normal", "Normal", null, new StyleRunProperties(new RunFonts { Ascii = "Times New Roman", HighAnsi = "Times New Roman" }, new FontSize { Val = "24" })),
            CreateStyle("Heading1", "heading 1", 0, new StyleRunProperties(new Bold(), new FontSize { Val = "28" })),
            CreateStyle("Heading2", "heading 2", 1, new StyleRunProperties(new Bold(), new FontSize { Val = "24" })));
        ParagraphHelper = new ParagraphHelper(_document);
        NumberedListHelper = new DocumentNumberListHelper(_document);
    }

    /// <summary>
    /// Writes the document to path, replacing any file there; the folder must exist.
    /// </summary>
    public void SaveToFile(string path)
    {
        _document.Save();
        using WordprocessingDocument copy = _document.Clone(path);
    }

    public void Dispose()
    {
        _document.Dispose();
        _stream.Dispose();
    }

    /// <summary>
    /// A paragraph style; the headings are based on Normal and carry an outline level.
    /// </summary>
    private static Style CreateStyle(string id, string name, int? outlineLevel, StyleRunProperties runProperties)
    {
        var style = new Style(new StyleName { Val = name }) { Type = StyleValues.Paragraph, StyleId = id, Default = id == "Normal" ? true : null };
        if (outlineLevel != null)
        {
            style.Append(new BasedOn { Val = "Normal" }, new StyleParagraphProperties(new OutlineLevel { Val = outlineLevel }));
        }
        style.Append(runProperties);
        return style;
    }
}
