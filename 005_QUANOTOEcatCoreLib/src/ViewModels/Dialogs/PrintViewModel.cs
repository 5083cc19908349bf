/*
 * Builds the report-printing dialog. The user picks report types and scenarios, each chosen
 * scenario is rendered to one PDF through ReportingService, and each PDF is opened when a handler
 * is registered for .pdf. SetData receives a PrintInfo, fills Scenarios with printable scenarios
 * and resolves the last-modified contacts. The check-box properties control whether PrintCmd can
 * run. Print hands the work to PrintToScreen on a dedicated STA thread, which calls
 * CreateReportPDFs and marshals status and progress back through the WPF Dispatcher. Check-box
 * choices are read from AppSettings.PrintSettings in the constructor and written back by
 * PrintCompleted. The temp output folder's files are cleared on construction and on Cancel.
 */
using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models;
using QUANOTO.DataAccess.Repository.Models.CRMModels.Models;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.Domain.Types;
using QUANOTO.Ecat.CoreLib.AppServices;
using QUANOTO.Ecat.CoreLib.Configuration;
using QUANOTO.Ecat.CoreLib.Helpers;
using QUANOTO.Ecat.CoreLib.Interfaces;
using QUANOTO.Ecat.Interfaces;
using QUANOTO.Ecat.Reporting;
using QUANOTO.Ecat.Types;
using QUANOTO.Extensions;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.Calculation;
using QUANOTO.Platform.Drawing;
using QUANOTO.Platform.Drawing.Enum;
using QUANOTO.Unit.Services;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.Unit.Services.Interfaces;
using CommunityToolkit.Mvvm.Input;
using Newtonsoft.Json;
using Serilog;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Policy;
using System.Threading;
using System.Windows;
using static System.GC;

namespace QUANOTO.Ecat.CoreLib.ViewModels.Dialogs
{
    public class PrintViewModel : DialogViewModelBase
    {
        /// <summary>
        /// Root temp folder for generated PDFs, set by CreateTempDir; the per-scenario files go
        /// into its "Combined" subfolder, held in _pdfOutputDirectory.
        /// </summary>
        private string _tempPdfDirectory = null!;
        private string _pdfOutputDirectory = null!;
        /// <summary>
        /// Full path of the PDF for the scenario being processed, replaced by SetupOutputFilePath
        /// on each loop pass before the bytes are written.
        /// </summary>
        private string _outputFilePath = null!;
        /// <summary>
        /// Snapshot of the scenario items whose IsSelected flag was set when Print ran; in
        /// all-units mode CreateReportPDFs resolves each one against the order's JobScenarios by
        /// Id.
        /// </summary>
        private List<ScenarioItem> _allScenarios = null!;
        private static object _listLock = new object();
        private OrderHeader _selectedOrder = null!;
        private JobScenario _selectedScenario = null!;
        /// <summary>
        /// Units passed in through SetData; in selected-unit mode these are printed as given,
        /// sorted by PriorityIndex.
        /// </summary>
        private List<OrderDetail> _selectedUnits = null!;
        /// <summary>
        /// Contact resolved from the order's last change id; its Name becomes LastModifiedBy_Order,
        /// or an empty string when no match was found.
        /// </summary>
        private ContactRecord _repInfoOrder = null!;
        /// <summary>
        /// Contact resolved from the last order history entry's UserId; its Name becomes
        /// LastModifiedBy_Rest, or an empty string when unresolved.
        /// </summary>
        private ContactRecord _repInfoRest = null!;
        private IUnitRepository _repo = null!;
        private bool _isAllUnits;
        private bool _isSelectedUnit;
        private bool _isPrintToPdf;
        private bool _allChk;
        private bool _ratingChk;
        private bool _pumpChk;
        private bool _submittalChk;
        private bool _orderformChk;
        private bool _summaryChk;
        private bool _customerquoteChk;
        private bool _worksheetChk;
        private bool _drawingsChk;
        private bool _certificatesChk;
        private bool _windRatingCertChk;
        private bool _liveLoadRatingCertChk;
        private int _printProgressPct;
        private string _printStatus = null!;
        private string _printCount = null!;
        private ObservableCollection<ScenarioItem> _scenarios = [];
        private string _printingScenarioName = null!;

