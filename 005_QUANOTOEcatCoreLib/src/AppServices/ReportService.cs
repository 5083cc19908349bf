using QUANOTO.Ecat.CoreLib.Helpers;
using QUANOTO.Ecat.CoreLib.ViewModels;
using QUANOTO.Ecat.Types;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Drawing;
using QUANOTO.Platform.Drawing.Enum;
using QUANOTO.Platform.Drawing.Model;
using PdfSharp;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using System;
using DrawingType = QUANOTO.Platform.Domain.Enum.DrawingTypes;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using QUANOTO.Ecat.Interfaces;
using Microsoft.Extensions.DependencyInjection;
using QUANOTO.Ecat.CoreLib.Interfaces;
using Serilog;


namespace QUANOTO.Ecat.CoreLib.AppServices
{
    /// <summary>
    /// Saves unit drawings to disk as CAD files or PDFs and prepares the temp folders used for
    /// combined print output.
    /// </summary>
    public class ReportService
    {
        #region fields
        private string _pdfOutputDirectory;
        private string _tempPdfDirectory;

        /// <summary>
        /// Manages allowed characters in file name.
        /// </summary>
        private static readonly HashSet<char> InvalidFileNameChars = new HashSet<char>(Path.GetInvalidFileNameChars());
        #endregion
        
        #region  methods

        /// <summary>
        /// A helper function that extracts all the drawings and sets the drawings based on the drawing package.
        /// </summary>
        /// <param name="dirPath">D path.</param>
        /// <param name="fs">Fs.</param>
        public static string GetDrawingCADFile(string dirPath, FeatureString fs, AuxInfo auxInfo)
        {
            // The drawings are fetched in native form (not PDF), so each file keeps the extension
            // the drawing service reports.
            var drawingPackage = GetDrawingPackage(fs, auxInfo, false);

            // The drawings are split by type so each group is numbered on its own: two unit views
            // become "-1" and "-2", while a lone plan view gets no number.
            var unitView = drawingPackage.Drawings.Where(x => x.DrawingType == DrawingType.Unit_View).ToList();
            var sectionView = drawingPackage.Drawings.Where(x => x.DrawingType == DrawingType.Slice_Section_View).ToList();
            var fire = drawingPackage.Drawings.Where(x => x.DrawingType == DrawingType.Fire_Schematic).ToList();
            var unitPlan = drawingPackage.Drawings.Where(x => x.DrawingType == DrawingType.Unit_Plan_View).ToList();
            var section = drawingPackage.Drawings.Where(x => x.DrawingType == DrawingType.Section).ToList();
            var pectionPlan = drawingPackage.Drawings.Where(x => x.DrawingType == DrawingType.Section_Plan_View).ToList();

            // Every file name starts with the unit tag, so two units saved to the same folder do
            // not overwrite each other, unless their tags clean up to the same text.
            SaveDrawings(dirPath, auxInfo.UnitTag, unitView);
            SaveDrawings(dirPath, auxInfo.UnitTag, sectionView);
            SaveDrawings(dirPath, auxInfo.UnitTag, fire);
            SaveDrawings(dirPath, auxInfo.UnitTag, unitPlan);
            SaveDrawings(dirPath, auxInfo.UnitTag, section);
            SaveDrawings(dirPath, auxInfo.UnitTag, pectionPlan);
            
            return dirPath;
        }

        /// <summary>
        /// Gets the drawing CAD file from unit cat ID.
        /// </summary>
        /// <returns>The drawing CAD file from unit cat ID.</returns>
        /// <param name="filePath">File path.</param>
        public static string GetDrawingCADFileFromUnitCarID(string filePath, string tag, string productionDescription)
        {
            var list = new List<DrawingFile>();
            var drawingFile = GetDrawingPackageByUnitCatID(productionDescription, false);

            list.Add(drawingFile);
            SaveDrawings(filePath, tag, list);
            
            return filePath;
        }

