/*
 * Drives a print dialog that lets the user pick report printouts and their output formats for the
 * units of one job scenario, then hands the work to a RalritoProcessViewModel. SetData first
 * enables each printout named in a PrintInitialization, fills the paper sizes and builds the
 * scenario's unit list. The user's checkbox choices then feed a running selection count that gates
 * CanPrint. ProcessPrintouts resets progress and, on a background task, turns the selection into a
 * PrintItems object through GetSelectedPrintouts and GetPrintItems. The process view model reports
 * back through three callbacks wired by SetRalritoProcessViewModel, which must be called before
 * ProcessPrintouts; these callbacks update the progress fields and re-enable printing.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.Domain.Delegates;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.Types;
using QUANOTO.Extensions;
using CommunityToolkit.Mvvm.Input;
using ValbeTra.Interface;
using ValbeTra.JobManagerClientWrapper;
using Serilog;
using System.Collections.ObjectModel;
using System.Text;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs;

/// <summary>
/// The progress fields and the unit-name map belong to one print run at a time. GetPrintItems fills
/// them on the background task started by ProcessPrintouts, and the three print callbacks read them
/// back.
/// </summary>
public class RalritoPrintViewModel : DialogViewModelBase
{
    // Constants
    private const string COST_BREAKDOWN = "Cost breakdown";
    /// <summary>
    /// These strings are matched exactly against the printout names in SetData, and
    /// GetSelectedPrintouts sends them back unchanged as Printout names, so changing one affects
    /// both directions.
    /// </summary>
    private const string FRONT_SHEET = "Front sheet";
    private const string SUBMITTAL_REPORT = "Submittal report";
    private const string PROJECT_BREAKDOWN = "Project breakdown";
    private const string SKETCH = "Sketch";
    private const string FAN_CURVE = "Fan curve";
    private const string COG_SKETCH = "COG sketch";
    private const string SOUND_DATA = "Sound data sketch";
    private const string DCF_OUTPUT = "DCF output sheet";
    private const string REVIT = "Revit";
    private const string INVENTOR_BOM = "Inventor BOM";
    private const string EXPORT_2D = "2-D dwg";
    private const string EXPORT_3D = "3-D dwg";
    private const string SKETCH_PAPER_SIZE = "Sketch paper size";

    // Mapping of unit ID to name for display during print completion
    private Dictionary<long, string> _unitIdToName = new();

    // Indicates if RALRITO print UI is enabled
    private bool _ralritoPrintUI;

    // Count of selected printouts
    private int _rptSelectedCount;

    // Reference to the RALRITO process view model
    private RalritoProcessViewModel _ralritoProViewModel;

    // Property fields for UI bindings and checkboxes
    private bool _printAllDocuments;
    /// <summary>
    /// When switched on, every format of each selected printout is turned on; when switched off,
    /// the formats go back to the PDF-only defaults set by the initializers below.
    /// </summary>
    private bool _allPrintOptions;

    /// <summary>
    /// Each printout uses the same group of fields. The Print flag is the user's selection and
    /// moves _rptSelectedCount, the format flags become option strings, and the CanView flag is
    /// turned on by SetData when the printout is offered. PDF starts true, so a freshly selected
    /// printout asks for PDF only.
    /// </summary>
    private bool _printFrontSheet;
    private bool _frontSheetWord;
    private bool _canViewFrontSheet;
    private bool _frontSheetPDF = true;

    private bool _printProjectBreakdown;
    private bool _projectBreakdownWord;
    private bool _canViewProjectBreakdown;
    private bool _projectBreakdownPDF = true;

    private bool _printSubmittalReport;
    private bool _submittalReportExcel;
    private bool _canViewSubmittal;
    private bool _submittalReportPDF = true;

    private bool _printDCFOutput;
    private bool _dcfOutputWord;
    private bool _canViewDCFOutput;
    private bool _dcfOutputPDF = true;

    private bool _printFanCurve;
    private bool _fanCurveWord;
    private bool _canViewFanCurve;
    private bool _fanCurvePDF = true;

    /// <summary>
    /// Beside its two formats, the sketch group has four layout flags, and each one adds its own
    /// option string in GetSelectedPrintouts.
    /// </summary>
    private bool _printSketcht;
    private bool _programSketchWord;
    private bool _programSketch3DView;
    private bool _programSketchShowEnds;
    private bool _programSketchSeparatePages;
    private bool _programSketchSeparatedDecks;
    private bool _canViewProgramSketch;
    private bool _programSketchPDF = true;

    private bool _printCOGSketchReport;
    private bool _canViewCOGSketch;
    private bool _cogSketchWord;
    private bool _cogSketchPDF = true;

    private bool _printSoundDataReport;
    private bool _soundDataWord;
    private bool _canViewSoundData;
    private bool _soundDataPDF = true;

    /// <summary>
    /// Revit, the two exports and Inventor BOM have no format flags, and Export2DShowEnds is the
    /// only option among them.
    /// </summary>
    private bool _printRevit;
    private bool _canViewRevit;
    /// <summary>
    /// SetData sets this to the first offered paper size. It is sent as the single option of the
    /// paper size entry whenever a sketch or COG sketch is printed.
    /// </summary>
    private string _selectedPaperSize;

    private bool _printCostBreakdown;
    private bool _costBreakdownWord;
    private bool _canViewCostBreakdown;
    private bool _costBreakdownPDF = true;

    private bool _printExport2D;
    private bool _export2DShowEnds;
    private bool _canViewExport2D;

    private bool _printExport3D;
    private bool _canViewExport3D;

    private bool _printInventorBOM;
    private bool _canViewInventorBOM;

    // Indicates whether all print jobs have completed
    private bool _allPrintJobsComplete = true;

    /// <summary>
    /// Count, Total and PctComplete hold the progress of the current run. Total is set by
    /// GetPrintItems, Count by the completed-printout callback, and ProcessPrintouts resets all
    /// three to zero.
    /// </summary>
    private int _count;
    private int _pctComplete;
    private string _unitName;
    private string _message;
    private int _total;

    /// <summary>
    /// Both are written through to AppSettings.PrintSettings by their property setters.
    /// </summary>
    private bool _closeAfterPrinting;
    private bool _showAfterPrinting;

    // Collection of available paper sizes
    private ObservableCollection<string> _paperSizes = new();

    /// <summary>
    /// Gets or sets the list of selectable scenarios.
    /// </summary>
    public ObservableCollection<Scenario> Scenarios { get; set; } = new();

    /// <summary>
    /// Gets a value indicating whether there is at least one printout selected.
    /// </summary>
    public bool HasSelectedPrintouts => _rptSelectedCount > 0;

    /// <summary>
    /// Gets a value indicating whether printing can be initiated.
    /// </summary>
    public bool CanPrint => HasSelectedPrintouts && AllPrintJobsComplete;

    /// <summary>
    /// Gets or sets a value indicating whether all available documents should be printed.
    /// </summary>
    public bool PrintAllDocuments
    {
        get => _printAllDocuments;
        set
        {
            // Only printouts the dialog offers (CanView true) are toggled, so hidden ones never
            // enter the selection count; each Print setter updates _rptSelectedCount on its own.
            // Clearing this also clears AllPrintOptions, which puts every format back to PDF only.
            if (SetProperty(ref _printAllDocuments, value))
            {
                if (CanViewFrontSheet) PrintFrontSheet = value;
                if (CanViewProjectBreakdown) PrintProjectBreakdown = value;
                if (CanViewSubmittal) PrintSubmittalReport = value;
                if (CanViewDCFOutput) PrintDCFOutput = value;
                if (CanViewFanCurve) PrintFanCurve = value;
                if (CanViewProgramSketch) PrintSketch = value;
                if (CanViewCOGSketch) PrintCOGSketchReport = value;
                if (CanViewSoundData) PrintSoundDataReport = value;
                if (CanViewRevit) PrintRevit = value;
                if (CanViewCostBreakdown) PrintCostBreakdown = value;
                if (CanViewInventorBOM) PrintInventorBOM = value;
                if (CanViewExport2D) PrintExport2D = value;
                if (CanViewExport3D) PrintExport3D = value;
                if (!_printAllDocuments) AllPrintOptions = false;
                OnPropertyChanged(nameof(HasSelectedPrintouts));
            }
        }
    }

    /// <summary>
    /// Gets or sets a value indicating whether all available print options should be enabled.
    /// </summary>
    public bool AllPrintOptions
    {
        get => _allPrintOptions;
        set
        {
            if (SetProperty(ref _allPrintOptions, value))
            {
                // Switching on affects only the printouts selected at this moment; one selected
                // afterwards keeps its PDF-only default. Example: with only PrintFanCurve checked,
                // FanCurveWord becomes true while FrontSheetWord stays false.
                if (_allPrintOptions)
                {
                    if (PrintFrontSheet)
                    {
                        FrontSheetPDF = true;
                        FrontSheetWord = true;
                    }
                    if (PrintProjectBreakdown)
                    {
                        ProjectBreakdownPDF = true;
                        ProjectBreakdownWord = true;
                    }
                    if (PrintSubmittalReport)
                    {
                        SubmittalReportPDF = true;
                        SubmittalReportExcel = true;
                    }
                    if (PrintDCFOutput)
                    {
                        DCFOutputPDF = true;
                        DCFOutputWord = true;
                    }
                    if (PrintFanCurve)
                    {
                        FanCurvePDF = true;
                        FanCurveWord = true;
                    }
                    if (PrintSketch)
                    {
                        ProgramSketchPDF = true;
                        ProgramSketchWord = true;
                        ProgramSketch3DView = true;
                        ProgramSketchSeparatedDecks = true;
                        ProgramSketchSeparatePages = true;
                        ProgramSketchShowEnds = true;
                    }
                    if (PrintCOGSketchReport)
                    {
                        CogSketchPDF = true;
                        CogSketchWord = true;
                    }
                    if (PrintSoundDataReport)
                    {
                        SoundDataPDF = true;
                        SoundDataWord = true;
                    }
                    if (PrintCostBreakdown)
                    {
                        CostBreakdownPDF = true;
                        CostBreakdownWord = true;
                    }
                    if (PrintExport2D) Export2DShowEnds = true;
                }
                else
                {
                    // Switching off resets every printout, selected or not, to the initializer
                    // defaults: PDF on, Word and Excel off, and every sketch layout flag and
                    // Export2DShowEnds off.
                    FrontSheetPDF = true;
                    FrontSheetWord = false;
                    ProjectBreakdownPDF = true;
                    ProjectBreakdownWord = false;
                    SubmittalReportPDF = true;
                    SubmittalReportExcel = false;
                    DCFOutputPDF = true;
                    DCFOutputWord = false;
                    FanCurvePDF = true;
                    FanCurveWord = false;
                    ProgramSketchPDF = true;
                    ProgramSketchWord = false;
                    ProgramSketch3DView = false;
                    ProgramSketchSeparatedDecks = false;
                    ProgramSketchSeparatePages = false;
                    ProgramSketchShowEnds = false;
                    CogSketchPDF = true;
                    CogSketchWord = false;
                    SoundDataPDF = true;
                    SoundDataWord = false;
                    CostBreakdownPDF = true;
                    CostBreakdownWord = false;
                    Export2DShowEnds = false;
                }
            }
        }
    }

    // Printout selection properties
    public bool PrintFrontSheet
    {
        get => _printFrontSheet;
        set
        {
            // SetProperty returns false when the value is unchanged, so setting the same value
            // again never moves the count. Example: checking front sheet, fan curve and sketch
            // gives 3, and unchecking fan curve gives 2, which keeps CanPrint true while no jobs
            // are running. Every Print setter below repeats this block.
            if (SetProperty(ref _printFrontSheet, value))
            {
                if (value) _rptSelectedCount++;
                else _rptSelectedCount--;
                OnPropertyChanged(nameof(HasSelectedPrintouts));
                OnPropertyChanged(nameof(CanPrint));
            }
        }
    }

    /// <summary>
    /// Format flags only shape the option list sent with the printout; they change neither the
    /// selection count nor CanPrint.
    /// </summary>
    public bool FrontSheetPDF
    {
        get => _frontSheetPDF;
        set => SetProperty(ref _frontSheetPDF, value);
    }

    public bool FrontSheetWord
    {
        get => _frontSheetWord;
        set => SetProperty(ref _frontSheetWord, value);
    }

    /// <summary>
    /// Only SetData turns this on, and PrintAllDocuments selects this printout only while it is
    /// true.
    /// </summary>
    public bool CanViewFrontSheet
    {
        get => _canViewFrontSheet;
        set => SetProperty(ref _canViewFrontSheet, value);
    }

    public bool PrintProjectBreakdown
    {
        get => _printProjectBreakdown;
        set
        {
            if (SetProperty(ref _printProjectBreakdown, value))
            {
                if (value) _rptSelectedCount++;
                else _rptSelectedCount--;
                OnPropertyChanged(nameof(HasSelectedPrintouts));
                OnPropertyChanged(nameof(CanPrint));
            }
        }
    }

    public bool ProjectBreakdownPDF
    {
        get => _projectBreakdownPDF;
        set => SetProperty(ref _projectBreakdownPDF, value);
    }

    public bool ProjectBreakdownWord
    {
        get => _projectBreakdownWord;
        set => SetProperty(ref _projectBreakdownWord, value);
    }

    public bool CanViewProjectBreakdown
    {
        get => _canViewProjectBreakdown;
        set => SetProperty(ref _canViewProjectBreakdown, value);
    }

    public bool PrintSubmittalReport
    {
        get => _printSubmittalReport;
        set
        {
            if (SetProperty(ref _printSubmittalReport, value))
            {
                if (value) _rptSelectedCount++;
                else _rptSelectedCount--;
                OnPropertyChanged(nameof(HasSelectedPrintouts));
                OnPropertyChanged(nameof(CanPrint));
            }
        }
    }

    public bool SubmittalReportPDF
    {
        get => _submittalReportPDF;
        set => SetProperty(ref _submittalReportPDF, value);
    }

    public bool SubmittalReportExcel
    {
        get => _submittalReportExcel;
        set => SetProperty(ref _submittalReportExcel, value);
    }

    public bool CanViewSubmittal
    {
        get => _canViewSubmittal;
        set => SetProperty(ref _canViewSubmittal, value);
    }

    public bool PrintDCFOutput
    {
        get => _printDCFOutput;
        set
        {
            if (SetProperty(ref _printDCFOutput, value))
            {
                if (value) _rptSelectedCount++;
                else _rptSelectedCount--;
                OnPropertyChanged(nameof(HasSelectedPrintouts));
                OnPropertyChanged(nameof(CanPrint));
            }
        }
    }

    public bool DCFOutputPDF
    {
        get => _dcfOutputPDF;
        set => SetProperty(ref _dcfOutputPDF, value);
    }

    public bool DCFOutputWord
    {
        get => _dcfOutputWord;
        set => SetProperty(ref _dcfOutputWord, value);
    }

    public bool CanViewDCFOutput
    {
        get => _canViewDCFOutput;
        set => SetProperty(ref _canViewDCFOutput, value);
    }

    public bool PrintFanCurve
    {
        get => _printFanCurve;
        set
        {
            if (SetProperty(ref _printFanCurve, value))
            {
                if (value) _rptSelectedCount++;
                else _rptSelectedCount--;
                OnPropertyChanged(nameof(HasSelectedPrintouts));
                OnPropertyChanged(nameof(CanPrint));
            }
        }
    }

    public bool FanCurvePDF
    {
        get => _fanCurvePDF;
        set => SetProperty(ref _fanCurvePDF, value);
    }

    public bool FanCurveWord
    {
        get => _fanCurveWord;
        set => SetProperty(ref _fanCurveWord, value);
    }

    public bool CanViewFanCurve
    {
        get => _canViewFanCurve;
        set => SetProperty(ref _canViewFanCurve, value);
    }

    public bool PrintSketch
    {
        get => _printSketcht;
        set
        {
            if (SetProperty(ref _printSketcht, value))
            {
                if (value) _rptSelectedCount++;
                else _rptSelectedCount--;
                OnPropertyChanged(nameof(HasSelectedPrintouts));
                OnPropertyChanged(nameof(CanPrint));
            }
        }
    }

    public bool ProgramSketchPDF
    {
        get => _programSketchPDF;
        set => SetProperty(ref _programSketchPDF, value);
    }

    public bool ProgramSketchWord
    {
        get => _programSketchWord;
        set => SetProperty(ref _programSketchWord, value);
    }

    public bool ProgramSketch3DView
    {
        get => _programSketch3DView;
        set => SetProperty(ref _programSketch3DView, value);
    }

    public bool ProgramSketchShowEnds
    {
        get => _programSketchShowEnds;
        set => SetProperty(ref _programSketchShowEnds, value);
    }

    public bool ProgramSketchSeparatePages
    {
        get => _programSketchSeparatePages;
        set => SetProperty(ref _programSketchSeparatePages, value);
    }

    public bool ProgramSketchSeparatedDecks
    {
        get => _programSketchSeparatedDecks;
        set => SetProperty(ref _programSketchSeparatedDecks, value);
    }

    public bool CanViewProgramSketch
    {
        get => _canViewProgramSketch;
        set => SetProperty(ref _canViewProgramSketch, value);
    }

    public bool PrintCOGSketchReport
    {
        get => _printCOGSketchReport;
        set
        {
            if (SetProperty(ref _printCOGSketchReport, value))
            {
                if (value) _rptSelectedCount++;
                else _rptSelectedCount--;
                OnPropertyChanged(nameof(HasSelectedPrintouts));
                OnPropertyChanged(nameof(CanPrint));
            }
        }
    }

    public bool CanViewCOGSketch
    {
        get => _canViewCOGSketch;
        set => SetProperty(ref _canViewCOGSketch, value);
    }

    public bool CogSketchPDF
    {
        get => _cogSketchPDF;
        set => SetProperty(ref _cogSketchPDF, value);
    }

    public bool CogSketchWord
    {
        get => _cogSketchWord;
        set => SetProperty(ref _cogSketchWord, value);
    }

    public bool PrintSoundDataReport
    {
        get => _printSoundDataReport;
        set
        {
            if (SetProperty(ref _printSoundDataReport, value))
            {
                if (value) _rptSelectedCount++;
                else _rptSelectedCount--;
                OnPropertyChanged(nameof(HasSelectedPrintouts));
                OnPropertyChanged(nameof(CanPrint));
            }
        }
    }

    public bool SoundDataPDF
    {
        get => _soundDataPDF;
        set => SetProperty(ref _soundDataPDF, value);
    }

    public bool SoundDataWord
    {
        get => _soundDataWord;
        set => SetProperty(ref _soundDataWord, value);
    }

    public bool CanViewSoundData
    {
        get => _canViewSoundData;
        set => SetProperty(ref _canViewSoundData, value);
    }

    public bool PrintRevit
    {
        get => _printRevit;
        set
        {
            if (SetProperty(ref _printRevit, value))
            {
                if (value) _rptSelectedCount++;
                else _rptSelectedCount--;
                OnPropertyChanged(nameof(HasSelectedPrintouts));
                OnPropertyChanged(nameof(CanPrint));
            }
        }
    }

    public bool CanViewRevit
    {
        get => _canViewRevit;
        set => SetProperty(ref _canViewRevit, value);
    }

    public string SelectedPaperSize
    {
        get => _selectedPaperSize;
        set => SetProperty(ref _selectedPaperSize, value);
    }

    public bool PrintCostBreakdown
    {
        get => _printCostBreakdown;
        set
        {
            if (SetProperty(ref _printCostBreakdown, value))
            {
                if (value) _rptSelectedCount++;
                else _rptSelectedCount--;
                OnPropertyChanged(nameof(HasSelectedPrintouts));
                OnPropertyChanged(nameof(CanPrint));
            }
        }
    }

    public bool CostBreakdownPDF
    {
        get => _costBreakdownPDF;
        set => SetProperty(ref _costBreakdownPDF, value);
    }

    public bool CostBreakdownWord
    {
        get => _costBreakdownWord;
        set => SetProperty(ref _costBreakdownWord, value);
    }

    public bool CanViewCostBreakdown
    {
        get => _canViewCostBreakdown;
        set => SetProperty(ref _canViewCostBreakdown, value);
    }

    public bool PrintExport2D
    {
        get => _printExport2D;
        set
        {
            if (SetProperty(ref _printExport2D, value))
            {
                if (value) _rptSelectedCount++;
                else _rptSelectedCount--;
                OnPropertyChanged(nameof(HasSelectedPrintouts));
                OnPropertyChanged(nameof(CanPrint));
            }
        }
    }

    public bool Export2DShowEnds
    {
        get => _export2DShowEnds;
        set => SetProperty(ref _export2DShowEnds, value);
    }

    public bool CanViewExport2D
    {
        get => _canViewExport2D;
        set => SetProperty(ref _canViewExport2D, value);
    }

    public bool PrintExport3D
    {
        get => _printExport3D;
        set
        {
            if (SetProperty(ref _printExport3D, value))
            {
                if (value) _rptSelectedCount++;
                else _rptSelectedCount--;
                OnPropertyChanged(nameof(HasSelectedPrintouts));
                OnPropertyChanged(nameof(CanPrint));
            }
        }
    }

    public bool CanViewExport3D
    {
        get => _canViewExport3D;
        set => SetProperty(ref _canViewExport3D, value);
    }

    public bool PrintInventorBOM
    {
        get => _printInventorBOM;
        set
        {
            if (SetProperty(ref _printInventorBOM, value))
            {
                if (value) _rptSelectedCount++;
                else _rptSelectedCount--;
                OnPropertyChanged(nameof(HasSelectedPrintouts));
                OnPropertyChanged(nameof(CanPrint));
            }
        }
    }

    public bool CanViewInventorBOM
    {
        get => _canViewInventorBOM;
        set => SetProperty(ref _canViewInventorBOM, value);
    }

    /// <summary>
    /// Gets or sets a value indicating whether all print jobs have completed.
    /// </summary>
    public bool AllPrintJobsComplete
    {
        get => _allPrintJobsComplete;
        set
        {
            // CanPrint is computed from this flag, so bindings to CanPrint are told to refresh
            // when a run starts and again when PrintCompleteCallback sets it true.
            if (SetProperty(ref _allPrintJobsComplete, value))
            {
                OnPropertyChanged(nameof(CanPrint));
            }
        }
    }

    public ObservableCollection<string> PaperSizes
    {
        get => _paperSizes;
        set => SetProperty(ref _paperSizes, value);
    }

    public int Count
    {
        get => _count;
        set => SetProperty(ref _count, value);
    }

    public int PctComplete
    {
        get => _pctComplete;
        set => SetProperty(ref _pctComplete, value);
    }

    public string UnitName
    {
        get => _unitName;
        set => SetProperty(ref _unitName, value);
    }

    public string Message
    {
        get => _message;
        set => SetProperty(ref _message, value);
    }

    public int Total
    {
        get => _total;
        set => SetProperty(ref _total, value);
    }

    public bool CloseAfterPrinting
    {
        get => _closeAfterPrinting;
        set
        {
            if (SetProperty(ref _closeAfterPrinting, value))
            {
                // The setting is written only when the value changes. The constructor's assignment
                // from the same setting therefore writes the same value back, or nothing when it
                // is false.
                AppSettings.PrintSettings.CloseOnPrint = value;
            }
        }
    }

    public bool ShowAfterPrinting
    {
        get => _showAfterPrinting;
        set
        {
            if (SetProperty(ref _showAfterPrinting, value))
            {
                AppSettings.PrintSettings.ShowAfterPrinting = value;
            }
        }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="RalritoPrintViewModel"/> class.
    /// </summary>
    public RalritoPrintViewModel()
    {
        // Cancel only sets DialogResult to Cancel.
        CancelCmd = new RelayCommand(Cancel);
        OkCmd = new RelayCommand(OK);

        // Retrieve the user from the service provider

        if (User == null)
        {
            // The user is resolved from the service provider only when the base class has not
            // already supplied one. The cast below assumes the resolved instance is a QuanotoUser.
            User = (IQuanotoUser)AppService.GetInstance().ServiceProvider.GetService(typeof(IQuanotoUser));
        }

        // Initialize setting for closing after printing

        CloseAfterPrinting = AppSettings.PrintSettings.CloseOnPrint;
        // These are assigned through the properties, not the fields, so bindings are notified and
        // the values pass through the write-through setters.
        ShowAfterPrinting = AppSettings.PrintSettings.ShowAfterPrinting;

        // The override is applied only when it is a bool. Any other value, or none, leaves
        // _ralritoPrintUI false, and GetSelectedPrintouts builds its list only while that flag is
        // false.
        var ralritoUI = ((QuanotoUser)User).GetUserOverride("IsRalritoPrintUIEnabled");
        if (ralritoUI is bool b)
        {
            _ralritoPrintUI = b;
        }

    }

    protected override void Dispose(bool disposing)
    {
        // On a managed dispose the collections, the process view model and the name map are set to
        // null. After that, SetData, GetPrintItems and the callbacks can no longer use them.
        if(disposing)
        {
            Scenarios = null;
            PaperSizes = null;
            _ralritoProViewModel = null;
            _unitIdToName = null;
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Adds a scenario selection to the Scenarios collection.
    /// </summary>
    /// <param name="js">The job scenario.</param>
    /// <param name="selectedUnits">List of units that are selected.</param>
    private void AddScenarioSelection(JobScenario js, List<OrderDetail> selectedUnits)
    {
        // A null scenario, or one with no order details, adds nothing and leaves Scenarios as it
        // was.
        if (js is not null && js.OrderDetails.Count > 0)
        {
            var scenario = new Scenario
            {
                ScenarioId = js.Id,
                ScenarioName = js.Name
            };

            // Only the first scenario added is pre-selected. GetPrintItems uses the first entry of
            // Scenarios whatever its IsSelected value.
            if (Scenarios.Count == 0)
            {
                scenario.IsSelected = true;
            }

            js.OrderDetails.ForEach(od =>
            {
                // Only units flagged as selected on their RALRITO detail are listed. A unit is
                // pre-checked only when the caller's selectedUnits contains its id, and a null
                // list leaves every unit unchecked.
                if (od.RalritoUnitDetail.UnitSelected)
                {
                    // The unit keeps the order detail id, which GetPrintItems uses to find the
                    // order detail again.
                    Unit unit = new(od.Tag, od.ProductDesc, od.Id);
                    if (selectedUnits is not null && selectedUnits.Any(su => su.Id == od.Id))
                    {
                        unit.IsChecked = true;
                    }

                    scenario.Units.Add(unit);
                }
            });

            Scenarios.Add(scenario);
        }
    }

    /// <summary>
    /// Cancel the print operation and close the dialog.
    /// </summary>
    public override void Cancel()
    {
        // GetSelectedPrintouts sets the same result when building its list fails, and so does
        // PrintCompleteCallback before it closes the dialog.
        DialogResult = DialogResult.Cancel;
    }

    /// <summary>
    /// Retrieves the selected printouts based on user-configured settings.
    /// </summary>
    /// <returns>
    /// A list of available printouts.
    /// </returns>
    public IList<IAvailablePrintout> GetSelectedPrintouts()
    {
        // Stays empty when the RALRITO print UI override is on. In that case no printouts are
        // requested, and Total becomes zero.
        IList<IAvailablePrintout> availablePrintouts = new List<IAvailablePrintout>();

        if (!_ralritoPrintUI)
        {
            // Entries are added in this fixed order, not in the order the user checked them. Each
            // option list comes from the format flags with the nulls removed. Example:
            // CogSketchPDF true and CogSketchWord false give the options ["Pdf"], and both false
            // give an empty list.
            try
            {
                // Show ends is the only option here; without it the options are empty.
                if (PrintExport2D)
                {
                    availablePrintouts.Add(new AvailablePrintout
                    {
                        Printout = EXPORT_2D,
                        Options = new List<string>
                        {
                            Export2DShowEnds ? "Show ends" : null
                        }.Where(x => x != null).ToList()
                    });
                }

                if (PrintExport3D)
                {
                    availablePrintouts.Add(new AvailablePrintout
                    {
                        Printout = EXPORT_3D,
                        Options = new List<string>()
                    });
                }

                if (PrintCOGSketchReport)
                {
                    availablePrintouts.Add(new AvailablePrintout
                    {
                        Printout = COG_SKETCH,
                        Options = new List<string>
                        {
                            CogSketchPDF ? "Pdf" : null,
                            CogSketchWord ? "Word" : null
                        }.Where(x => x != null).ToList()
                    });
                }

                if (PrintCostBreakdown)
                {
                    availablePrintouts.Add(new AvailablePrintout
                    {
                        Printout = COST_BREAKDOWN,
                        Options = new List<string>
                        {
                            CostBreakdownPDF ? "Pdf" : null,
                            CostBreakdownWord ? "Word" : null
                        }.Where(x => x != null).ToList()
                    });
                }

                // DCF output always requests Excel; DCFOutputPDF and DCFOutputWord are not read
                // here.
                if (PrintDCFOutput)
                {
                    availablePrintouts.Add(new AvailablePrintout
                    {
                        Printout = DCF_OUTPUT,
                        Options = new List<string>
                        {
                            "Excel"
                        }
                    });
                }

                if (PrintFanCurve)
                {
                    availablePrintouts.Add(new AvailablePrintout
                    {
                        Printout = FAN_CURVE,
                        Options = new List<string>
                        {
                            FanCurvePDF ? "Pdf" : null,
                            FanCurveWord ? "Word" : null
                        }.Where(x => x != null).ToList()
                    });
                }

                if (PrintFrontSheet)
                {
                    availablePrintouts.Add(new AvailablePrintout
                    {
                        Printout = FRONT_SHEET,
                        Options = new List<string>
                        {
                            FrontSheetPDF ? "Pdf" : null,
                            FrontSheetWord ? "Word" : null
                        }.Where(x => x != null).ToList()
                    });
                }

                if (PrintInventorBOM)
                {
                    availablePrintouts.Add(new AvailablePrintout
                    {
                        Printout = INVENTOR_BOM,
                        Options = new List<string>()
                    });
                }

                if (PrintProjectBreakdown)
                {
                    availablePrintouts.Add(new AvailablePrintout
                    {
                        Printout = PROJECT_BREAKDOWN,
                        Options = new List<string>
                        {
                            ProjectBreakdownPDF ? "Pdf" : null,
                            ProjectBreakdownWord ? "Word" : null
                        }.Where(x => x != null).ToList()
                    });
                }

                if (PrintRevit)
                {
                    availablePrintouts.Add(new AvailablePrintout
                    {
                        Printout = REVIT,
                        Options = new List<string>()
                    });
                }

                // Up to six options are sent, in this order and with their strings exactly as
                // written. Example: PDF, 3D view and show ends checked give ["Pdf", "Include 3D
                // view", "Show ends"].
                if (PrintSketch)
                {
                    availablePrintouts.Add(new AvailablePrintout
                    {
                        Printout = SKETCH,
                        Options = new List<string>
                        {
                            ProgramSketchPDF ? "Pdf" : null,
                            ProgramSketchWord ? "Word" : null,
                            ProgramSketch3DView ? "Include 3D view" : null,
                            ProgramSketchShowEnds ? "Show ends" : null,
                            ProgramSketchSeparatePages ? "Show ends -On separate pages" : null,
                            ProgramSketchSeparatedDecks ? "Inclulde separated decks view" : null
                        }.Where(x => x != null).ToList()
                    });
                }

                if (PrintSoundDataReport)
                {
                    availablePrintouts.Add(new AvailablePrintout
                    {
                        Printout = SOUND_DATA,
                        Options = new List<string>
                        {
                            SoundDataPDF ? "Pdf" : null,
                            SoundDataWord ? "Word" : null
                        }.Where(x => x != null).ToList()
                    });
                }

                if (PrintSubmittalReport)
                {
                    availablePrintouts.Add(new AvailablePrintout
                    {
                        Printout = SUBMITTAL_REPORT,
                        Options = new List<string>
                        {
                            SubmittalReportPDF ? "Pdf" : null,
                            SubmittalReportExcel ? "Excel" : null
                        }.Where(x => x != null).ToList()
                    });
                }

                // The paper size is added last as an entry of its own, and only when a sketch or
                // COG sketch is in the list. It therefore also counts toward Total in
                // GetPrintItems.
                if (PrintSketch || PrintCOGSketchReport)
                {
                    availablePrintouts.Add(new AvailablePrintout
                    {
                        Printout = SKETCH_PAPER_SIZE,
                        Options = new List<string>
                        {
                           SelectedPaperSize
                        }
                    });
                }
            }
            catch
            {
                // Any exception cancels the dialog, but the list built so far is still returned,
                // and GetPrintItems goes on using it.
                DialogResult = DialogResult.Cancel;
            }
        }

        return availablePrintouts;
    }

    #region RALRITO Processing

    /// <summary>
    /// Creates the <see cref="PrintItems"/> object with print information.
    /// </summary>
    /// <returns>The initialized <see cref="PrintItems"/> instance.</returns>
    private PrintItems GetPrintItems()
    {
        // This stays null when Scenarios is empty, and ProcessPrintouts then passes null to the
        // process view model.
        PrintItems printItems = null;

        // Output goes under the report location in a RALRITO subfolder. Each job gets a
        // "JobNumber-HeaderId\ScenarioName" folder, and each unit gets its own subfolder inside
        // it.
        string outputFolder = AppSettings.ReportLocation + @"\RALRITO";

        // Only the first scenario is printed.
        var scenario = Scenarios.FirstOrDefault();

        // The contact is the first rep order info with type id 2. When none exists, the contact
        // and company names passed below are null.
        var contact = _jobScenario.OrderHeader.RepOrderInfos.FirstOrDefault(r => r.RepOrderInfoTypeId == 2);
        IList<byte[]> unitsToProcess = [];
        IList<IRequiredPrintouts> requiredPrintouts = [];

        // Clearing the map stops ids from an earlier run from naming units in this run's callbacks
        // and error messages.
        _unitIdToName.Clear(); // Reset the dictionary for each run

        if (scenario is not null)
        {
            // The list is built once and shared by every unit, so each checked unit gets the same
            // printouts and options.
            var availablePrintouts = GetSelectedPrintouts();
            foreach (var unit in scenario.Units)
            {
                if (unit.IsChecked)
                {
                    // The order detail is looked up again by the unit's id in the scenario that
                    // SetData stored.
                    var od = _jobScenario.OrderDetails.FirstOrDefault(od => od.Id == unit.Id);

                    // Example: Tag "AHU-1" and Id 42 give "AHU-1-42"; a blank tag with ProductDesc
                    // "Fan" gives "Fan-42". The same name is the unit's folder and its label in
                    // progress and error messages.
                    string name = $"{(string.IsNullOrWhiteSpace(od.Tag) ? od.ProductDesc : od.Tag)}-{od.Id}";
                  

                    // Add jobs to be processed with their required printouts
                    RequiredPrintouts rPrintouts = new()
                    {
                        WintadsData = od.RalritoUnitDetail.WintadsData,
                        Id = od.Id.ToString(),
                        FolderPath = $@"{outputFolder}\{_jobScenario.OrderHeader.JobNumber}-{_jobScenario.OrderHeader.Id}\{_jobScenario.Name}\{name}",
                        OpenDocumentsAfterGenerating = ShowAfterPrinting,
                        Printouts = availablePrintouts,
                    };

                    requiredPrintouts.Add(rPrintouts);

                    unitsToProcess.Add(od.RalritoUnitDetail.WintadsData);
                    // Dictionary.Add throws on a repeated key, so each checked unit needs its own
                    // order detail id.
                    _unitIdToName.Add(od.Id, name);
                }
            }

            // Create the PrintItems object with all necessary data
            printItems = new(
                unitsToProcess,
                $@"{outputFolder}\{_jobScenario.OrderHeader.JobNumber}-{_jobScenario.OrderHeader.Id}\{_jobScenario.Name}",
                _jobScenario.OrderHeader.JobName,
                _jobScenario.OrderHeader.JobNumber,
                User.AuthedInfo.Email,
                contact?.ContactName,
                contact?.CompanyName,
                "Preliminary"
            );
            
            printItems.SetRequiredPrintouts(requiredPrintouts);
            // Total counts every entry, the paper size entry included. Example: sketch and fan
            // curve checked give three entries, so with two checked units Total is 6.
            Total = availablePrintouts.Count * _unitIdToName.Count; // Set total based on number of units and printouts
        }

        return printItems;
    }

    // Notification methods for print process updates
    public void PrintoutCompletedCallback(PrintUpdateInfo updateInfo)
    {
        // A null update is ignored and is not counted.
        if (updateInfo != null)
        {
            Message = "";
            Count++;
            
            // The double division is truncated to an integer. Example: Count 4 of Total 6 gives
            // 66, and the sixth printout gives 100.
            PctComplete = (int)((double)Count / Total * 100);
        }
    }

    public void PrintCompleteCallback(IList<ICompletedPrintout> printouts)
    {
        // This is set whatever Count has reached, so progress ends at 100 even when fewer
        // completions were reported than Total.
        PctComplete = 100; // Ensure we reach 100% completion

        StringBuilder sb = new();

        try
        {
            if (printouts != null)
            {
                foreach (var ip in printouts)
                {
                    // Errors are reported per unit, one line per error in the form "name: error".
                    // An id missing from _unitIdToName leaves the name part empty.
                    if (ip?.Errors != null && ip.Errors.Count > 0)
                    {
                        _unitIdToName.TryGetValue(ip.Id.ToLong(), out var units);
                        foreach (var err in ip.Errors)
                        {
                            sb.AppendLine($"{units}: {err}");
                        }
                    }
                }
            }

            // The message is shown only when at least one error was collected.
            if (sb.Length > 0)
            {
                var Result = new QUANOTO.Domain.Types.Result(true, "RALRITO Print Errors", $"The following errors occurred during RALRITO printing:{Environment.NewLine}{sb.ToString()}");
                ShowErrorMessage(Result, false);
            }
        }
        catch (Exception ex)
        {
            Log.Error(ex, "[RalritoPrintViewModel] PrintCompleteCallback error");
        }
        finally
        {
            // This runs even when collecting the errors throws, so CanPrint can become true again.
            AllPrintJobsComplete = true;
        }

        // The dialog closes with the Cancel result, the same one used by Cancel.
        if (CloseAfterPrinting)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }

    public void PrintoutStartedCallback(PrintUpdateInfo updateInfo)
    {
        if (updateInfo != null)
        {
            // Ids are converted with ToLong to match the map keys, and an unknown id shows the raw
            // id instead.
            UnitName = _unitIdToName.ContainsKey(updateInfo.Id.ToLong()) ? _unitIdToName[updateInfo.Id.ToLong()] : updateInfo.Id; // Update the unit name based on ID
            Message = updateInfo.Message;

        }
    }

    // Method to handle the print processing
    // It resets the progress state and starts processing in the background
    public void ProcessPrintouts()
    {
        // Clearing AllPrintJobsComplete first makes CanPrint false until PrintCompleteCallback
        // sets it back.
        AllPrintJobsComplete = false; // Reset the flag for all print jobs completed
        Count = 0; // Reset the count of completed printouts
        Total = 0; // Reset the total number of printouts to be processed
        PctComplete = 0; // Reset the percentage complete

        // GetPrintItems and the hand-off run on a thread-pool task. With no process view model
        // set, nothing is processed and no callback restores AllPrintJobsComplete.
        Task.Run(() =>
        {
            _ralritoProViewModel?.ProcessPrintouts(GetPrintItems());
        });
    }

    /// <summary>
    /// Sets the RalritoProcessViewModel that will handle the RALRITO processing.
    /// </summary>
    /// <param name="processViewModel">The process view model for RALRITO printing.</param>
    public void SetRalritoProcessViewModel(RalritoProcessViewModel processViewModel)
    {
        // This must be called before ProcessPrintouts. It assigns the three delegates so the
        // process view model's start, per-printout completion and final completion reports reach
        // this instance.
        _ralritoProViewModel = processViewModel;
        _ralritoProViewModel.NotifyAllPrintJobsCompleted = new NotifyAllPrintJobsCompletedDelegate(PrintCompleteCallback);
        _ralritoProViewModel.PrintoutStartedNotification = new PrintNotificationDelegate(PrintoutStartedCallback);
        _ralritoProViewModel.PrintoutCompletedNotification = new PrintNotificationDelegate(PrintoutCompletedCallback);
    }

    #endregion

    /// <summary>
    /// Configures the available printouts based on the provided initialization data.
    /// </summary>
    /// <param name="data">
    /// An object containing initialization data, which should be an instance of
    /// <see cref="PrintInitialization"/> containing available printouts.
    /// </param>
    public override void SetData(object data)
    {
        if (data != null)
        {
            // Data of any other type is ignored.
            if (data is PrintInitialization pi)
            {
                foreach (var item in pi.AvailablePrintouts)
                {
                    // Names are matched exactly against the constants. Unknown names are skipped,
                    // so their printouts stay unavailable.
                    switch (item.Printout)
                    {
                        case COST_BREAKDOWN:
                            CanViewCostBreakdown = true;
                            break;
                        case SUBMITTAL_REPORT:
                            CanViewSubmittal = true;
                            break;
                        case PROJECT_BREAKDOWN:
                            CanViewProjectBreakdown = true;
                            break;
                        case FRONT_SHEET:
                            CanViewFrontSheet = true;
                            break;
                        case SKETCH:
                            CanViewProgramSketch = true;
                            break;
                        case FAN_CURVE:
                            CanViewFanCurve = true;
                            break;
                        case COG_SKETCH:
                            CanViewCOGSketch = true;
                            break;
                        case SOUND_DATA:
                            CanViewSoundData = true;
                            break;
                        case DCF_OUTPUT:
                            CanViewDCFOutput = true;
                            break;
                        case REVIT:
                            CanViewRevit = true;
                            break;
                        case INVENTOR_BOM:
                            CanViewInventorBOM = true;
                            break;
                        case EXPORT_2D:
                            CanViewExport2D = true;
                            break;
                        case EXPORT_3D:
                            CanViewExport3D = true;
                            break;
                        case SKETCH_PAPER_SIZE:
                            // Each option of the paper size entry is one selectable size. The
                            // first becomes the default, or null when there are none, and a second
                            // SetData call appends to the existing list.
                            foreach (var option in item.Options)
                            {
                                PaperSizes.Add(option);
                            }
                            SelectedPaperSize = PaperSizes.FirstOrDefault();
                            break;
                    }
                }

                if(pi.JobScenario != null)
                {
                    // Kept for GetPrintItems, which reads the order header and order details from
                    // it.
                    _jobScenario = pi.JobScenario;

                    // The caller's selected units decide which units start out checked.
                    AddScenarioSelection(pi.JobScenario, pi.SelectedUnits);
                }               
            }
        }
    }
}