        /// <summary>
        /// Lazily creates the unit repository on first access and reuses it afterwards.
        /// </summary>
        protected IUnitRepository Repo
        {
            get
            {
                if (_repo == null)
                {
                    _repo = RepositoryFactory.GetInstance().GetUnitRepository(AppService.GetInstance().ServiceProvider, DataService.EcatRepo);
                }
                return _repo;
            }
        }

        public bool IsAllUnits { get => _isAllUnits; 
            set => SetProperty(ref _isAllUnits, value, nameof(IsAllUnits));}

        public bool IsSelectedUnit { get => _isSelectedUnit;
            set => SetProperty(ref _isSelectedUnit, value, nameof(IsSelectedUnit)); }

        public bool IsPrintToPdf { get => _isPrintToPdf;
            set => SetProperty(ref _isPrintToPdf, value, nameof(IsPrintToPdf)); }

        public bool AllChk
        {
            get => _allChk;
            set
            {
                // SetProperty returns true only on a real change, so the dependent notifications
                // fire just then; AreCertificateChildrenEnabled depends on AllChk, and the print
                // command's enabled state is re-queried.
                if (SetProperty(ref _allChk, value, nameof(AllChk)))
                {
                    // The certificate sub-options are editable only while All is off, so the UI
                    // must re-read this flag.
                    OnPropertyChanged(nameof(AreCertificateChildrenEnabled));
                    ((RelayCommand)PrintCmd)?.NotifyCanExecuteChanged();
                }
                    
            }
        }
        public bool RatingChk
        {
            get => _ratingChk;
            set { 
                if (SetProperty(ref _ratingChk, value, nameof(RatingChk)))
                {
                    ((RelayCommand)PrintCmd)?.NotifyCanExecuteChanged();
                }
            }
        }

        public bool PumpChk
        {
            get => _pumpChk;
            set { 
                if (SetProperty(ref _pumpChk, value, nameof(PumpChk)))
                {
                    ((RelayCommand)PrintCmd)?.NotifyCanExecuteChanged();
                }
            }
        }

        public bool SubmittalChk
        {
            get => _submittalChk;
            set { 
                if (SetProperty(ref _submittalChk, value, nameof(SubmittalChk)))
                {
                    ((RelayCommand)PrintCmd)?.NotifyCanExecuteChanged();
                }
            }
        }

        public bool OrderFormChk
        {
            get => _orderformChk;
            set { 
                if (SetProperty(ref _orderformChk, value, nameof(OrderFormChk)))
                {
                    ((RelayCommand)PrintCmd)?.NotifyCanExecuteChanged();
                }
            }
        }

        public bool SummaryChk
        {
            get => _summaryChk;
            set { 
                if (SetProperty(ref _summaryChk, value, nameof(SummaryChk)))
                {
                    ((RelayCommand)PrintCmd)?.NotifyCanExecuteChanged();
                }
            }
        }

        public bool CustomerQuoteChk
        {
            get => _customerquoteChk;
            set
            { 
                if (SetProperty(ref _customerquoteChk, value, nameof(CustomerQuoteChk)))
                {
                    ((RelayCommand)PrintCmd)?.NotifyCanExecuteChanged();
                }
            }
        }

        public bool WorksheetChk
        {
            get => _worksheetChk;
            set { 
                if (SetProperty(ref _worksheetChk, value, nameof(WorksheetChk)))
                {
                    ((RelayCommand)PrintCmd)?.NotifyCanExecuteChanged();
                }
            }
        }