        /// <summary>
        /// A helper function thats saves drawings in dirPath.
        /// </summary>
        /// <param name="dirPath">Dir path.</param>
        /// <param name="drawings">Drawings.</param>
        private static void SaveDrawings(string dirPath, string tag, List<DrawingFile> drawings)
        {
            // The tag is cleaned first because it comes from user input and may hold characters
            // the file system rejects.
            tag = CreateValidFileName(tag);

            // With more than one drawing, a running number starting at 1 keeps names distinct,
            // e.g. "TAG-Unit_View-1.dwg" and "TAG-Unit_View-2.dwg".
            if (drawings?.Count > 1)
            {
                int drawingNumber = 1;
                foreach (var drawing in drawings)
                {
                    var path = Path.Combine(dirPath, $"{tag}-{drawing.DrawingType}-{drawingNumber}.{drawing.FileExtension}");
                    // WriteAllBytes overwrites any existing file with the same name.
                    System.IO.File.WriteAllBytes(path, drawing.ByteArray);
                    drawingNumber++;
                }
            }
            else if (drawings?.Count == 1)
            {
                var drawing = drawings.FirstOrDefault();
                var path = Path.Combine(dirPath, $"{tag}-{drawing.DrawingType}.{drawing.FileExtension}");
                System.IO.File.WriteAllBytes(path, drawing.ByteArray);
            }
        }

        /// <summary>
        /// Gets the drawings based on the parameters we have.
        /// </summary>
        /// <returns>The drawing package.</returns>
        /// <param name="fs">Fs.</param>
        /// <param name="auxInfo">Aux info.</param>
        /// <param name="createPDF">If set to <c>true</c> create PDF.</param>
        private static DrawingPackage GetDrawingPackage(FeatureString fs, AuxInfo auxInfo, bool createPDF)
        {
            // Overall and fan dimensions are always drawn; base plate dimensions are added only
            // when the Weights setting is on.
            DimensionTypes dimension = DimensionTypes.A_Plus_DP | DimensionTypes.Fan_Configuration;

            if (AppService.GetInstance().GetAppSettings().Weights)
                dimension |= DimensionTypes.BasePlate;

            if (createPDF)
            {
                return DrawingService.GetDrawingsAsPdf(fs, dimension, auxInfo);
            }
            else
            {
                return DrawingService.GetDrawings(fs, dimension, auxInfo);
            }
        }

        /// <summary>
        /// Gets the drawings based on the parameters we have.
        /// </summary>
        /// <returns>The drawing package.</returns>
        /// <param name="productDescription">ProductDescription</param>
        /// <param name="createPDF">If set to <c>true</c> create PDF.</param>
        private static DrawingFile GetDrawingPackageByUnitCatID(string productDescription, bool createPDF)
        {
            if (createPDF)
            {
                return DrawingService.GetAccessoryDrawingByPartNumberAsPdf(productDescription);
            }
            else
            {
                return DrawingService.GetAccessoryDrawingByPartNumber(productDescription);
            }
        }

        /// <summary>
        /// Gets the drawing PDF file.
        /// </summary>
        /// <param name="pdfPath">Pdf path.</param>
        /// <param name="fs">Fs.</param>
        /// <param name="auxInfo">Aux info.</param>
        /// <param name="drawingTypesFilter">Drawing types to keep; none keeps all.</param>
        public static void GetDrawingPdfFile(string pdfPath, FeatureString fs, AuxInfo auxInfo, QUANOTO.Platform.Domain.Enum.DrawingTypes drawingTypesFilter)
        {
            var drawingPackage = GetDrawingPackage(fs, auxInfo, true);

            // DrawingTypes is used as a flag set here; None means no filter, so every drawing is
            // kept.
            if (drawingTypesFilter != DrawingTypes.None)
            {
                drawingPackage.Drawings.RemoveAll(d => !drawingTypesFilter.HasFlag(d.DrawingType));
            }

            PdfDocument outputDocument = new PdfDocument();
            foreach (var drawing in drawingPackage.Drawings)
            {
                var page = outputDocument.AddPage();
                // Each drawing gets its own page, turned to match the drawing, and the image is
                // stretched to fill the whole page.
                page.Orientation = drawing.IsLandscape ? PageOrientation.Landscape : PageOrientation.Portrait;
                var gfx = XGraphics.FromPdfPage(page);
                XImage img = XImage.FromStream(new MemoryStream(drawing.ByteArray));
                gfx.DrawImage(img, 0, 0, page.Width, page.Height);
            }
            outputDocument.Info.Author = "QUANOTO Inc.";

            // Nothing is saved when no drawings are left, so the caller must not assume a file
            // exists at pdfPath.
            if (outputDocument.Pages?.Count > 0)
            {
                outputDocument.Save(pdfPath);
            }
        }

