using System.Linq;

using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace QUANOTO.Ecat.CoreLib.Helpers.OpenXmlHelpers;

/// <summary>
/// Adds a one-level bullet list definition and returns the numbering instance id that paragraphs
/// reference.
/// </summary>
public class DocumentBulletListHelper : DocumentListHelperBase
{
    public DocumentBulletListHelper(WordprocessingDocument wordprocessingDocument)
        : base(wordprocessingDocument)
    {
    }

    internal override int CreateNumberingEntries()
    {
        var numberingDefinitionPart = NumberingDefinitionsPartHelper.GetOrCreate();

        // create corresponding abstract numbering definition - aka blueprint - every instance has
        var abstractNumId = numberingDefinitionPart.Numbering.Elements<AbstractNum>().Count() + 1;
        var abstractNum = new AbstractNum() { AbstractNumberId = abstractNumId };
        // create abstract numbering level
        // level with index 0
        var level = new Level() { LevelIndex = 0 };
        // define the bullet character
        var numberingCharBullet = new NumberingFormat { Val = NumberFormatValues.Bullet };
        // unicode character => · (Bullet)
        var levelTextBullet = new LevelText { Val = "·" };

        // append the bullet char
        level.Append(numberingCharBullet);
        // append the bullet itself
        level.Append(levelTextBullet);
        // append level to numbering def
        abstractNum.Append(level);

        // The abstract definition is added before the instance that refers to it through
        // AbstractNumId.
        NumberingDefinitionsPartHelper.AddAbstractNum(abstractNum);

        // every level should have a numbering instance - needs a differend Id
        var numberId = numberingDefinitionPart.Numbering.Elements<NumberingInstance>().Count() + 1;
        var numberingInstance = new NumberingInstance()
        {
            NumberID = numberId
        };
        // pass the abstractNumId to the numberinginstance
        // we want to have a corresponding instance for every abstract numbering
        var abstractNumId1 = new AbstractNumId { Val = abstractNumId };
        // Links this instance to its abstract definition. The returned value is the instance id,
        // not the abstract one.
        numberingInstance.Append(abstractNumId1);
        NumberingDefinitionsPartHelper.AddNumberingInstance(numberingInstance);

        return numberId;
    }
}