        public bool DrawingsChk
        {
            get => _drawingsChk;
            set { 
                if (SetProperty(ref _drawingsChk, value, nameof(DrawingsChk)))
                {
                    ((RelayCommand)PrintCmd)?.NotifyCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Parent of the two certificate options: setting it copies the value to both children, and
        /// the children clear it again once both are off.
        /// </summary>
        public bool CertificatesChk
        {
            get => _certificatesChk;
            set
            {
                if (SetProperty(ref _certificatesChk, value, nameof(CertificatesChk)))
                {
                    // Cascading to the children is what ends the recursion. When this is set
                    // false, Wind goes false first, and Live going false then sets CertificatesChk
                    // false again. That second set is no change, so SetProperty returns false and
                    // nothing further fires.
                    WindRatingCertChk = value;
                    LiveLoadRatingCertChk = value;
                    OnPropertyChanged(nameof(AreCertificateChildrenEnabled));
                    ((RelayCommand)PrintCmd)?.NotifyCanExecuteChanged();
                }
            }
        }
        public bool WindRatingCertChk
        {
            get => _windRatingCertChk;
            set
            {
                if (SetProperty(ref _windRatingCertChk, value, nameof(WindRatingCertChk)))
                {
                    // Clears the parent once neither certificate is selected, so the parent never
                    // stays checked with both children off.
                    if ((!_windRatingCertChk) && (!_liveLoadRatingCertChk))
                    {
                        CertificatesChk = false;
                    }
                    ((RelayCommand)PrintCmd)?.NotifyCanExecuteChanged();
                }                    
            }
        }

        public bool LiveLoadRatingCertChk
        {
            get => _liveLoadRatingCertChk;
            set
            {
                if (SetProperty(ref _liveLoadRatingCertChk, value, nameof(LiveLoadRatingCertChk)))
                {
                    // Same rule as in WindRatingCertChk, so the parent clears whichever child is
                    // turned off last.
                    if ((!_windRatingCertChk) && (!_liveLoadRatingCertChk))
                    {
                        CertificatesChk = false;
                    }
                    ((RelayCommand)PrintCmd)?.NotifyCanExecuteChanged();
                }                   
            }
        }
        /// <summary>
        /// True only when All is unchecked and Certificates is checked; All already covers every
        /// report, and without Certificates there is nothing to refine.
        /// </summary>
        public bool AreCertificateChildrenEnabled => !AllChk && CertificatesChk;
        public int PrintProgressPct { get => _printProgressPct;
            set => SetProperty(ref _printProgressPct, value, nameof(PrintProgressPct)); }

        public string PrintStatus
        {
            get => _printStatus;
            set
            {
                SetProperty(ref _printStatus, value, nameof(PrintStatus));
            }
        }

        public string PrintCount
        {
            get => _printCount;
            set
            {
                SetProperty(ref _printCount, value, nameof(PrintCount));
            }
        }
        public IRelayCommand PrintCmd 
        {
            get;
            set;
        }

        public string PrintingScenarioName
        { 
            get => _printingScenarioName;
            set => SetProperty(ref _printingScenarioName, value, nameof(PrintingScenarioName));
        }

        public ObservableCollection<ScenarioItem> Scenarios
        {
            get => _scenarios;
            set => SetProperty(ref _scenarios, value, nameof(Scenarios));
        }
        /// <summary>
        /// Commands are created first so the check-box setters below can notify PrintCmd. Then the
        /// user is resolved, the temp folder is prepared and emptied, and the saved print settings
        /// are restored.
        /// </summary>
        public PrintViewModel() : base()
        {
            this.CancelCmd = new RelayCommand(this.Cancel);
            this.PrintCmd = new RelayCommand(this.Print, this.CanPrint);
            if (this.User == null)
            {
                // Falls back to the IQuanotoUser registered in the service provider when the base
                // class left User unset; CreateReportPDFs later reads its role flags and display
                // name.
                this.User = (IQuanotoUser)AppService.GetInstance().ServiceProvider.GetService(typeof(IQuanotoUser));
            }

            this.CreateTempDir();
            DirectoryInfo baseDir = new(_tempPdfDirectory);
            // Removes PDFs left in the temp folder by earlier print runs before this dialog writes
            // new ones.
            CleanUpCurrentDirectory(baseDir);

            this.AllChk = AppSettings.PrintSettings.All;
            this.IsAllUnits = AppSettings.PrintSettings.AllUnits;
            this.CustomerQuoteChk = AppSettings.PrintSettings.CustomerQuote;
            this.DrawingsChk = AppSettings.PrintSettings.Drawings;
            this.OrderFormChk = AppSettings.PrintSettings.OrderForm;
            this.IsPrintToPdf = AppSettings.PrintSettings.PrintToPdf;
            this.PumpChk = AppSettings.PrintSettings.Pump;
            this.RatingChk = AppSettings.PrintSettings.Rating;
            // Order matters here: the Certificates setter overwrites both children, so the two
            // child values assigned right after it restore their own saved state. Example:
            // Certificates saved true, Wind false, Live true gives Certificates true, Wind false,
            // Live true. With both children saved false, the Live assignment clears Certificates.
            this.CertificatesChk = AppSettings.PrintSettings.Certificates;
            this.WindRatingCertChk = AppSettings.PrintSettings.WindRatingCert;
            this.LiveLoadRatingCertChk = AppSettings.PrintSettings.LiveLoadRatingCert;
            this.IsSelectedUnit = AppSettings.PrintSettings.SelectedUnit;
            this.SubmittalChk = AppSettings.PrintSettings.Submittal;
            this.SummaryChk = AppSettings.PrintSettings.Summary;
            this.WorksheetChk = AppSettings.PrintSettings.Worksheet;

            // Initial status text shown before any print run starts.
            PrintStatus = "Initializing";
        }

        /// <summary>
        /// Only logs finalization; it releases nothing.
        /// </summary>
        ~PrintViewModel()
        {
            Log.Debug("[PrintViewModel destructor]");
        }
        /// <summary>
        /// When disposing, stops receiving messenger messages and drops references to the user, the
        /// order and the scenario and unit lists.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                IsActive = false;
                Messenger!.UnregisterAll(this);

                User = null;
                _allScenarios = null!;
                _selectedOrder = null!;
                _selectedUnits = null!;
                _listLock = null!;
            }

            base.Dispose(disposing);
        }
        public override void Cancel()
        {
            // Deletes the generated files before the dialog closes, so a cancelled dialog leaves
            // no PDFs in the temp folder.
            DirectoryInfo baseDir = new(_tempPdfDirectory);
            CleanUpCurrentDirectory(baseDir);
            base.Cancel();
        }
        /// <summary>
        /// Deletes files depth-first: it descends only into the first subdirectory returned at each
        /// level, deleting that branch's files before this directory's own files. Directories
        /// themselves are kept, and any exception from a single delete is swallowed so the
        /// remaining files are still attempted.
        /// </summary>
        private static void CleanUpCurrentDirectory(DirectoryInfo di)
        {
            if (di.GetDirectories().Length > 0)
            {
                CleanUpCurrentDirectory(di.GetDirectories().FirstOrDefault()!);
            }
            foreach (FileInfo fi in di.GetFiles().ToList())
            {
                try
                {
                    fi.Delete();
                }
                catch { }
            }
        }

        public override void Close()
        {
            base.Close();
        }

        /// <summary>
        /// True when at least one report option is set; the two certificate children count on their
        /// own, so either alone enables printing.
        /// </summary>
        private bool AreOptionsChecked()
        {
            return AllChk || RatingChk || PumpChk || SubmittalChk 
                || OrderFormChk || SummaryChk || CustomerQuoteChk || WorksheetChk 
                || CertificatesChk || WindRatingCertChk || LiveLoadRatingCertChk || DrawingsChk;
        }

        /// <summary>
        /// Can-execute predicate for PrintCmd, re-evaluated whenever a check-box setter calls
        /// NotifyCanExecuteChanged.
        /// </summary>
        private bool CanPrint()
        {
            return AreOptionsChecked();
        }

        /// <summary>
        /// Ensures the temp root exists, then creates its "Combined" subfolder if needed; a
        /// creation failure is only logged.
        /// </summary>
        private void CreatePDFOutputDir()
        {
            CreateTempDir();

            this._pdfOutputDirectory = Path.Combine(_tempPdfDirectory, "Combined");
            if (!Directory.Exists(_pdfOutputDirectory))
            {
                try
                {
                    var dir = Directory.CreateDirectory(_pdfOutputDirectory);
                    // Replaces the combined path with the normalized full name returned by the
                    // file system.
                    _pdfOutputDirectory = dir.FullName;
                }
                catch (Exception ex)
                {
                    Log.Logger.Error(ex, "[PrintViewModel]");
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. It resolves the scenarios to print, runs a pre-check for
        /// units lacking performance data, builds the report type set and user information, then
        /// per scenario requests the reports, writes the PDF and updates progress. Exceptions
        /// propagate to PrintToScreen; for example, First throws when a scenario id is not found in
        /// the order.
        /// </summary>
        private void CreateReportPDFs()
        {
            List<JobScenario> selectedScenarios = [];

            // All-units mode prints every scenario ticked in the dialog; otherwise only the
            // scenario passed to SetData is printed.
            if (this.IsAllUnits)
            {
                foreach (var si in _allScenarios)
                {
                    selectedScenarios.Add(_selectedOrder.JobScenarios.First(js => js.Id == si.Id));
                }

            }
            else
            {
                selectedScenarios.Add(_selectedOrder.JobScenarios.First(js => js.Id == _selectedScenario.Id));
            }

            var check = true;
            // Only the All, Rating and Pump reports need stored performance values, so the
            // pre-check runs only when one of those is chosen.
            if (AllChk || RatingChk || PumpChk)
            {
                if (selectedScenarios.Count > 0)
                {
                    var hasE5Units = false;
                    // All-units mode scans every non-recycled, non-deleted detail across the
                    // chosen scenarios, and selected-unit mode scans the passed units. In both
                    // cases only QUANOTO unit types are checked.
                    foreach (OrderDetail ud in (IsAllUnits
                        ? selectedScenarios.SelectMany(k => k.OrderDetails).Where(od => od.IsRecycled == 0 && od.IsDeleted == 0)
                        : _selectedUnits!).Where(od => StaticData.IsQUANOTOUnit(od.Unit_Type)))
                    {
                        // A unit whose ProductDesc yields a feature string but which has no
                        // performance values stops the whole print; one such unit is enough to
                        // abort.
                        if (FeatureStrings.FeatureString.CreateInstance(ud.ProductDesc) is not null && ud.UnitPerformanceValues.Count == 0)
                        {
                            check = false;
                            hasE5Units = true;
                            break;
                        }
                    }
                    if (hasE5Units)
                    {
                        var msgBoxSvc = (IMessageBoxService)AppService.GetInstance().ServiceProvider.GetService(typeof(IMessageBoxService))!;
                        // The message box is shown synchronously on the UI thread, because this
                        // code runs on the worker thread.
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            return msgBoxSvc!.ShowMessageBox("This order may have been imported or converted from E5.\r\nPlease run and save all units in E6 before printing reports", "Print Reports");
                        });
                    }
                }
            }

            if (!check)
            {
                // Aborting here returns no error, so Print still closes the dialog after the user
                // has seen the message.
                return;
            }

            HashSet<ReportType> types = [];

            // ReportType.All stands in for every report, so the individual flags are not added
            // alongside it.
            if (AllChk)
            {
                types.Add(ReportType.All);
            }
            else
            {
                if (OrderFormChk)
                {
                    types.Add(ReportType.OrderForm);
                }

                if (SummaryChk)
                {
                    types.Add(ReportType.Summary);
                }

                if (CustomerQuoteChk)
                {
                    types.Add(ReportType.Quote);
                }

                if (RatingChk)
                {
                    types.Add(ReportType.Rating);
                }

                if (WindRatingCertChk)
                {
                    types.Add(ReportType.WRC);
                }

                if (LiveLoadRatingCertChk)
                {
                    types.Add(ReportType.LRC);
                }
                if (PumpChk)
                {
                    types.Add(ReportType.Pump);
                }

                if (SubmittalChk)
                {
                    types.Add(ReportType.Submittal);
                }

                if (WorksheetChk)
                {
                    types.Add(ReportType.Worksheet);
                }

                if (DrawingsChk)
                {
                    types.Add(ReportType.Drawings);
                }
            }

            // Role precedence is Developer, then internal user, then pricing user; a user with
            // none of these flags is reported as Customer.
            ReportingUserRole savedRole = ReportingUserRole.Customer;
            if (User!.IsDeveloper)
            {
                savedRole = ReportingUserRole.Developer;
            }
            else if (User!.IsInternal)
            {
                savedRole = ReportingUserRole.QuanotoUser;
            }
            else if (User!.IsPricingUser)
            {
                savedRole = ReportingUserRole.Rep;
            }

            AppSettings appSettings = AppService.GetInstance().GetAppSettings()!;
            DimensionTypes dimensionTypes = DrawingService.GetDefaultDimensionTypes();
            // Adds weight dimensions to the default drawing dimension set when the Weights app
            // setting is on.
            if (appSettings.Weights)
            {
                dimensionTypes |= DimensionTypes.Weight;
            }
            ReportingUserInformation userInformation = new ()
            {
                Name = User.AuthedInfo.DisplayName,
                Role = savedRole,
                DimensionTypes = dimensionTypes
            };

            int totalScenarios = selectedScenarios.Count;
            // Loop through each scenario and create a report for it
            for (int i = 0; i < totalScenarios; i++)
            {
                // Each pass produces one combined PDF for one scenario.
                JobScenario scenario = selectedScenarios[i];
                List<OrderDetail> units;
                if (IsAllUnits)
                {
                    // All-units mode filters recycled, deleted and non-QUANOTO units itself;
                    // selected-unit mode uses the passed list as is, sorted by PriorityIndex.
                    units = [.. scenario.OrderDetails
                        .Where(d => d.IsRecycled == 0
                                 && d.IsDeleted == 0
                                 && StaticData.IsQUANOTOUnit(d.Unit_Type))];
                }
                else
                {
                    // The existing comment covers the mode difference; note that the same passed
                    // units are used for the single scenario from SetData.
                    units = [.. _selectedUnits!
                        .OrderBy(d => d.PriorityIndex)];
                }
                // Configures the progress bar values based upon scenario out of total scenarios
                int baseProgress = (i * 100) / totalScenarios;
                int scenarioProgressRange = 100 / totalScenarios;
                // Reports are requested by scenario number and by the GUIDs of the chosen units,
                // together with role, version and last-modified details.
                ReportingRequest requestData = new()
                {
                    OrderHeader = _selectedOrder,
                    SelectedJobScenarioId = scenario.ScenarioNbr,
                    SelectedOrderDetailGuids = [.. units
                        .Select(od => new Guid(od.OrderDetailGUID))],
                    UserInformation = userInformation,
                    EcatApplicationVersion = "372.1",                      // Hardcoded for all E6, does not need updated on new versions
                    EcatPricingVersion = $"{_selectedOrder!.PriceVer:f1}",
                    LastModifiedBy_Order = _repInfoOrder?.Name ?? string.Empty,
                    LastModifiedBy_Rest = _repInfoRest?.Name ?? string.Empty,
                    IsMetric = AppSettings.IsMetric,
                    Types = types
                };

                // Create the valid output file path and set up Report Service data 
                SetupOutputFilePath(scenario.Name);
                
                // Status properties are bound to the UI, so they are set through the Dispatcher
                // from this worker thread.
                Application.Current.Dispatcher.Invoke(() =>
                {
                    PrintStatus = $"Generating reports for scenario: {scenario.Name}";
                    PrintCount = "";
                });

                // Progress<T> captures the SynchronizationContext present when it is created; this
                // worker thread has none, so callbacks arrive on the thread pool and must marshal
                // to the UI themselves.
                Progress<ReportProgress> reportProgress = new((rp) =>
                {
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        // Prefixes "[n/total] " only when more than one scenario is printed, for
                        // example "[2/3] " on the second of three.
                        string currentScenario = totalScenarios > 1
                            ? $"[{i + 1}/{totalScenarios}] "
                            : "";

                        PrintStatus = $"{currentScenario}{rp.CurrentReport}";
                        PrintCount = $"({rp.Current}/{rp.Total})";

                        // Sets progress bar
                        PrintProgressPct = baseProgress + (scenarioProgressRange * rp.PercentComplete) / 100;
                    });
                });

                // Generates the reports synchronously, reporting progress through the callback
                // above.
                var rr = new ReportingService(requestData, AppService.GetInstance().GetServiceProvider()).GetReports(reportProgress);
                // An exception result stops the loop at once, so later scenarios are not printed;
                // files already written remain.
                if (rr.HasException)
                {
                    var msgBoxSvc = (IMessageBoxService)AppService.GetInstance().ServiceProvider.GetService(typeof(IMessageBoxService));
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        return msgBoxSvc!.ShowMessageBox("There were not reports to return", "Print Reports");
                    });
                    Log.Logger.Error("No reports were returned", "[PrintViewModel]");
                    return;
                }