        /// <summary>
        /// Gets the pdf file for list of drawings.
        /// </summary>
        /// <param name="drawings"></param>
        /// <returns></returns>
        public static PdfDocument GetDrawingPdfFile(List<DrawingFile> drawings)
        {
            PdfDocument outputDocument = new PdfDocument();
            if (drawings != null)
            {
                // The whole list is rendered as one image onto a single page, with entity colours
                // left unchanged. A null list returns an empty document with no pages.
                var drawingFile = AutoCadDrawingToPdfConverter.ConvertToPdf(drawings, new() { ConvertEntityColorsToBlack = false });

                var page = outputDocument.AddPage();
                page.Orientation = drawingFile.IsLandscape ? PageOrientation.Landscape : PageOrientation.Portrait;
                var gfx = XGraphics.FromPdfPage(page);
                XImage img = XImage.FromStream(new MemoryStream(drawingFile.ByteArray));
                gfx.DrawImage(img, 0, 0, page.Width, page.Height);
                outputDocument.Info.Author = "QUANOTO Inc.";
            }

            return outputDocument;
        }

        /// <summary>
        /// Gets the drawing PDF from PDF file.
        /// </summary>
        /// <returns>The drawing PDF from PDF file.</returns>
        /// <param name="fs">Fs.</param>
        /// <param name="auxInfo">Aux info.</param>
        public static string GetDrawingPdfFromPdfFile(FeatureString fs, AuxInfo auxInfo)
        {
            var drawingPackage = GetDrawingPackage(fs, auxInfo, true);
            // First throws if the package holds no drawings; only the first drawing is written.
            var drawing = drawingPackage.Drawings.First();

            // The GUID keeps names unique within the temp folder. The drawing type text of
            // combined flags holds ", ", which is swapped for "_" in the name.
            var prefix = $"{drawing.DrawingType}_{Guid.NewGuid():N}".Replace(", ", "_");
            var path = Path.Combine(Path.GetTempPath(), prefix + ".pdf");
            System.IO.File.WriteAllBytes(path, drawing.ByteArray);

            return path;
        }

        /// <summary>
        /// Gets the drawing by unit cat ID PDF from PDF file.
        /// </summary>
        /// <returns>The drawing by unit cat ID PDF from PDF file.</returns>
        /// <param name="productDescription">Product Description.</param>
        public static string GetDrawingByUnitCatIDPdfFromPdfFile(string productDescription)
        {
            var drawing = GetDrawingPackageByUnitCatID(productDescription, true);

            var prefix = $"{drawing.DrawingType}_{Guid.NewGuid():N}".Replace(", ", "_");
            var path = Path.Combine(Path.GetTempPath(), prefix + ".pdf");
            System.IO.File.WriteAllBytes(path, drawing.ByteArray);

            return path;
        }

