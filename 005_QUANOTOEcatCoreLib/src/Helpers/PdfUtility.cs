/*
 * Merges several PDF files into one saved file, leaving out pages judged blank. For each source
 * path it first opens the file read-only to find the indexes of its blank pages. If an exclusive
 * open then fails, it scans the running processes. After that it imports the file and adds each
 * page whose index is not blank to one new document. That document is saved once, after all
 * sources are read.
 */
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace QUANOTO.Ecat.CoreLib.Helpers
{
    public class PdfUtility
    {
        public static void MergePdf(List<string> sourceFiles, string destinationFileName, bool openFinalDocument = true)
        {
            PdfDocument pdfDoc = new PdfDocument();

            foreach (var filename in sourceFiles)
            {
                // These indexes come from a separate read-only open of the same file; both opens
                // number pages from zero in page order. Example: a blank list of [1] on a
                // three-page file keeps pages 0 and 2.
                var blankPageIndexes = GetBlankPageIndexes(filename);

                if (IsFileInUse(filename))
                {
                    CheckAndKillProcessHoldingUpFile(filename);
                }

                var currentDocument = PdfReader.Open(filename, PdfDocumentOpenMode.Import);

                currentDocument
                    .Pages
                    .Cast<PdfPage>()
                    .Select((p, i) => new { p, i })
                    .Where(pi => blankPageIndexes.All(i => i != pi.i))
                    .ToList()
                    .ForEach(pi => {
                        pdfDoc.AddPage(pi.p);
                    });

                currentDocument.Close();
            }

            // If any source throws, this line is not reached, so nothing is written.
            pdfDoc.Save(destinationFileName);
        }

        private static List<int> GetBlankPageIndexes(string pdfPath)
        {
            using var document = PdfReader.Open(pdfPath, PdfDocumentOpenMode.ReadOnly);
            return GetBlankPages(document);
        }

        private static List<int> GetBlankPages(PdfDocument document)
        {
            return document.Pages.PagesArray
                .Select((p, i) => new { p, i })
                .Where(pi => IsBlankPage(pi.p))
                .Select(pi => pi.i)
                .ToList();
        }

        /// <summary>
        /// A page counts as blank when it has no image XObject and no content stream holding data. A
        /// page with text in a single content stream therefore does not count as blank.
        /// </summary>
        private static bool IsBlankPage(PdfItem currentItem)
        {
            if (currentItem is PdfPage pdf)
            {
                // Entries that are not dictionaries, or that have no stream, give null here and
                // are not counted.
                var pageContents = Enumerable.Range(0, pdf.Contents.Elements.Count).Count(i => pdf.Contents.Elements.GetDictionary(i)?.Stream?.UnfilteredValue.Length > 0);
                var result = !DoesPageHaveImage(pdf) && !(pageContents > 0);
                return result;
            }
            return false;
        }

        private static bool DoesPageHaveImage(PdfPage page)
        {
            var resources = page.Elements.GetDictionary("/Resources");
            if (resources != null)
            {
                var xObjects = resources.Elements.GetDictionary("/XObject");
                if (xObjects != null)
                {
                    var items = xObjects.Elements.Values;
                    foreach (var value in items)
                    {
                        // Only indirect references are inspected, and only their own Subtype, so a
                        // form XObject that draws an image does not count as an image.
                        if (value is PdfSharp.Pdf.Advanced.PdfReference reference)
                        {
                            if (reference.Value is PdfDictionary dictionary && dictionary.Elements.GetString("/Subtype") == "/Image")
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        private static bool IsFileInUse(string filePath)
        {
            try
            {
                // Attempt to open the file in read mode
                FileInfo fileInfo = new FileInfo(filePath);
                // FileShare.None fails while any other handle is open. Any IOException counts as
                // in use, and that includes a missing file. Other exceptions, such as denied
                // access, propagate to MergePdf.
                using (FileStream stream = fileInfo.Open(FileMode.Open, FileAccess.Read, FileShare.None)) { }
            }
            catch (IOException)
            {
                // The file is in use
                return true;
            }

            return false;
        }

        private static void CheckAndKillProcessHoldingUpFile(string filePath)
        {
            Process[] processes = Process.GetProcesses();

            // Iterate through the processes to find the one holding up the file
            foreach (Process process in processes)
            {
                // Processes whose module list cannot be read, or that exit during the scan, raise
                // these exceptions and are skipped.
                try
                {
                    if (!process.HasExited)
                    {
                        // Check if the process has the file open
                        foreach (ProcessModule module in process.Modules.Cast<ProcessModule>().ToList())
                        {
                            string moduleFilePath = module.FileName.ToLowerInvariant();
                            string targetFilePath = filePath.ToLowerInvariant();

                            if (moduleFilePath == targetFilePath)
                            {
                                break;
                            }
                        }
                    }
                }
                catch (Win32Exception)
                {
                }
                catch (InvalidOperationException)
                {
                }
            }
        }
    }
}
