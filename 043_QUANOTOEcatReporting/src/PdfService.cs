/*
 * Merges report files into one PDF. CombinePdfs keeps non-null PDF files that have contents and
 * opens each in import mode. It copies their pages, in input order, into a new document from
 * CreatePdfDocument, then saves that document to a byte array.
 */
using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace QUANOTO.Ecat.Reporting
{
    internal class PdfService
    {
        /// <summary>
        /// Registers code-page encodings once, before any member of this class runs, so PdfSharp
        /// can use them.
        /// </summary>
        static PdfService()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
        }

        internal static ReportFile CombinePdfs(IEnumerable<ReportFile> files, string filename = "combined.pdf")
        {
            List<ReportFile> pdfs = [.. files.Where(f => f != null && f.HasContents && f.IsPdf)];

            int count = pdfs.Count;

            // With no PDFs the result is null. A single PDF is returned as the same object,
            // unchanged, and keeps its own file name.
            if (count == 0) return null;

            else if (count == 1) return pdfs.First();

            else
            {
                PdfDocument final = CreatePdfDocument();

                foreach (ReportFile f in pdfs)
                    using (MemoryStream src = new(f.Contents))
                        AddPdfDocument(final, PdfReader.Open(src, PdfDocumentOpenMode.Import));

                using MemoryStream dst = new();

                if (final.PageCount <= 0) return null;

                final.Save(dst);
                return new(filename, dst.ToArray(), ReportFileType.Pdf);
            }
        }

        private static void AddPdfDocument(PdfDocument dst, PdfDocument src)
        {
            // Each source overwrites the version, so the merged file ends up with the version of
            // the last file added.
            dst.Version = src.Version;
            AddPdfPages(dst, src);
        }

        private static void AddPdfPages(PdfDocument dst, PdfDocument src)
        {
            foreach (PdfPage page in src.Pages) dst.AddPage(page);
        }

        private static PdfDocument CreatePdfDocument()
        {
            PdfDocument dst = new();
            dst.Info.Author = "The Quanoto Group";
            dst.Info.Title = string.Empty;
            return dst;
        }
    }
}
