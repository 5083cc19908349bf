using DocumentFormat.OpenXml.Packaging;

namespace QUANOTO.Ecat.CoreLib.Helpers.OpenXmlHelpers;

/// <summary>
/// Base of the list helpers: each creates its list definition in the numbering part and adds its
/// paragraphs to the body.
/// </summary>
public abstract class DocumentListHelperBase(WordprocessingDocument wordprocessingDocument)
{
    protected NumberingDefinitionsPartHelper NumberingDefinitionsPartHelper { get; } = new(wordprocessingDocument);

    protected ParagraphHelper ParagraphHelper { get; } = new(wordprocessingDocument);

    /// <summary>
    /// Adds a list definition and a numbering instance for it; returns the instance id.
    /// </summary>
    internal abstract int CreateNumberingEntries();
}
