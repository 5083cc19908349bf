/*
 * Lazily creates the numbering part and its root, then keeps abstract list definitions ahead of
 * numbering instances: each new definition goes right after the last definition and each instance
 * at the very end, so calls may come in any order.
 */
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace QUANOTO.Ecat.CoreLib.Helpers.OpenXmlHelpers;

/// <summary>
/// The document's numbering part: abstract list definitions first, then the numbering instances
/// that point at them, as the format requires.
/// </summary>
public class NumberingDefinitionsPartHelper(WordprocessingDocument wordprocessingDocument)
{
    public NumberingDefinitionsPart GetOrCreate()
    {
        MainDocumentPart mainPart = wordprocessingDocument.MainDocumentPart!;
        // An existing part may still lack its Numbering root, so the next line adds one.
        NumberingDefinitionsPart part = mainPart.NumberingDefinitionsPart ?? mainPart.AddNewPart<NumberingDefinitionsPart>();
        part.Numbering ??= new Numbering();
        return part;
    }

    public void AddAbstractNum(AbstractNum abstractNum)
    {
        Numbering numbering = GetOrCreate().Numbering;
        AbstractNum? last = numbering.Elements<AbstractNum>().LastOrDefault();
        if (last != null)
        {
            numbering.InsertAfter(abstractNum, last);
        }
        else
        {
            // With no definition yet, prepending keeps it ahead of any instances already appended.
            numbering.PrependChild(abstractNum);
        }
    }

    public void AddNumberingInstance(NumberingInstance numberingInstance)
    {
        GetOrCreate().Numbering.Append(numberingInstance);
    }
}