        /// <summary>
        /// Gets the drawing splits PDF from PDF file.
        /// </summary>
        /// <returns>The drawing splits PDF from PDF file.</returns>
        /// <param name="fsAirHandler">Air handler feature string.</param>
        /// <param name="fsCondensingUnit">Condensing unit feature string.</param>
        public static string GetDrawingSplitsPdfFromPdfFile(FeatureString fsAirHandler, FeatureString fsCondensingUnit, AuxInfo auxInfoAirHandler, AuxInfo auxInfoCondensingUnit, string suctionFlowDirection)
        {
            DimensionTypes dimension = DimensionTypes.A_Plus_DP | DimensionTypes.Fan_Configuration;

            if (AppService.GetInstance().GetAppSettings().Weights)
                dimension |= DimensionTypes.BasePlate;

            //determine flow type
            SplitSystemSuctionLineFlow flowType = SplitSystemSuctionLineFlow.Unknown;
            // Any text other than "Up" counts as Down; only null or empty gives Unknown.
            if (string.IsNullOrEmpty(suctionFlowDirection))
                flowType = SplitSystemSuctionLineFlow.Unknown;
            else if (suctionFlowDirection == "Up")
                flowType = SplitSystemSuctionLineFlow.Up;
            else
                flowType = SplitSystemSuctionLineFlow.Down;
            
            var drawingPackage = DrawingService.GetSplitSystemDrawingsAsPdf(fsAirHandler, fsCondensingUnit, dimension, flowType, auxInfoAirHandler, auxInfoCondensingUnit);
            var drawing = drawingPackage.Drawings.First();

            var prefix = $"{drawing.DrawingType}_{Guid.NewGuid():N}".Replace(", ", "_");
            var path = Path.Combine(Path.GetTempPath(), prefix + ".pdf");
            System.IO.File.WriteAllBytes(path, drawing.ByteArray);

            return path;
        }

        /// <summary>
        /// Returns null when no certificate is available for this feature string; otherwise returns
        /// the path of a new temp PDF.
        /// </summary>
        public static string GetWindRatingCertificate(FeatureString fs, bool isMetric)
        {
            var drawingFile = DrawingService.GetWindRatingCertificate(fs, isMetric);
            if (drawingFile == null)
            {
                return null;
            }

            var prefix = $"{drawingFile.DrawingType}_{Guid.NewGuid():N}".Replace(", ", "_");
            var path = Path.Combine(Path.GetTempPath(), prefix + ".pdf");
            System.IO.File.WriteAllBytes(path, drawingFile.ByteArray);

            return path;
        }

        /// <summary>
        /// Builds one certificate for the air handler and condensing unit together; returns null
        /// when none is available.
        /// </summary>
        public static string GetSplitWindRatingCertificates(FeatureString fsAHU, FeatureString fsCU, bool isMetric)
        {
            var drawingFile = DrawingService.GetWindRatingCertificate(fsAHU, fsCU, isMetric);
            if(drawingFile == null)
            {
                return null;
            }

            var prefix = $"{drawingFile.DrawingType}_{Guid.NewGuid():N}".Replace(", ", "_");
            var path = Path.Combine(Path.GetTempPath(), prefix + ".pdf");
            System.IO.File.WriteAllBytes(path, drawingFile.ByteArray);

            return path;
        }

        /// <summary>
        /// Prepares the temp directory and the combined output path and opens the combined Vccx/Spa report.
        /// </summary>
        public void ShowVccxSpaReport()
        {
            // Any failure is logged and shown to the user rather than thrown.
            try
            {
                CreateTempDir();
                // Files left from earlier print runs are cleared before the new output path is
                // made.
                CleanUpCurrentDirectory(new DirectoryInfo(_tempPdfDirectory));
                var path = SetupOutputFilePath();
                if (path != null)
                {
                    // The file is opened only when a program is registered for ".pdf".
                    var fai = new Helpers.FileAssociationInfo(".pdf");
                    if (fai.Exists)
                        Process.Start(
                            new ProcessStartInfo
                            {
                                FileName = path,
                                UseShellExecute = true,
                                Verb = "open"
                            });
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "Error occurred generating PDF. ");
                IMessageBoxService messageBoxService = (IMessageBoxService)AppService.GetInstance().ServiceProvider.GetService(typeof(IMessageBoxService));
                messageBoxService.ShowErrorMessage("Print Preview", "Error generating report - Contact ECat support", ex.Message, true);
            }
        }

