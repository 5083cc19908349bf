// Plain stand-in for Microsoft.Office.Interop.Word (Word itself is a host program that can't be had):
// only the members adeeap calls. A document holds plain text; SaveAs and SaveAs2000 write that text
// to the file named, so the report's text reaches the .doc file. Fonts and page setup are kept as
// values and not rendered.
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Word
{
    public enum WdOrientation
    {
        wdOrientPortrait = 0,
        wdOrientLandscape = 1
    }

    public class ApplicationClass
    {
        private readonly Documents documents;

        public ApplicationClass()
        {
            documents = new Documents(this);
        }

        public Documents Documents { get { return documents; } }

        // Word's Application property returns the application itself.
        public ApplicationClass Application { get { return this; } }

        public Document ActiveDocument { get; internal set; }

        /// <summary>
        /// All open documents are dropped without saving, whatever saveChanges says; Word saves,
        /// discards or prompts as that argument asks.
        /// </summary>
        public void Quit(ref object saveChanges, ref object originalFormat, ref object routeDocument)
        {
            documents.Items.Clear();
            ActiveDocument = null;
        }
    }

    public class Documents
    {
        private readonly ApplicationClass application;
        internal readonly List<Document> Items = new List<Document>();

        internal Documents(ApplicationClass application)
        {
            this.application = application;
        }

        public int Count { get { return Items.Count; } }

        public Document Add(ref object template, ref object newTemplate, ref object documentType, ref object visible)
        {
            Document document = new Document(application);
            Items.Add(document);
            application.ActiveDocument = document;
            return document;
        }

        internal void Remove(Document document)
        {
            Items.Remove(document);
            if (application.ActiveDocument == document)
            {
                application.ActiveDocument = Items.Count > 0 ? Items[Items.Count - 1] : null;
            }
        }
    }

    public class Document
    {
        private readonly ApplicationClass application;
        private readonly PageSetup pageSetup = new PageSetup();
        internal string Text = "";

        internal Document(ApplicationClass application)
        {
            this.application = application;
        }

        public Range Content { get { return new Range(this, 0, Text.Length); } }

        public PageSetup PageSetup { get { return pageSetup; } }

        public void Activate()
        {
            application.ActiveDocument = this;
        }

        public Range Range(ref object start, ref object end)
        {
            int s = start == null || start is System.Reflection.Missing ? 0 : System.Convert.ToInt32(start);
            int e = end == null || end is System.Reflection.Missing ? Text.Length : System.Convert.ToInt32(end);
            return new Range(this, s, e);
        }

        public void SaveAs(ref object fileName, ref object fileFormat, ref object lockComments, ref object password,
            ref object addToRecentFiles, ref object writePassword, ref object readOnlyRecommended, ref object embedTrueTypeFonts,
            ref object saveNativePictureFormat, ref object saveFormsData, ref object saveAsAOCELetter, ref object encoding,
            ref object insertLineBreaks, ref object allowSubstitutions, ref object lineEnding, ref object addBiDiMarks)
        {
            // The format, password and other options are ignored, and plain text is written; Word
            // saves in the format that fileFormat names.
            Save(fileName);
        }

        public void SaveAs2000(ref object fileName, ref object fileFormat, ref object lockComments, ref object password,
            ref object addToRecentFiles, ref object writePassword, ref object readOnlyRecommended, ref object embedTrueTypeFonts,
            ref object saveNativePictureFormat, ref object saveFormsData, ref object saveAsAOCELetter)
        {
            Save(fileName);
        }

        private void Save(object fileName)
        {
            File.WriteAllText(System.Convert.ToString(fileName), Text);
        }

        public void Close(ref object saveChanges, ref object originalFormat, ref object routeDocument)
        {
            // saveChanges is ignored and nothing is saved; Word's Close saves or prompts according
            // to it.
            application.Documents.Remove(this);
        }
    }

    public class Range
    {
        private readonly Document document;
        /// <summary>
        /// Each Range, and so each read of Content, has its own new Font, so values set on it reach
        /// no text; in Word they format the range.
        /// </summary>
        private readonly Font font = new Font();

        internal Range(Document document, int start, int end)
        {
            this.document = document;
            Start = System.Math.Max(0, System.Math.Min(start, document.Text.Length));
            End = System.Math.Max(Start, System.Math.Min(end, document.Text.Length));
        }

        public int Start { get; private set; }

        public int End { get; private set; }

        public Font Font { get { return font; } }

        /// <summary>The range's text; setting it replaces that part of the document.</summary>
        public string Text
        {
            get { return document.Text.Substring(Start, End - Start); }
            set
            {
                string text = value ?? "";
                document.Text = document.Text.Substring(0, Start) + text + document.Text.Substring(End);
                End = Start + text.Length;
            }
        }

        /// <summary>
        /// This does nothing here; in Word it makes the range the current selection.
        /// </summary>
        public void Select()
        {
        }
    }

    public class Font
    {
        public float Size { get; set; }

        public string Name { get; set; }
    }

    public class PageSetup
    {
        public float LeftMargin { get; set; }

        public float RightMargin { get; set; }

        public float TopMargin { get; set; }

        public float BottomMargin { get; set; }

        public WdOrientation Orientation { get; set; }
    }
}
