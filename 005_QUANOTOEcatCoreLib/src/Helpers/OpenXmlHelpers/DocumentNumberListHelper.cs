/*
 * Builds numbered list paragraphs for a Word document through the Open XML SDK, and registers the
 * multi-level numbering definition those paragraphs point at. CreateNumberingEntries adds one
 * abstract definition with five levels, shown as A., 1., a., 1. and 1., plus one numbering
 * instance linked to it, and returns that instance's id. Each AddFormat…Bullet method builds one
 * paragraph with fixed spacing, a hanging indent and a Times New Roman paragraph mark, tags it
 * with a list level and the given numbering id, and passes it to ParagraphHelper.AddToBody. A
 * paragraph only gets a marker if its id names a numbering instance in the numbering part, so a
 * valid id, such as the one CreateNumberingEntries returns, has to exist before the bullet methods
 * are called.
 */
using System.Linq;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace QUANOTO.Ecat.CoreLib.Helpers.OpenXmlHelpers
{
    /// <summary>
    /// Holds no state of its own; the document reaches it only through the primary constructor,
    /// which forwards it to DocumentListHelperBase.
    /// </summary>
    public class DocumentNumberListHelper(WordprocessingDocument wordprocessingDocument) : DocumentListHelperBase(wordprocessingDocument)
    {
        /// <summary>
        /// Adds one list item at level 0 of the given numbering instance. Under the definition from
        /// CreateNumberingEntries that level uses upper-case letters, so successive calls with the
        /// same numberId read A., B., C. The numberId is written as given, with no check here that
        /// the instance exists.
        /// </summary>
        internal void AddFormat5Bullet(string specText, int numberId)
        {
            Paragraph paragraph =
                        new(
                            new ParagraphProperties
                            {
                                SpacingBetweenLines = new SpacingBetweenLines
                                {
                                    Before = "100",
                                    After = "100",
                                    Line = "240",
                                    LineRule = LineSpacingRuleValues.Auto,
                                },
                                Indentation = new Indentation()
                                {
                                    Left = "750",
                                    Hanging = "500"
                                },

                                ParagraphMarkRunProperties = new ParagraphMarkRunProperties(
                                    new RunFonts()
                                    {
                                        Ascii = "Times New Roman",
                                        HighAnsi = "Times New Roman"
                                    }
                                )
                            },
                            new Run(
                                new Text
                                {
                                    Text = specText
                                }
                            )
                        );

            if (!paragraph.Elements<ParagraphProperties>().Any())
            {
                paragraph.PrependChild(new ParagraphProperties());
            }

            // Takes the properties object built in the initializer, so the numbering reference is
            // added next to the spacing, indent and font settings and does not replace them.
            ParagraphProperties paragraphProperties = paragraph.Elements<ParagraphProperties>().First();
            // The level reference (ilvl) 0 selects the first level of the abstract definition, and
            // numId names the numbering instance. Paragraphs that share both continue one count,
            // so every call with the same numberId extends the same sequence.
            paragraphProperties.NumberingProperties = new NumberingProperties(new NumberingLevelReference()
            { Val = 0 },new NumberingId() { Val = numberId });

            // Where the paragraph is placed is left to ParagraphHelper.AddToBody; this method
            // returns nothing and keeps no reference to the paragraph.
            ParagraphHelper.AddToBody(paragraph);
        }

        /// <summary>
        /// Same shape as AddFormat5Bullet but at level 1 with a 1050-twip left indent. Under the
        /// CreateNumberingEntries definition this level is decimal with level text "%2.", so an
        /// item reads "1." on its own and not "A.1.".
        /// </summary>
        internal void AddFormat6Bullet(string specText, int numberId)
        {
            // With the hanging indent, the first line starts at 1050 - 500 = 550 twips, which is
            // 300 twips right of the level-0 marker.
            Paragraph paragraph =
                        new(
                            new ParagraphProperties
                            {
                                SpacingBetweenLines = new SpacingBetweenLines
                                {
                                    Before = "100",
                                    After = "100",
                                    Line = "240",
                                    LineRule = LineSpacingRuleValues.Auto,
                                },
                                Indentation = new Indentation()
                                {
                                    Left = "1050",
                                    Hanging = "500"
                                },

                                ParagraphMarkRunProperties = new ParagraphMarkRunProperties(
                                    new RunFonts()
                                    {
                                        Ascii = "Times New Roman",
                                        HighAnsi = "Times New Roman"
                                    }
                                )
                            },
                            new Run(
                                new Text
                                {
                                    Text = specText
                                }
                            )
                        );

            if (!paragraph.Elements<ParagraphProperties>().Any())
            {
                paragraph.PrependChild(new ParagraphProperties());
            }

            ParagraphProperties paragraphProperties = paragraph.Elements<ParagraphProperties>().First();
            // The level definitions set no restart override, so Word's default applies: the
            // level-1 count starts again after each level-0 item of the same instance, giving for
            // example A., 1., 2., B., 1.
            paragraphProperties.NumberingProperties = new NumberingProperties(new NumberingLevelReference()
            { Val = 1 }, new NumberingId() { Val = numberId });

            ParagraphHelper.AddToBody(paragraph);
        }

        /// <summary>
        /// Level 2 variant with a 1250-twip left indent; its level text "%3." with lower-case
        /// letters gives markers such as a., b., c.
        /// </summary>
        internal void AddFormat7Bullet(string specText, int numberId)
        {
            // The first line starts at 1250 - 500 = 750 twips, the same point where wrapped
            // level-0 text begins.
            Paragraph paragraph =
                        new(
                            new ParagraphProperties
                            {
                                SpacingBetweenLines = new SpacingBetweenLines
                                {
                                    Before = "100",
                                    After = "100",
                                    Line = "240",
                                    LineRule = LineSpacingRuleValues.Auto,
                                },
                                Indentation = new Indentation()
                                {
                                    Left = "1250",
                                    Hanging = "500"
                                },

                                ParagraphMarkRunProperties = new ParagraphMarkRunProperties(
                                    new RunFonts()
                                    {
                                        Ascii = "Times New Roman",
                                        HighAnsi = "Times New Roman"
                                    }
                                )
                            },
                            new Run(
                                new Text
                                {
                                    Text = specText
                                }
                            )
                        );

            if (!paragraph.Elements<ParagraphProperties>().Any())
            {
                paragraph.PrependChild(new ParagraphProperties());
            }

            ParagraphProperties paragraphProperties = paragraph.Elements<ParagraphProperties>().First();
            // Level index 2 selects the third Level appended in CreateNumberingEntries, the
            // lower-letter one.
            paragraphProperties.NumberingProperties = new NumberingProperties(new NumberingLevelReference()
            { Val = 2 }, new NumberingId() { Val = numberId });

            ParagraphHelper.AddToBody(paragraph);
        }

        /// <summary>
        /// Level 3 variant with a 1580-twip left indent; the matching level is decimal again, so
        /// the markers go back to 1., 2. under a lower-letter parent.
        /// </summary>
        internal void AddFormat8Bullet(string specText, int numberId)
        {
            // The first line starts at 1580 - 500 = 1080 twips, while the hanging indent stays 500
            // as at every other level.
            Paragraph paragraph =
                        new(
                            new ParagraphProperties
                            {
                                SpacingBetweenLines = new SpacingBetweenLines
                                {
                                    Before = "100",
                                    After = "100",
                                    Line = "240",
                                    LineRule = LineSpacingRuleValues.Auto,
                                },
                                Indentation = new Indentation()
                                {
                                    Left = "1580",
                                    Hanging = "500"
                                },

                                ParagraphMarkRunProperties = new ParagraphMarkRunProperties(
                                    new RunFonts()
                                    {
                                        Ascii = "Times New Roman",
                                        HighAnsi = "Times New Roman"
                                    }
                                )
                            },
                            new Run(
                                new Text
                                {
                                    Text = specText
                                }
                            )
                        );

            if (!paragraph.Elements<ParagraphProperties>().Any())
            {
                paragraph.PrependChild(new ParagraphProperties());
            }

            ParagraphProperties paragraphProperties = paragraph.Elements<ParagraphProperties>().First();
            // Level index 3 maps to the fourth Level, whose text "%4." shows only this level's own
            // counter.
            paragraphProperties.NumberingProperties = new NumberingProperties(new NumberingLevelReference()
            { Val = 3 }, new NumberingId() { Val = numberId });

            ParagraphHelper.AddToBody(paragraph);
        }

        /// <summary>
        /// Level 4 variant with a 1750-twip indent and decimal markers from "%5.". It is the
        /// deepest level that CreateNumberingEntries defines, because that method appends only
        /// indices 0 to 4.
        /// </summary>
        internal void AddFormat10Bullet(string specText, int numberId)
        {
            // The first line starts at 1750 - 500 = 1250 twips, which lines it up with the wrapped
            // text of level 2.
            Paragraph paragraph =
                        new(
                            new ParagraphProperties
                            {
                                SpacingBetweenLines = new SpacingBetweenLines
                                {
                                    Before = "100",
                                    After = "100",
                                    Line = "240",
                                    LineRule = LineSpacingRuleValues.Auto,
                                },
                                Indentation = new Indentation()
                                {
                                    Left = "1750",
                                    Hanging = "500"
                                },

                                ParagraphMarkRunProperties = new ParagraphMarkRunProperties(
                                    new RunFonts()
                                    {
                                        Ascii = "Times New Roman",
                                        HighAnsi = "Times New Roman"
                                    }
                                )
                            },
                            new Run(
                                new Text
                                {
                                    Text = specText
                                }
                            )
                        );

            if (!paragraph.Elements<ParagraphProperties>().Any())
            {
                paragraph.PrependChild(new ParagraphProperties());
            }

            ParagraphProperties paragraphProperties = paragraph.Elements<ParagraphProperties>().First();
            paragraphProperties.NumberingProperties = new NumberingProperties(new NumberingLevelReference()
            { Val = 4 }, new NumberingId() { Val = numberId });

            ParagraphHelper.AddToBody(paragraph);
        }

        /// <summary>
        /// Builds the same paragraph as AddFormat5Bullet, with the same spacing, font and 750/500
        /// indent, at level 0. Called with the same numberId, its items join the same A., B.
        /// sequence as that method's items.
        /// </summary>
        internal void AddFormat11Bullet(string specText, int numberId)
        {
            Paragraph paragraph =
                        new(
                            new ParagraphProperties
                            {
                                SpacingBetweenLines = new SpacingBetweenLines
                                {
                                    Before = "100",
                                    After = "100",
                                    Line = "240",
                                    LineRule = LineSpacingRuleValues.Auto,
                                },
                                Indentation = new Indentation()
                                {
                                    Left = "750",
                                    Hanging = "500"
                                },

                                ParagraphMarkRunProperties = new ParagraphMarkRunProperties(
                                    new RunFonts()
                                    {
                                        Ascii = "Times New Roman",
                                        HighAnsi = "Times New Roman"
                                    }
                                )
                            },
                            new Run(
                                new Text
                                {
                                    Text = specText
                                }
                            )
                        );

            if (!paragraph.Elements<ParagraphProperties>().Any())
            {
                paragraph.PrependChild(new ParagraphProperties());
            }

            ParagraphProperties paragraphProperties = paragraph.Elements<ParagraphProperties>().First();
            paragraphProperties.NumberingProperties = new NumberingProperties(new NumberingLevelReference()
            { Val = 0 }, new NumberingId() { Val = numberId });

            ParagraphHelper.AddToBody(paragraph);
        }

        /// <summary>
        /// Adds a five-level abstract numbering definition and one numbering instance bound to it.
        /// The instance id it returns is the value the bullet methods expect as numberId.
        /// </summary>
        internal override int CreateNumberingEntries()
        {
            // The part is read here only to count existing elements; the new elements are written
            // through NumberingDefinitionsPartHelper.
            var numberingDocumentPart = NumberingDefinitionsPartHelper.GetOrCreate();
            // The new abstract id is the number of existing AbstractNum elements plus one: an
            // empty part gives 1, and a part holding two definitions gives 3.
            int numbering = numberingDocumentPart.Numbering.Elements<AbstractNum>().Count() + 1;

            var abstractNum = new AbstractNum() { AbstractNumberId = numbering };

            // Level 0 counts from 1 in upper-case letters, and "%1." adds a period, so its items
            // render A., B., C.
            var subLevel0 = new Level
            {
                LevelIndex = 0,
                TemplateCode = "0409000F",
                StartNumberingValue = new StartNumberingValue { Val = 1 },
                NumberingFormat = new NumberingFormat { Val = NumberFormatValues.UpperLetter },
                LevelText = new LevelText { Val = "%1." },
                LevelJustification = new LevelJustification { Val = LevelJustificationValues.Left },
            };

            // Levels 1 to 4 are marked Tentative, which in WordprocessingML flags a level as not
            // yet used in the document. Their format and text still apply once a paragraph
            // references them.
            var subLevel1 = new Level
            {
                LevelIndex = 1,
                TemplateCode = "04090019",
                Tentative = true,
                StartNumberingValue = new StartNumberingValue { Val = 1 },
                NumberingFormat = new NumberingFormat { Val = NumberFormatValues.Decimal },
                LevelText = new LevelText { Val = "%2." },
                LevelJustification = new LevelJustification { Val = LevelJustificationValues.Left }
            };

            // Lower-case letters with "%3." render a., b., c. for items at level 2.
            var subLevel2 = new Level
            {
                LevelIndex = 2,
                TemplateCode = "04090019",
                Tentative = true,
                StartNumberingValue = new StartNumberingValue { Val = 1 },
                NumberingFormat = new NumberingFormat { Val = NumberFormatValues.LowerLetter },
                LevelText = new LevelText { Val = "%3." },
                LevelJustification = new LevelJustification { Val = LevelJustificationValues.Left },
            };

            // Levels 3 and 4 are both decimal, so two nested depths show plain 1., 2. markers and
            // differ only by the indents the bullet methods set.
            var subLevel3 = new Level
            {
                LevelIndex = 3,
                TemplateCode = "0409000F",
                Tentative = true,
                StartNumberingValue = new StartNumberingValue { Val = 1 },
                NumberingFormat = new NumberingFormat { Val = NumberFormatValues.Decimal },
                LevelText = new LevelText { Val = "%4." },
                LevelJustification = new LevelJustification { Val = LevelJustificationValues.Left },
            };

            var subLevel4 = new Level
            {
                LevelIndex = 4,
                TemplateCode = "0409000F",
                Tentative = true,
                StartNumberingValue = new StartNumberingValue { Val = 1 },
                NumberingFormat = new NumberingFormat { Val = NumberFormatValues.Decimal },
                LevelText = new LevelText { Val = "%5." },
                LevelJustification = new LevelJustification { Val = LevelJustificationValues.Left },
            };

            // The levels are appended in index order 0 to 4, matching the level reference values 0
            // to 4 that the bullet methods write.
            abstractNum.Append(subLevel0, subLevel1, subLevel2, subLevel3, subLevel4);

            // The abstract definition is registered before the instance, so the AbstractNumId
            // below refers to a definition that has already been added.
            NumberingDefinitionsPartHelper.AddAbstractNum(abstractNum);

            // Instance ids are counted separately from abstract ids. For example, with one
            // existing instance the new NumberID is 2, even when the abstract id just assigned is
            // 3.
            int instanceNumbering = numberingDocumentPart.Numbering.Elements<NumberingInstance>().Count() + 1;
            var numberingInstance = new NumberingInstance() { NumberID = instanceNumbering };
            // This element ties the instance to the definition, using the abstract id computed at
            // the start of the method.
            var abstractNumId = new AbstractNumId() { Val = numbering };
            numberingInstance.Append(abstractNumId);

            NumberingDefinitionsPartHelper.AddNumberingInstance(numberingInstance);

            // Only the instance id is returned. Paragraphs refer to numbering through this id,
            // while the abstract id stays inside the numbering part.
            return instanceNumbering;
        }        
    }
}
