/*
 * Turns an ordered list of Spec entries into a Word document, one paragraph or list item per
 * entry, and saves it as spec.docx in a fixed folder under the user's temp path. CreateDocument
 * walks the specs in order and hands each one to GetFormattedParagraph, which picks a heading,
 * bold or underlined text, or a numbered list level from the entry's Format code. The numbering
 * ids and _lastCaseNumber persist across the entries of one instance. Whether a list item
 * continues an earlier list or starts a new one therefore depends on the format of the entry just
 * before it. Cancelled tells the caller when no document was written.
 */
using System.IO;
using QUANOTO.Ecat.CoreLib.Models;
using DocsHelpers = QUANOTO.Ecat.CoreLib.Helpers.OpenXmlHelpers;

namespace QUANOTO.Ecat.CoreLib.Helpers.OpenXmlHelpers
{
    public class OpenXmlFormatHelper
    {
        /// <summary>
        /// Held by reference and read in list order; that order decides headings and list
        /// continuation.
        /// </summary>
        private readonly List<Spec> _specs;

        /// <summary>
        /// Numbering ids from CreateNumberingEntries, one per list format; each stays 0 until its
        /// format first starts a list, and is reused while that list continues.
        /// </summary>
        private int _format6numberId;
        private int _format5numberId;
        private int _format7numberId;
        private int _format8numberId;
        private int _format10numberId;
        private int _format11numberId;

        /// <summary>
        /// Format of the most recent entry whose case records it; the list cases compare against it
        /// to decide whether to continue numbering.
        /// </summary>
        private int _lastCaseNumber;

        public bool Cancelled { get; private set; }
        public OpenXmlFormatHelper(List<Spec> specs)
        {
            _specs = specs;
            Cancelled = false;
        }

        /// <summary>
        /// Create the document.
        /// </summary>
        public void CreateDocument()
        {
            // An empty list writes no file and only sets Cancelled; a null list throws here.
            if (_specs.Count > 0)
            {
                DocumentWriter writer = new();
                string tmpDocumentPath;

                foreach (Spec spec in _specs)
                {
                    GetFormattedParagraph(spec, writer);
                }

                //create the docx file.
                tmpDocumentPath = Path.Combine(Path.GetTempPath(), "ECAT", "SpecDocuments", "spec.docx");
                // Saved to the same temp-folder path that OpenXmlHelper clears beforehand and
                // converts afterwards.
                writer.SaveToFile(tmpDocumentPath);
            }
            else
            {
                Cancelled = true;
            }
        }