                if (rr.HasContents)
                {
                    // The GUID suffix gives each run a new file, so an earlier PDF still open in a
                    // viewer is not overwritten.
                    File.WriteAllBytes(this._outputFilePath, rr.Contents!);
                    // If an application is associated with pdf files, open the file without a prompt.
                    var fai = new FileAssociationInfo(".pdf");
                    // Opens the PDF through the shell only when a .pdf handler is registered;
                    // otherwise the file is just left in the Combined folder.
                    if (fai.Exists)
                    {
                        var processInfo = new ProcessStartInfo
                        {
                            FileName = this._outputFilePath,
                            UseShellExecute = true,
                            Verb = "open"
                        };

                        Process.Start(processInfo);
                    }
                }
                else
                {
                    // An empty result is reported and logged, but the loop continues with the next
                    // scenario.
                    var msgBoxSvc = (IMessageBoxService)AppService.GetInstance().ServiceProvider.GetService(typeof(IMessageBoxService));
                    Application.Current.Dispatcher.Invoke(() =>
                    {
                        return msgBoxSvc!.ShowMessageBox("There were no reports to return", "Print Reports");
                    });
                    Log.Logger.Error("No reports were returned", "[PrintViewModel]");
                }

                // Fills this scenario's whole slice once it is done, for example 66 after the
                // second of three scenarios.
                Application.Current.Dispatcher.Invoke(() => PrintProgressPct = baseProgress + scenarioProgressRange);
            }

