/*
 * Merges PDF drawing files by copying their pages, in input order, into one new document that is
 * saved to a byte array. It also converts AutoCAD drawings to PDF and builds temp file paths named
 * from a drawing type. Both merge methods work the same way: drop unusable inputs, return null for
 * none, return the single input unchanged for one, and otherwise import every page into a fresh
 * document. CreatePdfDocument, AddPdfDocument and AddPdfPages are the shared steps of that merge.
 */
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Drawing.Model;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using WW.Cad.Model.Entities;
using QUANOTO.Platform.Extension;

namespace QUANOTO.Platform.Drawing
{
    internal static class PdfService
    {
        /// <summary>
        /// Combines PDF drawing files together.
        /// </summary>
        /// <param name="drawings">PDF drawings to combine.</param>
        /// <returns>A combined PDF drawing if there were at the very least one valid PDF drawing. If there were
        /// no valid PDF drawings or they all failed to combine then null is returned.</returns>
        internal static DrawingFile CombinePdfDrawings(params IEnumerable<DrawingFile> drawings)
        {
            // Null entries, non-PDF files and files without contents are skipped, so an input of
            // only such files returns null.
            List<DrawingFile> validDrawings = drawings.
                Where(f => f != null && f.IsPdf && f.HasContents).
                ToList();

            if (validDrawings.Count == 0)
                return null;
            // With exactly one usable drawing, that same object is returned and nothing is
            // re-saved.
            if (validDrawings.Count == 1)
                return validDrawings.First();
            // The drawing types of the merged inputs are combined with bitwise OR, so the result
            // carries every input's flags.
            DrawingTypes combinedDrawingType = DrawingTypes.None;
            using (PdfDocument organizer = CreatePdfDocument())
            {
                foreach (DrawingFile drawing in validDrawings)
                {
                    using (MemoryStream m = new MemoryStream(drawing.Contents))
                    {
                        // Each source is opened in Import mode, which PdfSharp needs before its
                        // pages can be added to another document.
                        AddPdfDocument(organizer, PdfReader.Open(m, PdfDocumentOpenMode.Import));
                        combinedDrawingType |= drawing.DrawingType;
                    }
                }
                // If the sources held no pages at all, null is returned instead of an empty PDF.
                if (organizer.PageCount > 0)
                {
                    using (MemoryStream m = new MemoryStream())
                    {
                        // The merged document is saved into memory, and ToArray copies the bytes
                        // out before the stream is disposed.
                        organizer.Save(m);
                        combinedDrawingType &= ~DrawingTypes.None;
                        return new DrawingFile(m.ToArray(), combinedDrawingType, PlatformFileType.Pdf);
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Same merge as CombinePdfDrawings, for plain platform files, with no drawing type to
        /// combine.
        /// </summary>
        internal static PlatformFile CombinePdfs(params IEnumerable<PlatformFile> files)
        {
            List<PlatformFile> validDrawings = files.
                Where(f => f != null && f.IsPdf && f.HasContents).
                ToList();

            if (validDrawings.Count == 0)
                return null;
            if (validDrawings.Count == 1)
                return validDrawings.First();
            using (PdfDocument organizer = CreatePdfDocument())
            {
                foreach (var file in validDrawings)
                {
                    using (MemoryStream m = new MemoryStream(file.Contents))
                    {
                        AddPdfDocument(organizer, PdfReader.Open(m, PdfDocumentOpenMode.Import));
                    }
                }

                if (organizer.PageCount > 0)
                {
                    using (MemoryStream m = new MemoryStream())
                    {
                        organizer.Save(m);

                        return new PlatformFile(PlatformFileType.Pdf, m.ToArray());
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        private static void AddPdfDocument(PdfDocument dst, PdfDocument src)
        {
            // The destination takes each source's version in turn, so after a merge it has the
            // version of the last source added.
            dst.Version = src.Version;
            AddPdfPages(dst, src);
        }

        private static void AddPdfPages(PdfDocument dst, PdfDocument src)
        {
            foreach (PdfPage page in src.Pages)
                dst.AddPage(page);
        }

        /// <summary>
        /// Every merged document gets the same author and an empty title.
        /// </summary>
        private static PdfDocument CreatePdfDocument() =>
            new PdfDocument { Info = { Author = "The Quanoto Group", Title = string.Empty } };
        #region AutoCAD to PDF Conversion

        /// <summary>
        /// Only non-null CAD drawings go to the converter, and when writing, this overload passes a
        /// null path while the single-drawing overload passes a temp path.
        /// </summary>
        internal static DrawingFile ConvertToPdf(DrawingFiles drawings, bool write = false)
        {
            AutoCadDrawingToPdfConverter c =
                new AutoCadDrawingToPdfConverter(drawings.Where(d => d != null && d.IsCad));
            if (write)
            {
                return c.ConvertAndWrite(null);
            }
            else
            {
                return c.Convert();
            }
        }
        
        internal static DrawingFile ConvertToPdf(DrawingFile drawing, bool write = false)
        {
            // A non-CAD drawing throws rather than being skipped as in the collection overload.
            if (!drawing.IsCad)
                throw new IOException($"Received non-drawing file type ({drawing.FileType})");
            var c = new AutoCadDrawingToPdfConverter(drawing);
            if (write)
            {
                return c.ConvertAndWrite(CreateTempFilepath(drawing.DrawingType, PlatformFileType.Pdf));
            }
            else
            {
                return c.Convert();
            }
        }

        private static string CreateTempBasename(DrawingTypes drawingTypes)
        {
            // The flags' text has each ", " replaced by "-", then an underscore and the result of
            // ExGuid.NewFileNameGuid are appended.
            return $"{drawingTypes}".Replace(", ", "-") + "_" + ExGuid.NewFileNameGuid();
        }

        private static string CreateTempFilename(DrawingTypes drawingType, PlatformFileType? fileType)
        {
            if (fileType == PlatformFileType.Dwg)
            {
                return CreateTempBasename(drawingType) + ".dwg";
            }
            else if (fileType == PlatformFileType.Dxf)
            {
                return CreateTempBasename(drawingType) + ".dxf";
            }
            else if (fileType == PlatformFileType.Pdf)
            {
                return CreateTempBasename(drawingType) + ".pdf";
            }
            else
            {
                // Only Dwg, Dxf and Pdf have extensions here; null or any other file type throws.
                throw new NotImplementedException($"Received unknown/invalid {nameof(PlatformFileType)} ({fileType}).");
            }
        }

        internal static string CreateTempFilepath(DrawingTypes drawingType, PlatformFileType? fileType)
        {
            // The name is placed in the current user's system temp directory.
            return Path.Combine(Path.GetTempPath(), CreateTempFilename(drawingType, fileType));
        }

        internal static string CreateTempFilepath(DrawingFile file)
        {
            return CreateTempFilepath(file.DrawingType, file.FileType);
        }

        #endregion
    }
}