        /// <summary>
        /// Apply special formating to the spec list.
        /// </summary>
        /// <param name="spec"></param>
        /// <param name="writer"></param>
        private void GetFormattedParagraph(Spec spec, DocumentWriter writer)
        {
            switch (spec.Format)
            {
                case (int)SpecsFormatConstants.FORMAT_1:
                    // Format 1: a bold, centered H1 heading built from a run, so the bold applies
                    // to the text run itself.
                    _lastCaseNumber = spec.Format;
                    DocumentFormat.OpenXml.Wordprocessing.Run run = writer.ParagraphHelper.RunHelper.CreateText(spec.SpecText);
                    writer.ParagraphHelper.RunHelper.ApplyBold(run);
                    DocumentFormat.OpenXml.Wordprocessing.Paragraph textp = writer.ParagraphHelper.AddToBody(run);
                    writer.ParagraphHelper.ApplyStyle(textp, DocumentParagraphStylesEnum.H1);
                    writer.ParagraphHelper.ApplyJustitification(textp, DocumentFormat.OpenXml.Wordprocessing.JustificationValues.Center);
                    writer.ParagraphHelper.ApplyLineSpacing(textp);
                    break;
                case (int)SpecsFormatConstants.FORMAT_2:
                    _lastCaseNumber = spec.Format;
                    // Format 2: plain text added straight to the body as a left-aligned H2
                    // paragraph.
                    DocumentFormat.OpenXml.Wordprocessing.Paragraph textp2 = writer.ParagraphHelper.AddToBody(spec.SpecText);
                    writer.ParagraphHelper.ApplyStyle(textp2, DocumentParagraphStylesEnum.H2);
                    writer.ParagraphHelper.ApplyLineSpacing(textp2);
                    writer.ParagraphHelper.ApplyJustitification(textp2, DocumentFormat.OpenXml.Wordprocessing.JustificationValues.Left);
                    break;
                case (int)SpecsFormatConstants.FORMAT_3:
                    _lastCaseNumber = spec.Format;
                    // Format 3: a bold, single-underlined run with line spacing but no heading
                    // style or alignment.
                    DocumentFormat.OpenXml.Wordprocessing.Run run3 = writer.ParagraphHelper.RunHelper.CreateText(spec.SpecText);
                    writer.ParagraphHelper.RunHelper.ApplyBold(run3);
                    writer.ParagraphHelper.RunHelper.ApplyUnderline(run3, DocumentFormat.OpenXml.Wordprocessing.UnderlineValues.Single);
                    DocumentFormat.OpenXml.Wordprocessing.Paragraph textp3 = writer.ParagraphHelper.AddToBody(run3);
                    writer.ParagraphHelper.ApplyLineSpacing(textp3);
                    break;
                case (int)SpecsFormatConstants.FORMAT_4:
                    _lastCaseNumber = spec.Format;
                    DocumentFormat.OpenXml.Wordprocessing.Run run4 = writer.ParagraphHelper.RunHelper.CreateText(spec.SpecText);
                    writer.ParagraphHelper.RunHelper.ApplyBold(run4);
                    // Format 4 adds the paragraph from the spec text itself, styled H2 and
                    // left-aligned.
                    DocumentFormat.OpenXml.Wordprocessing.Paragraph textp4 = writer.ParagraphHelper.AddToBody(spec.SpecText);
                    writer.ParagraphHelper.ApplyStyle(textp4, DocumentParagraphStylesEnum.H2);
                    writer.ParagraphHelper.ApplyJustitification(textp4, DocumentFormat.OpenXml.Wordprocessing.JustificationValues.Left);
                    writer.ParagraphHelper.ApplyLineSpacing(textp4);
                    break;
                case (int)SpecsFormatConstants.FORMAT_5:
                    // Format 5 is the outer list level: it keeps its numbering id after a format 5
                    // line or any nested 6, 7, 8 or 10 line. For formats 5, 6, 6, 5, the first 5
                    // creates id A, the first 6 creates id B, the next 6 reuses B, and the last 5
                    // reuses A, so its numbering continues.
                    if (_lastCaseNumber != (int)SpecsFormatConstants.FORMAT_5 &&
                        _lastCaseNumber != (int)SpecsFormatConstants.FORMAT_6 &&
                        _lastCaseNumber != (int)SpecsFormatConstants.FORMAT_7 &&
                        _lastCaseNumber != (int)SpecsFormatConstants.FORMAT_8 &&
                        _lastCaseNumber != (int)SpecsFormatConstants.FORMAT_10)
                    {
                        _format5numberId = writer.NumberedListHelper.CreateNumberingEntries();
                    }

                    _lastCaseNumber = spec.Format;
                    writer.NumberedListHelper.AddFormat5Bullet(spec.SpecText, _format5numberId);
                    break;
                case (int)SpecsFormatConstants.FORMAT_6:
                    // Format 6 keeps its id only directly after another format 6 line; after
                    // anything else, including a format 5 line, it starts fresh numbering.
                    if (_lastCaseNumber != (int)SpecsFormatConstants.FORMAT_6)
                    {
                        _format6numberId = writer.NumberedListHelper.CreateNumberingEntries();
                    }

                    _lastCaseNumber = spec.Format;
                    writer.NumberedListHelper.AddFormat6Bullet(spec.SpecText, _format6numberId);
                    break;
                case (int)SpecsFormatConstants.FORMAT_7:
                    // Format 7 continues across format 10 lines, so a 7, 10, 7 run shares one id
                    // for both 7 lines.
                    if (_lastCaseNumber != (int)SpecsFormatConstants.FORMAT_7 && _lastCaseNumber != (int)SpecsFormatConstants.FORMAT_10)
                    {
                        _format7numberId = writer.NumberedListHelper.CreateNumberingEntries();
                    }

                    _lastCaseNumber = spec.Format;
                    writer.NumberedListHelper.AddFormat7Bullet(spec.SpecText, _format7numberId);
                    break;
                case (int)SpecsFormatConstants.FORMAT_8:
                    // Format 8 continues only after another format 8 line.
                    if (_lastCaseNumber != (int)SpecsFormatConstants.FORMAT_8)
                    {
                        _format8numberId = writer.NumberedListHelper.CreateNumberingEntries();
                    }

                    _lastCaseNumber = spec.Format;
                    writer.NumberedListHelper.AddFormat8Bullet(spec.SpecText, _format8numberId);
                    break;
                case (int)SpecsFormatConstants.FORMAT_10:
                    // Format 10 continues only after another format 10 line; returning to 7 in
                    // between means a new id.
                    if (_lastCaseNumber != (int)SpecsFormatConstants.FORMAT_10)
                    {
                        _format10numberId = writer.NumberedListHelper.CreateNumberingEntries();
                    }

                    _lastCaseNumber = spec.Format;
                    writer.NumberedListHelper.AddFormat10Bullet(spec.SpecText, _format10numberId);
                    break;
                case (int)SpecsFormatConstants.FORMAT_9:
                    // Format 9 writes nothing and, unlike the list cases, leaves _lastCaseNumber
                    // as it was.
                    break;
                case (int)SpecsFormatConstants.FORMAT_11:
                    // Format 11 sits at level 0 like format 5 and, like it, keeps its numbering after
                    // another format 11 line or a nested list line 6, 7, 8 or 10; it creates its
                    // id after any other line, or when no format 11 line has created one yet.
                    if (_format11numberId == 0 ||
                        (_lastCaseNumber != (int)SpecsFormatConstants.FORMAT_6 &&
                        _lastCaseNumber != (int)SpecsFormatConstants.FORMAT_7 &&
                        _lastCaseNumber != (int)SpecsFormatConstants.FORMAT_8 &&
                        _lastCaseNumber != (int)SpecsFormatConstants.FORMAT_10 &&
                        _lastCaseNumber != (int)SpecsFormatConstants.FORMAT_11))
                    {
                        _format11numberId = writer.NumberedListHelper.CreateNumberingEntries();
                    }

                    _lastCaseNumber = spec.Format;
                    writer.NumberedListHelper.AddFormat11Bullet(spec.SpecText, _format11numberId);
                    break;
                default:
                    break;
            }
        }
    }
}