            // Ensures the bar ends at 100, since the integer slices can sum to less (3 × 33 = 99).
            this.PrintProgressPct = 100;
        }

        private void CreateTempDir()
        {
            // Path.GetTempPath returns a path ending in a separator, so plain concatenation yields
            // an "ECAT" folder directly under the temp directory.
            this._tempPdfDirectory = Path.GetTempPath() + "ECAT";
            if (!Directory.Exists(_tempPdfDirectory))
            {
                try
                {
                    var dir = Directory.CreateDirectory(_tempPdfDirectory);
                    // Only a newly created folder gets its path normalized; an existing one keeps
                    // the concatenated path, and a failure is only logged.
                    _tempPdfDirectory = dir.FullName;
                }
                catch (Exception ex)
                {
                    Log.Logger.Error(ex, "[PrintViewModel]");
                }
            }
        }

        /// <summary>
        /// Async void command handler. It marks the dialog busy, snapshots the ticked scenarios,
        /// runs PrintToScreen on a separate STA thread and awaits it without blocking the UI. It
        /// then shows any error and closes the dialog.
        /// </summary>
        private async void Print()
        {
            this.IsBusy = true;
            this.PrintProgressPct = 0;
            this.PrintStatus = "";

            Result? result = null;
            try
            {
                // Taken on the UI thread before the worker starts, so later changes to the list
                // cannot affect this run.
                _allScenarios = [.. Scenarios.Where(s => s.IsSelected)];
                // Used as a completion signal: the first wait takes the only slot, so the second
                // wait finishes only when the worker releases it after printing and saving
                // settings.
                var ss = new SemaphoreSlim(1);
                await ss.WaitAsync();
                var thread = new Thread(() =>
                {
                    result = this.PrintToScreen();
                    this.PrintCompleted();
                    ss.Release();
                });
                // The worker is set to a single-threaded apartment before Start, which is the only
                // point where this can be set.
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                await ss.WaitAsync();
            }
            finally
            {
                // IsBusy is cleared even if starting the thread throws.
                this.IsBusy = false;
            }
            // Only a failure reported by PrintToScreen shows a message; an abort inside
            // CreateReportPDFs has already informed the user.
            if (result is not null && result.IsError)
            {
                ShowErrorMessage(result);
            }
            // The dialog closes after every run, whether it succeeded or failed.
            this.Close();
        }

        /// <summary>
        /// Writes the current check-box and mode choices back to AppSettings.PrintSettings so the
        /// next dialog starts with them; this runs on the worker thread after each print attempt.
        /// </summary>
        private void PrintCompleted()
        {
            AppSettings.PrintSettings.All = this.AllChk;
            AppSettings.PrintSettings.AllUnits = this.IsAllUnits;
            AppSettings.PrintSettings.CustomerQuote = this.CustomerQuoteChk;
            AppSettings.PrintSettings.Drawings = this.DrawingsChk;
            AppSettings.PrintSettings.OrderForm = this.OrderFormChk;
            AppSettings.PrintSettings.PrintToPdf = this.IsPrintToPdf;
            AppSettings.PrintSettings.Pump = this.PumpChk;
            AppSettings.PrintSettings.Rating = this.RatingChk;
            AppSettings.PrintSettings.Certificates = this.CertificatesChk;
            AppSettings.PrintSettings.WindRatingCert = this.WindRatingCertChk;
            AppSettings.PrintSettings.LiveLoadRatingCert = this.LiveLoadRatingCertChk;
            AppSettings.PrintSettings.SelectedUnit = this.IsSelectedUnit;
            AppSettings.PrintSettings.Submittal = this.SubmittalChk;
            AppSettings.PrintSettings.Summary = this.SummaryChk;
            AppSettings.PrintSettings.Worksheet = this.WorksheetChk;
        }
        /// <summary>
        /// Wraps CreateReportPDFs and turns any exception into an error Result, logging it, so the
        /// worker thread itself never throws.
        /// </summary>
        private Result PrintToScreen()
        {
            Result result = new(false, null);

            try
            {
                // Printing proceeds when any scenario is ticked or any unit was passed in. The
                // non-empty check in SetData means the second condition holds whenever SetData
                // accepted the data.
                if (_allScenarios.Count > 0 || _selectedUnits.Count > 0)
                {
                    this.CreateReportPDFs();
                }
                else
                {
                    result.IsError = true;
                    result.Title = "E6 Error";
                    result.Message = "No units selected to print. Please select at least one unit to print.";
                }
            }
            catch (Exception ex)
            {
                Log.Error(ex, "[PrintViewModel]");
                result.IsError = true;
                result.Title = "Print Report Error";
                result.Message = "Error generating report - Contact ECat support";
                result.Error = ex;
            }

            return result;
        }

        /// <summary>
        /// Accepts only a PrintInfo that has an order and at least one selected unit; anything else
        /// is passed straight to the base class. It records the selection, lists printable
        /// scenarios, looks up who last modified the order and preselects the first scenario.
        /// </summary>
        public override void SetData(object data)
        {
            if (data is PrintInfo info && info.OrderHeader != null && info.SelectedUnits.Count > 0)
            {
                // Points the reporting service at the current data context's database location
                // before any report is requested.
                ReportingService.QuanotoEcatDbFileLocation = DataService.EcatDataContext!.URI;

                _selectedOrder = info.OrderHeader;
                _selectedUnits = info.SelectedUnits;
                // First throws when the order has no scenario with the given id.
                _selectedScenario = _selectedOrder.JobScenarios.First(js => js.Id == info.SelectedScenarioId);
                PrintingScenarioName = _selectedScenario?.Name;

                foreach (var js in _selectedOrder.JobScenarios)
                {
                    // A scenario is offered only when it is not recycled and has at least one
                    // non-recycled detail.
                    if (js.IsRecycled == 0)
                    {
                        if (js.OrderDetails.Any(od => od.IsRecycled == 0))
                            Scenarios.Add(new ScenarioItem(js.Name, js.Id));
                    }
                }
                var changeIdResult = DialogViewModelBase.OrderRepo.GetLastOrderChangeId(_selectedOrder.Id);
                var newResult = DialogViewModelBase.OrderRepo.GetLastOrderHistoryChange(_selectedOrder.Id);
                // A positive ResultCode means the lookup succeeded and Result holds the contact id
                // as a string; otherwise Result may be an exception, which is only logged.
                if (changeIdResult.ResultCode > 0)
                {
                    var result = changeIdResult.Result as string;
                    if (!string.IsNullOrEmpty(result))
                    {
                        // Find the User in the contact records
                        var lastUpdatedBy = StaticData.RepContactRecords.FirstOrDefault(r => r.ContactId == result);
                        if (lastUpdatedBy is not null)
                        {
                            _repInfoOrder = lastUpdatedBy;
                        }
                    }
                }
                else
                {
                    if (changeIdResult.Result is Exception ex)
                    {
                        Log.Error(ex, "[PrintViewModel]");
                    }
                }

                // On success, Result is the latest OrderChangeHistory, and its UserId is matched
                // against the rep contacts.
                if (newResult.ResultCode > 0)
                {
                    var result = newResult.Result as OrderChangeHistory;
                    var lastUpdatedBy = StaticData.RepContactRecords.FirstOrDefault(r => r.ContactId == result!.UserId);
                    if (lastUpdatedBy is not null)
                    {
                        _repInfoRest = lastUpdatedBy;
                    }
                }
                else
                {
                    if (newResult.Result is Exception ex)
                    {
                        Log.Error(ex, "[PrintViewModel]");
                    }
                }

                // Preselects the first printable scenario, so all-units mode has at least one
                // scenario ticked by default.
                if (Scenarios.Count > 0)
                {
                    Scenarios[0].IsSelected = true;
                }
            }

            base.SetData(data);
        }

        /// <summary>
        /// Builds a unique PDF path in the Combined folder from the scenario name made file-safe
        /// plus a new GUID, for example "Main-&lt;guid&gt;.pdf".
        /// </summary>
        private void SetupOutputFilePath(string scenarioName)
        {
            this.CreatePDFOutputDir();
            string fileName = ReportService.CreateValidFileName(scenarioName);
            this._outputFilePath = Path.Combine(this._pdfOutputDirectory, $"{fileName}-{Guid.NewGuid()}.pdf");
        }
    }

}