        /// <summary>
        /// Create the combined output PDF directory if it is not already available.
        /// </summary>
        private void CreatePDFOutputDir()
        {
            CreateTempDir();
            // Combined output goes to a "Combined" subfolder of the temp PDF folder.
            _pdfOutputDirectory = Path.Combine(_tempPdfDirectory, "Combined");
            if (!Directory.Exists(_pdfOutputDirectory))
            {
                try
                {
                    DirectoryInfo di = Directory.CreateDirectory(_pdfOutputDirectory);
                    _pdfOutputDirectory = di.FullName;
                }
                catch (Exception ex)
                {
                    // A failure here is only logged, so the later path may point at a folder that
                    // does not exist.
                    Log.Logger.Error(ex, "[PrintViewModel]");
                }
            }
        }

        /// <summary>
        /// Create OutputFilePath
        /// </summary>
        private string SetupOutputFilePath()
        {
            // Create the local folder to store our PDF files to be merged
            CreatePDFOutputDir();
            // Get the prefix for the concatenated PDF files
            string prefix = GetCombinedPrefix();
            return Path.Combine(_pdfOutputDirectory, prefix + "Combined.pdf");
        }

        /// <summary>
        /// Form the prefix of the filename to ensure each run of "Spa/Vccx Print" command will produce the unique combined pdf file.
        /// </summary>
        /// <returns></returns>
        private static string GetCombinedPrefix()
        {
            // Parts are not zero-padded, so names can repeat across times: 1 Nov 11:05 and 11 Jan
            // 10:05 both give "11" + "1" then "10" + "5". Within one second, two runs give the
            // same name.
            DateTime now = DateTime.Now;
            string prefix;
            string month = now.Month.ToString();
            string day = now.Day.ToString();
            string year = now.Year.ToString().Substring(2);
            string hour = now.Hour.ToString();
            string minute = now.Minute.ToString();
            string second = now.Second.ToString();
            prefix = month + day + year + hour + minute + second;
            return prefix;
        }

        /// <summary>
        /// Create temporary directory for storing PDF files.
        /// </summary>
        private void CreateTempDir()
        {
            // Plain concatenation works because GetTempPath ends with a directory separator.
            _tempPdfDirectory = Path.GetTempPath() + "ECAT";

            if (!Directory.Exists(_tempPdfDirectory))
            {
                try
                {
                    DirectoryInfo di = Directory.CreateDirectory(_tempPdfDirectory);
                    _tempPdfDirectory = di.FullName;
                }
                catch (Exception ex)
                {
                    Log.Logger.Error(ex, "[CreateTempDir]");
                }
            }
        }

        /// <summary>
        /// Clears out any files left over from previous printing.
        /// </summary>
        /// <param name="di">Current directory info.</param>
        private static void CleanUpCurrentDirectory(DirectoryInfo di)
        {
            // Only the first subfolder is visited at each level; other subfolders and the folders
            // themselves are kept.
            if (di.GetDirectories().Length > 0)
            {
                CleanUpCurrentDirectory(di.GetDirectories().FirstOrDefault());
            }

            foreach (FileInfo fi in di.GetFiles().ToList())
            {
                try
                {
                    fi.Delete();
                }
                catch
                {
                    // Could not delete for whatever reason.
                    // Just move on and not worry about it.
                }
            }
        }

        /// <summary>
        /// Creates a valid filename based on the given parameter.
        /// </summary>
        /// <param name="filename">The filename to be processed.</param>
        /// <returns>A valid filename.</returns>
        public static string CreateValidFileName(string filename)
        {
            StringBuilder sb = new StringBuilder(filename.Length);

            foreach (var currentChar in filename)
            {
                // Each invalid character becomes "_", so "A/B" gives "A_B"; then leading and
                // trailing spaces are trimmed.
                sb.Append(InvalidFileNameChars.Contains(currentChar) ? '_' : currentChar);
            }
            return sb.ToString().Trim();
        }
        #endregion
    }
}
