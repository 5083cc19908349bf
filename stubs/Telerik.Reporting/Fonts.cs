// Part of the Telerik Reporting stand-in: maps the fonts that report styles name (Arial, Times New
// Roman, ...) to a sans-serif font file found on this machine, so PDFsharp can embed it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharp.Fonts;

namespace Telerik.Reporting.Processing
{
    internal sealed class ReportFontResolver : IFontResolver
    {
        private static readonly string[] Dirs =
        [
            "/usr/share/fonts", "/usr/local/share/fonts",
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".fonts"),
            Environment.GetFolderPath(Environment.SpecialFolder.Fonts),
        ];

        // Candidate files per face: regular, bold, italic, bold italic.
        private static readonly string[][] Faces =
        [
            ["DejaVuSans.ttf", "LiberationSans-Regular.ttf", "arial.ttf", "FreeSans.ttf"],
            ["DejaVuSans-Bold.ttf", "LiberationSans-Bold.ttf", "arialbd.ttf", "FreeSansBold.ttf"],
            ["DejaVuSans-Oblique.ttf", "LiberationSans-Italic.ttf", "ariali.ttf", "FreeSansOblique.ttf"],
            ["DejaVuSans-BoldOblique.ttf", "LiberationSans-BoldItalic.ttf", "arialbi.ttf", "FreeSansBoldOblique.ttf"],
        ];

        private static readonly Lazy<Dictionary<string, string>> Files = new(() =>
        {
            var all = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (var dir in Dirs.Where(d => !string.IsNullOrEmpty(d) && Directory.Exists(d)))
            {
                foreach (var f in Directory.EnumerateFiles(dir, "*.ttf", SearchOption.AllDirectories))
                {
                    all.TryAdd(Path.GetFileName(f), f);
                }
            }
            return all;
        });

        private static readonly object Gate = new();

        /// <summary>Installs the resolver once, unless the program has set its own.</summary>
        internal static void Install()
        {
            lock (Gate)
            {
                if (GlobalFontSettings.FontResolver == null)
                {
                    GlobalFontSettings.FontResolver = new ReportFontResolver();
                }
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool bold, bool italic)
        {
            // familyName is ignored, so every family gets the same sans-serif file for the
            // requested face, whereas Telerik renders text with the font that the style names.
            int face = (bold ? 1 : 0) + (italic ? 2 : 0);
            return new FontResolverInfo("report-face-" + face);
        }

        public byte[] GetFont(string faceName)
        {
            int face = int.Parse(faceName[^1..]);
            string file = Faces[face].Concat(Faces[0]).Select(n => Files.Value.GetValueOrDefault(n)).FirstOrDefault(p => p != null)
                ?? Files.Value.Values.FirstOrDefault()
                ?? throw new InvalidOperationException("No TrueType font file was found on this machine to render the report with.");
            return File.ReadAllBytes(file);
        }
    }
}
