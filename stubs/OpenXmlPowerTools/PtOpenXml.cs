// Stand-in for the OpenXmlPowerTools helpers the callers use beside the converter: its exception,
// the part-to-XDocument extension and the XML names (Dublin Core, XHTML, no namespace).
using System;
using System.IO;
using System.Xml.Linq;
using DocumentFormat.OpenXml.Packaging;

namespace OpenXmlPowerTools
{
    public class OpenXmlPowerToolsException : Exception
    {
        public OpenXmlPowerToolsException(string message) : base(message)
        {
        }
    }

    public static class PtOpenXmlExtensions
    {
        /// <summary>
        /// Reads the part's XML; an empty part gives an empty document.
        /// </summary>
        public static XDocument GetXDocument(this OpenXmlPart part)
        {
            using Stream stream = part.GetStream(FileMode.Open, FileAccess.Read);
            // The part is parsed again on every call; the library caches the XDocument as an
            // annotation on the part, so repeated calls give the same object and its edits can be
            // written back.
            return stream.Length == 0 ? new XDocument() : XDocument.Load(stream);
        }
    }

    public static class DC
    {
        public static readonly XNamespace dc = "http://purl.org/dc/elements/1.1/";
        public static readonly XName title = dc + "title";
    }

    public static class Xhtml
    {
        public static readonly XNamespace xhtml = "http://www.w3.org/1999/xhtml";
        public static readonly XName html = xhtml + "html";
        public static readonly XName head = xhtml + "head";
        public static readonly XName title = xhtml + "title";
        public static readonly XName meta = xhtml + "meta";
        public static readonly XName style = xhtml + "style";
        public static readonly XName body = xhtml + "body";
        public static readonly XName p = xhtml + "p";
        public static readonly XName span = xhtml + "span";
        public static readonly XName br = xhtml + "br";
        public static readonly XName img = xhtml + "img";
        public static readonly XName table = xhtml + "table";
        public static readonly XName tr = xhtml + "tr";
        public static readonly XName td = xhtml + "td";
    }

    public static class NoNamespace
    {
        public static readonly XName src = "src";
        public static readonly XName alt = "alt";
        public static readonly XName style = "style";
        public static readonly XName @class = "class";
        public static readonly XName charset = "charset";
    }
}
