// Stand-in for VectSharp.SVG: writes a rendered page as an SVG document.
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;

namespace VectSharp.SVG
{
    public class FilterOption { }

    public static class SVGContextInterpreter
    {
        /// <summary>How text is written; this replacement always writes text as &lt;text&gt; elements.</summary>
        public enum TextOptions { SubsetFonts, EmbedFonts, ConvertIntoPaths, DoNotEmbed }

        internal static readonly XNamespace Svg = "http://www.w3.org/2000/svg";

        /// <summary>
        /// linkDestinations, filterOption and useStyleElement are ignored in this stub, whereas
        /// VectSharp uses them to write hyperlinks, filters and a style element.
        /// </summary>
        public static XmlDocument SaveAsSVG(this Page page, TextOptions textOption = TextOptions.SubsetFonts,
            Dictionary<string, string> linkDestinations = null, FilterOption filterOption = null, bool useStyleElement = true)
        {
            string F(double v) => v.ToString("0.###", CultureInfo.InvariantCulture);
            var root = new XElement(Svg + "svg",
                new XAttribute("version", "1.1"),
                new XAttribute("width", F(page.Width)),
                new XAttribute("height", F(page.Height)),
                new XAttribute("viewBox", $"0 0 {F(page.Width)} {F(page.Height)}"));
            foreach (var e in page.Elements) root.Add(e);
            var doc = new XmlDocument();
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "UTF-8", null));
            using (var reader = root.CreateReader())
            {
                doc.AppendChild(doc.ReadNode(reader));
            }
            return doc;
        }
    }
}
