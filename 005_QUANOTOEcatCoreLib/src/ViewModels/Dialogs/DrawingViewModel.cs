/*
 * Prepares drawing previews and CAD exports for the order lines passed to SetData. SetData splits
 * the lines into QUANOTO and Ralrito units and reads the job name and rep contact from the order
 * header. It then builds PdfPath: each QUANOTO unit yields a PDF from ReportService, merged into
 * one temp file when there are several, and Ralrito units' .dwg documents are rendered into one
 * PDF in a temp folder that replaces any QUANOTO path. The SaveDFXDWG command writes CAD files for
 * QUANOTO units under the user's Documents folder and opens the job folder in Explorer, and OK
 * deletes the current preview file. Most stages catch errors, log them and send telemetry.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.Types;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Drawing.Model;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Win32;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using PdfReader = PdfSharp.Pdf.IO.PdfReader;
using Serilog;
using QUANOTO.Platform.Drawing;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using System.Windows.Interop;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
    /// <summary>
    /// Gathers drawings for the selected units: QUANOTO units get a merged PDF preview and CAD
    /// export, Ralrito units get a PDF built from their attached .dwg documents.
    /// </summary>
    public class DrawingViewModel : DialogViewModelBase
    {
        /// <summary>
        /// Set by SetDrawingPathForUnit; each exported unit overwrites it, so OpenFileDirectory
        /// works from the last one.
        /// </summary>
        private string _drawingPath;
        /// <summary>
        /// Supplies the order header and drives ShowMissingDrawingPopUp; SetData decides which unit
        /// ends up here.
        /// </summary>
        private OrderDetail _selectedUnit;
        private OrderHeader _orderHeader;
        private List<OrderDetail> _selectedQUANOTOUnits = new List<OrderDetail>();
        private List<OrderDetail> _selectedRALRITOUnits = new List<OrderDetail>();
        private bool _isRalritoUnitSelected;
        /// <summary>
        /// Preview file: a ReportService output, a merged temp file or the Ralrito temp file; null
        /// when nothing could be produced.
        /// </summary>
        private string _pdfPath;
        private readonly IServiceProvider _serviceProvider;

        /// <summary>
        /// Only ever set to true, in SetData, once any Ralrito unit is present.
        /// </summary>
        public bool IsRalritoUnitSelected 
        { 
             get => _isRalritoUnitSelected;
            set => SetProperty(ref _isRalritoUnitSelected, value);
        }

        public string PdfPath
        {
            get => _pdfPath;
            set => SetProperty(ref _pdfPath, value);
        }

        public IRelayCommand SaveDFXDWG { get; set; }

        public DialogResult Result { get; set; }

        public string JobName { get; set; }

        public string RepContactName { get; set; }

        public DrawingViewModel()
 : base()
        {
            // OK resolves to this class's override, which only deletes the preview file.
            OkCmd = new RelayCommand(OK);
            SaveDFXDWG = new RelayCommand(SaveDXFDWGFiles);

            // Kept for the telemetry calls, which take the provider as an argument.
            _serviceProvider = AppService.GetInstance().ServiceProvider;
        }

        protected override void Dispose(bool disposing)
        {
            // Clean-up.
            if (disposing)
            {
                IsActive = false;

                // Clear messenger.
                Messenger.UnregisterAll(this);

                // The lists are cleared and dropped so the units and order header are released
                // with the dialog.
                SaveDFXDWG = null;
                _orderHeader = null;
                _selectedUnit = null;
                _selectedQUANOTOUnits?.Clear();
                _selectedQUANOTOUnits = null;
                _selectedRALRITOUnits?.Clear();
                _selectedRALRITOUnits = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Saves the DXFDWG files.
        /// </summary>
        public void SaveDXFDWGFiles()
        {
            // Resolved here because the telemetry in SetDrawingPathForUnit reads User.AuthedInfo.
            User ??= (IQuanotoUser)AppService.GetInstance().GetServiceProvider().GetService(typeof(IQuanotoUser));

            // Only QUANOTO units are exported by this command; Ralrito units are not touched.
            SetDrawingPath();

            OpenFileDirectory();
        }

        /// <summary>
        /// Opens the file directory.
        /// </summary>
        private void OpenFileDirectory()
        {
            // Takes the parent of the last scenario folder: for
            // Documents\QUANOTODrawings\JobA\Base, Explorer opens Documents\QUANOTODrawings\JobA.
            // With no export, _drawingPath is null, GetDirectoryName returns null and nothing
            // opens.
            var path = Path.GetDirectoryName(_drawingPath);

            if (!string.IsNullOrEmpty(path))
            {
                Process.Start("explorer.exe", path);
            }
        }

        public override void SetData(object data)
        {
            IsBusy = true;

            try
            {
                // Units are split by type; a unit that is neither QUANOTO nor Ralrito is ignored.
                if (data is IEnumerable<OrderDetail> selectedUnits)
                {
                    foreach (var unit in selectedUnits)
                    {
                        if (StaticData.IsQUANOTOUnit(unit.Unit_Type))
                        {
                            _selectedQUANOTOUnits.Add(unit);
                            // _selectedUnit points at the first unit of whichever list last
                            // received one: for [Q1, R1, Q2] it ends as Q1, and for [Q1, R1] as
                            // R1.
                            _selectedUnit = _selectedQUANOTOUnits.First();
                        }
                        else if (StaticData.IsRalritoUnit(unit.Unit_Type))
                        {
                            _selectedRALRITOUnits.Add(unit);
                            _selectedUnit = _selectedRALRITOUnits.First();
                        }
                    }
                    // Needs a selected unit. If none was ever set, the null reference thrown here
                    // goes to the catch below, and JobName and PdfPath stay unset.
                    _orderHeader = _selectedUnit.JobScenario.OrderHeader;
                    JobName = _orderHeader.JobName;
                    var repContactName = _orderHeader.RepOrderInfos.FirstOrDefault();
                    RepContactName = repContactName?.ContactName;
                    // JobName and RepContactName must already be set, because the generated PDFs
                    // stamp them through AuxInfo.
                    if (_selectedQUANOTOUnits.Count > 0)
                    {
                        BuildMergedPdf();
                    }
                    if (_selectedRALRITOUnits.Count > 0)
                    {
                        IsRalritoUnitSelected = true;
                        ShowRALRITODrawings();
                    }
                }
                else
                {
                    // Thrown inside the try, so a wrong payload is only logged and reported, never
                    // passed to the caller.
                    throw new ArgumentException("Invalid data type. Expected IEnumerable<OrderDetail>.", nameof(data));
                }

            }
            catch (Exception ex)
            {
                Log.Error(ex, "[DrawingViewModel].SetData");
                TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "DrawingViewModel.SetData", AppSettings, _serviceProvider);
            }
            finally 
            {
                IsBusy = false;
            }
        }

        #region Drawings
        /// <summary>
        /// Sets the drawing path.
        /// </summary>
        private void SetDrawingPath()
        {
            IsBusy = true;

            try
            {
                foreach (var unit in _selectedQUANOTOUnits)
                {
                    SetDrawingPathForUnit(unit);
                }
            }
            finally
            {
                IsBusy = false;
            }
        }

        private void SetDrawingPathForUnit(OrderDetail unit)
        {
            // Parsed before the try so the catch can attach the full feature string and operating
            // conditions to the telemetry.
            FeatureString fs = FeatureString.CreateInstance(unit.ProductDesc);
            var opCon = unit.OperatingConditions;
            try
            {
                var jobName = ReportService.CreateValidFileName(this.JobName);
                var scenarioName = ReportService.CreateValidFileName(unit.JobScenario.Name);

                // Tagged units are exported from their feature string, and untagged units only
                // when their type is Curb, through the unit id. Any other untagged unit writes
                // nothing and leaves _drawingPath as it was.
                if (!string.IsNullOrEmpty(unit.Tag))
                {
                    // Files go under MyDocuments/QUANOTODrawings/<job>/<scenario>, with both names
                    // passed through CreateValidFileName so they form legal folder names.
                    _drawingPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "QUANOTODrawings", jobName, scenarioName);
                    AuxInfo auxInfo = new AuxInfo
                    {
                        JobName = JobName,
                        UnitTag = unit.Tag,
                        RepName = RepContactName
                    };

                    if (!Directory.Exists(_drawingPath))
                    {
                        DirectoryInfo di = Directory.CreateDirectory(_drawingPath);
                        // Only a newly created folder replaces the path with its FullName; an
                        // existing folder keeps the combined path, which is already absolute.
                        _drawingPath = di.FullName;
                    }

                    ReportService.GetDrawingCADFile(_drawingPath, fs, auxInfo);
                }
                else if (!string.IsNullOrEmpty(unit.Unit_Type) && unit.Unit_Type.Equals("Curb"))
                {
                    _drawingPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "QUANOTODrawings", jobName, scenarioName);

                    if (!Directory.Exists(_drawingPath))
                    {
                        DirectoryInfo di = Directory.CreateDirectory(_drawingPath);
                        _drawingPath = di.FullName;
                    }

                    ReportService.GetDrawingCADFileFromUnitCarID(_drawingPath, unit.Id.ToString(), unit.ProductDesc);
                }

            }
            catch (Exception ex)
            {
                Log.Error(ex, "[DrawingViewModel].SetDrawingPathForUnit");
                TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "DrawingViewModel.SetDrawingPathForUnit", AppSettings, _serviceProvider, fs?.FullFeatureString, opCon);
            }

        }

        private void ShowRALRITODrawings()
        {
            List<DrawingFile> drawingFiles = [];

            foreach (var unit in _selectedRALRITOUnits)
            {
                if( unit.UnitDocument.Count > 0)
                {
                    foreach (var document in unit.UnitDocument)
                    {
                        // Only documents whose name ends in .dwg, in any case, are read, and only
                        // those DrawingFile reports as CAD with contents are kept.
                        if (document.Name.EndsWith(".dwg", StringComparison.OrdinalIgnoreCase))
                        {
                            var drawing = new DrawingFile(document.Document, QUANOTO.Platform.PlatformFileType.Dwg);
                            if (drawing.IsCad && drawing.HasContents)
                            {
                                drawingFiles.Add(drawing);
                            }
                        }
                    }
                }
            }

            // Each call creates a new, uniquely named folder under the temp path whose name starts
            // with the given prefix.
            var tempDir = Directory.CreateTempSubdirectory("RalritoDrawings");
            // Called even when no drawing qualified, so the list passed here may be empty.
            var pdfDoc = ReportService.GetDrawingPdfFile(drawingFiles);

            // Overwrites any QUANOTO preview path set earlier, so when both unit types are
            // selected the Ralrito PDF is the one shown.
            PdfPath = tempDir.FullName + @"\" + "ralrito_drawings.pdf";
            pdfDoc.Save(PdfPath);
        }

        /// <summary>
        /// Builds the merged PDF for the selected QUANOTO units and assigns the resulting file path to <c>PdfPath</c>.
        /// </summary>
        /// <remarks>
        /// This method generates individual PDFs for the selected QUANOTO units, merges them when multiple
        /// files are present, and sets the <c>PdfPath</c> property accordingly. Temporary files may be
        /// created during processing; the method logs errors and sends telemetry on failure.
        /// </remarks>
        private void BuildMergedPdf()
        {
            IsBusy = true;
            try
            {
                // A unit whose generation returns null, an empty string or a path that does not
                // exist is dropped without an error.
                var pdfFiles = new List<string>();
                foreach (var unit in _selectedQUANOTOUnits)
                {
                    var pdfFile = GeneratePdfForUnit(unit);
                    if (!string.IsNullOrEmpty(pdfFile) && File.Exists(pdfFile))
                    {
                        pdfFiles.Add(pdfFile);
                    }
                }

                if (pdfFiles.Count == 0)
                {
                    // Null tells the view there is nothing to preview.
                    PdfPath = null;
                }
                else
                {
                    // Single file — no need to merge.
                    if (pdfFiles.Count == 1)
                    {
                        PdfPath = pdfFiles[0];
                    }
                    // Multiple files — merge them into one.
                    else
                    {
                        // The GUID in N format gives 32 hex digits with no hyphens, so separate
                        // merges get distinct file names.
                        var merged = Path.Combine(
                            Path.GetTempPath(),
                            $"QUANOTODrawings_{Guid.NewGuid():N}.pdf");

                        // The per-unit source files stay where they are; only the merged file
                        // becomes the preview.
                        MergePdfFiles(pdfFiles, merged);
                        PdfPath = merged;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "[DrawingViewModel.BuildMergedPdf] PDF creation/merge error");
                TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "DrawingViewModel.BuildMergedPdf", AppSettings, _serviceProvider);
                // Any failure in generation or merging clears the preview instead of leaving an
                // earlier path in place.
                PdfPath = null;
            }
            finally 
            {
                IsBusy = false;
            }

        }

        /// <summary>
        /// Merges multiple PDF documents into a single file.
        /// </summary>
        /// <remarks>
        /// Each source file is opened for import and all of its pages are appended
        /// to a new destination <see cref="PdfDocument"/> which is then saved to
        /// <paramref name="destinationFileName"/>.
        /// </remarks>
        /// <param name="sourceFiles">Fully qualified paths of the PDF files to merge.</param>
        /// <param name="destinationFileName">Fully qualified path where the merged PDF will be written.</param>
        private static void MergePdfFiles(List<string> sourceFiles, string destinationFileName)
        {
            using (var output = new PdfDocument())
            {
                foreach (var inputFile in sourceFiles)
                {
                    if (string.IsNullOrWhiteSpace(inputFile) || !File.Exists(inputFile))
                    {
                        continue;
                    }

                    // PdfSharp only lets pages be added to another document from a document opened
                    // in Import mode.
                    using (var input = PdfReader.Open(inputFile, PdfDocumentOpenMode.Import))
                    {
                        for (int i = 0; i < input.PageCount; i++)
                        {
                            output.AddPage(input.Pages[i]);
                        }
                    }
                }

                output.Save(destinationFileName);
            }
        }

        private string GeneratePdfForUnit(OrderDetail unit)
        {
            // Result blocks this thread until the repository call finishes; the cast yields null
            // when the result is not a SplitUnitDetail.
            var splitUnit = OrderRepo.GetSplitUnitDetail(unit.Id, false).Result as SplitUnitDetail;
            // Lifted comparison: isSplit is false when there is no split record or its SplitSysId
            // is 0 or less.
            var isSplit = splitUnit?.SplitSysId > 0;
            // Keeps only the major part of the app version and appends a fixed suffix: an
            // AppVersion of 5.2.0 gives 5.372.1.
            var ecatVersionNumber = AppSettings.AppVersion.Split('.')[0] + ".372.1";

            if (!isSplit)
            {
                var fs = FeatureString.CreateInstance(unit.ProductDesc);
                var auxInfo = new AuxInfo
                {
                    JobName = JobName,
                    UnitTag = unit.Tag,
                    EcatVersionNumber = ecatVersionNumber,
                    RepName = RepContactName
                };

                // A unit with a feature string is drawn from it. Only otherwise is the Curb path
                // tried, and any other unit falls through to the null at the end.
                if (fs != null)
                {
                    return ReportService.GetDrawingPdfFromPdfFile(fs, auxInfo);
                }
                else if (unit.Unit_Type != null && unit.Unit_Type.Equals("Curb"))
                {
                    return ReportService.GetDrawingByUnitCatIDPdfFromPdfFile(unit.ProductDesc);
                }
            }
            else
            {
                // Both linked lines, AHUId and CUId, are fetched by id from the split record, and
                // each is stamped with its own tag.
                var ahuUnit = OrderRepo.GetOrderLine(splitUnit.AHUId).Result as OrderDetail;
                var cuUnit = OrderRepo.GetOrderLine(splitUnit.CUId).Result as OrderDetail;

                var fsAHU = FeatureString.CreateInstance(ahuUnit.ProductDesc);
                var fsCU = FeatureString.CreateInstance(cuUnit.ProductDesc);

                AuxInfo auxInfoCom = new AuxInfo { JobName = JobName, UnitTag = cuUnit.Tag, EcatVersionNumber = ecatVersionNumber, RepName = RepContactName };
                AuxInfo auxInfoAir = new AuxInfo { JobName = JobName, UnitTag = ahuUnit.Tag, EcatVersionNumber = ecatVersionNumber, RepName = RepContactName };
                // Line sizing is read from the first performance values entry of the AHU line.
                var lineSize = PerformanceValues.CreateInstance(ahuUnit.UnitPerformanceValues.FirstOrDefault().PerformanceValues)
                    .GetValue(ReportDictionarySplitSystemLineSizing.RecLineSizing);

                // Argument order: the AHU feature string, then the CU one, then the AHU aux info
                // before the CU aux info.
                return ReportService.GetDrawingSplitsPdfFromPdfFile(fsAHU, fsCU, auxInfoAir, auxInfoCom, lineSize);
            }

            return null;
        }

        #endregion

        #region Ok override
        /// <summary>
        /// Oks this instance.
        /// </summary>
        public override void OK()
        {
            // Clean up temp file
            try
            {
                // This override does not call base.OK. There is no CanSave or Save, DialogResult
                // is not set, and the ShowModalAsync task is not completed here.
                if (!string.IsNullOrEmpty(PdfPath))
                {
                    // Deletes only the PDF file; the temp subdirectory created for Ralrito
                    // drawings is left in place.
                    File.Delete(PdfPath);
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "[DrawingViewModel.DeleteTempDirectory]");
                TelemetryService.SendErrorTelemetryAsync(ex, User.AuthedInfo.Email, "DrawingViewModel.OK", AppSettings, _serviceProvider);
            }
        }

        #endregion

        /// <summary>
        /// Shows the missing drawing pop up.
        /// </summary>
        public void ShowMissingDrawingPopUp()
        {
            // Uses _selectedUnit as chosen in SetData, so with mixed selections the message
            // depends on that single unit.
            var fs = FeatureString.CreateInstance(_selectedUnit.ProductDesc);
            // This generic message, with the error flag set, stays in place whenever the unit has
            // a feature string.
            var result = new Result(true, "No Drawings Found", "No drawings are available for the unit(s) selected. Please contact ECAT support for assistance.");
            var showDrawingNotFoundErr = true;

            if (fs == null)
            {
                if (_selectedUnit.Unit_Type != null && _selectedUnit.Unit_Type.Equals("Curb"))
                {
                    result.Message = "No drawings are available for the curb(s) selected. Please contact ECAT support for assistance.";
                }
                else
                {
                    result.Message = "No drawings are available for the selected line item(s).";
                    // Lines without a feature string that are not curbs get a plain notice, and
                    // false is passed as the flag to ShowErrorMessage.
                    showDrawingNotFoundErr = false;
                }
            }

            ShowErrorMessage(result, showDrawingNotFoundErr);
        }
    }
}
