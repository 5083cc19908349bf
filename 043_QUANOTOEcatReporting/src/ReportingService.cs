/*
 * Validates a reporting request, opens the databases it needs, fills each selected unit with
 * feature, controls and pricing details, then renders the requested reports and merges them into
 * one PDF. The constructor checks the request and builds the repositories and, when needed, a
 * drawing service. GetReports runs Initialize once; it builds the order and unit models, loads
 * details either in sequence on shared repositories or in parallel on per-unit ones, closes the
 * shared QuanotoEcat repository, and throws if any detail recorded a failure. Order-level reports
 * come first, then each detail's reports. The database path is one static value shared by all
 * instances.
 */
using System.Collections.Frozen;
using System.Diagnostics;
using System.Text;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.DataAccess.Repository.Factories;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Drawing;
using QUANOTO.Platform.Drawing.Model;
using QUANOTO.Unit.Services;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.Unit.Services.Interfaces;

using PlatformReporting = QUANOTO.Platform.Reporting;

namespace QUANOTO.Ecat.Reporting;

/// <summary>
/// This class encapsulates most/all the functionality for generating a collection of report files given order, scenario ,etc data passed in via a <see cref="ReportingRequest"/>.
/// Basic usage:
/// <para>... var service = new ReportingService(request);</para>
/// <para>... var results = service.GetReports();</para>
/// </summary>
public class ReportingService
{
    #region Properties (3)

    /// <summary>
    /// One path shared by every instance and used whenever repositories are opened. The initializer
    /// writes the backing field directly, so the default skips the setter's checks and its logger
    /// setup. The setter rejects blank input, normalizes to a full path and requires the file to
    /// exist. A failed check throws and leaves the stored path unchanged. After a successful change
    /// the static logger is rebuilt to write into a "Reporting" folder beside the database file.
    /// </summary>
    public static string QuanotoEcatDbFileLocation
    {
        get => field;
        set
        {
            lock(QuanotoEcatDbLock)
            {
                // Whitespace-only text is also rejected, with the same ArgumentNullException.
                if(string.IsNullOrWhiteSpace(value)) { throw new ArgumentNullException(nameof(QuanotoEcatDbFileLocation)); }
                // This compares before normalizing. The exact stored full path returns at once,
                // skipping the file check and the logger rebuild. An equivalent relative path goes
                // on and is stored again.
                if(value == QuanotoEcatDbFileLocation) { return; }
                value = Path.GetFullPath(value);
                if(!File.Exists(value)) { throw new FileNotFoundException($"'{value}' is an invalid filepath"); }
                field = value;
            }

            // Runs after the lock is released and uses the normalized path, so the log folder sits
            // next to the file that passed the existence check.
            var directory = Path.GetDirectoryName(value)!;
            Static.Logger = Static.CreateLogger(Path.Combine(directory, "Reporting"), "reporting");
        }
    } = Static.DefaultQuanotoEcatDbLocation;

    #endregion Properties

    #region Fields (4)

    /// <summary>
    /// Serializes the setter's compare, check and assign across threads. Being static, it is one
    /// lock for all instances.
    /// </summary>
    private static readonly Lock QuanotoEcatDbLock = new();

    /// <summary>
    /// Internal copy of the verified request; every Needs* switch read below comes from it.
    /// </summary>
    private readonly ReportingRequestInternal Request;
    /// <summary>
    /// Built only when the request needs drawings. The drawing and certificate methods dereference
    /// it with ! and rely on that flag.
    /// </summary>
    private readonly DrawingService? SvcDrawing;
    /// <summary>
    /// Set only by the public constructor; the internal constructor leaves it null.
    /// </summary>
    private readonly IServiceProvider? SvcProvider;
    private readonly ReportingServiceRepos Repos;
    /// <summary>
    /// Optional logger from the host's ILoggerFactory. Every error is also written to
    /// Static.Logger, so this is an extra copy for the caller.
    /// </summary>
    private readonly ILogger? UserLogger;
    private readonly bool IsMetric;
    /// <summary>
    /// Replaced on each GetReports call and read by UpdateProgress.
    /// </summary>
    private IProgress<ReportProgress>? ProgressReporter;
    /// <summary>
    /// When true, Initialize loads feature details one unit at a time on the shared repositories,
    /// whatever the unit count.
    /// </summary>
    internal bool ForceSynchronous = false;
    /// <summary>
    /// Set only at the end of a successful Initialize. A run that throws leaves it false, so a
    /// later call repeats the whole pass.
    /// </summary>
    private bool Initialized = false;

    #endregion Fields

    #region Constructors (2)

    /// <exception cref="ReportException"/>
    public ReportingService(ReportingRequest request, IServiceProvider? serviceProvider = null)
    {
        // Created before verification so that request errors can also reach the host's log.
        UserLogger = serviceProvider?.GetService<ILoggerFactory>()?.CreateLogger<ReportingService>();

        // Any verification message fails construction. All messages are joined one per line into
        // the logs, while the thrown ReportException carries only a generic text.
        var errors = request.VerifyRequest();
        if(errors.Count > 0)
        {
            var errorsStr = string.Join('\n', errors);
            Static.Logger.Error("Encountered the following errors when verifying the report request:\n{Message}", errorsStr);
            UserLogger?.LogError("Encountered the following errors when verifying the report request:\n{Message}", errorsStr);
            throw new ReportException("Unexpected error while generating reports, please contact ECat support");
        }
        Request = new(request);
        IsMetric = Request.IsMetric;

        SvcProvider = serviceProvider;
        // Opens the databases the request needs at construction time; the feature-detail pass in
        // Initialize closes the shared QuanotoEcat repository afterwards.
        Repos = GetRepos(Request, QuanotoEcatDbFileLocation, SvcProvider);

        // The drawing service gets the user's dimension types, the unit system and the performance
        // DAO. The DAO is null when the request does not need the performance database.
        if(Request.NeedsDrawingService)
        {
            var dims = Request.UserInformation.DimensionTypes;
            SvcDrawing = new DrawingService(dims, Request.IsMetric, Repos.Performance);
        }
    }
    /// <summary>
    /// Used by the static single-report helpers. SvcProvider is never assigned here, so it is null
    /// on the next lines: GetRepos receives no provider and UserLogger stays null. Passing repos
    /// skips opening the databases.
    /// </summary>
    internal ReportingService(ReportingRequestInternal request, ReportingServiceRepos? repos = null)
    {
        Request = request;
        IsMetric = Request.IsMetric;
        Repos = repos ?? GetRepos(Request, QuanotoEcatDbFileLocation, SvcProvider);
        UserLogger = SvcProvider?.GetService<ILoggerFactory>()?.CreateLogger<ReportingService>();

        if(Request.NeedsDrawingService)
        {
            var dims = Request.UserInformation.DimensionTypes;
            SvcDrawing = new DrawingService(dims, Request.IsMetric, Repos.Performance);
        }
    }

    #endregion Constructors

    #region Methods (21)

    /// <summary>
    /// Runs on the thread pool with isSynchronous false, so the call opens and closes its own
    /// repositories instead of sharing Repos across threads.
    /// </summary>
    private Task UpdateFeatureOptionsAsync(OrderDetailModel od) => Task.Run(() => UpdateFeatureOptions(od, isSynchronous: false));
    /// <summary>
    /// Loads unit details and pricing for one order detail. Failures are never thrown; they are
    /// stored on the detail's exception properties and logged, and Initialize gathers them
    /// afterwards. In the asynchronous case a private repository set is opened first. Its
    /// QuanotoEcat repository is closed on both the failure return and the normal end.
    /// </summary>
    private void UpdateFeatureOptions(OrderDetailModel od, bool isSynchronous = true)
    {
        var repos = Repos;
        if(!isSynchronous)
        {
            repos = GetRepos(Request, QuanotoEcatDbFileLocation, SvcProvider);
        }

        // && binds tighter than ||, so this reads (feature-string details needed and BaseOptions
        // missing) or (controls needed and Controls missing). A detail whose data is already
        // present skips the lookup.
        if(Request.NeedsFeatureStringDetails && od.UnitDetails.BaseOptions == null || Request.NeedsControlsDetails && od.UnitDetails.Controls == null)
        {
            var svcUnitDetails = new UnitDetailsService(od, repos);
            try
            {
                svcUnitDetails.UpdateUnitDetails();
            }
            catch(Exception ex)
            {
                // After this failure the method returns, so pricing is skipped. The private
                // repository is closed first so it is not left open.
                od.ExceptionFeatureOptions = new ReportException($"Unable to retrieve {nameof(OrderDetailModel.UnitDetails)} for {nameof(OrderDetailModel.OrderDetail)} {od.ProductDescription} ({od.GuidStr})", ex);
                Static.Logger.Error("Error updating unit details [{Method}] ({ProductDescription}):\n{Exception}", nameof(UpdateFeatureOptions), od.ProductDescription, ex);
                UserLogger?.LogError("Error updating unit details [{Method}] ({ProductDescription}):\n{Exception}", nameof(UpdateFeatureOptions), od.ProductDescription, ex);
                if(!isSynchronous)
                {
                    repos.QuanotoEcat?.Close();
                }
                return;
            }

            // Relies on UpdateUnitDetails having filled BaseOptions, FeatureOptions and Controls.
            // Absent control terminal or controller sections become empty lists rather than null.
            od.UnitModel.BaseOptions = od.UnitDetails.BaseOptions.Values.ToList();
            od.UnitModel.FeatureOptions = od.UnitDetails.FeatureOptions.Values.ToList();
            od.UnitModel.UnitControlTerminals = od.UnitDetails.Controls.ControlTerminal?.UnitControlDetails ?? [];
            od.UnitModel.VfdControlTerminals = od.UnitDetails.Controls.ControlTerminal?.VfdControlDetails ?? [];
            od.UnitModel.ControllerComponents = od.UnitDetails.Controls.Controller?.Details ?? [];
        }

        // Pricing runs even when unit details were already present and the lookup above was
        // skipped. A pricing failure is recorded on its own property and does not undo the unit
        // details.
        if(Request.NeedsFeaturePricingDetails)
        {
            try
            {
                var pricingSvc = new PricingService(repos);
                pricingSvc.AddTotalPricing(od);
                PricingService.UpdateFeaturePricing(od);
            }
            catch(Exception ex)
            {
                od.ExceptionFeatureOptionPricing = new ReportException($"Unable to retrieve feature pricing for {nameof(OrderDetailModel.OrderDetail)} {od.ProductDescription} ({od.GuidStr})", ex);
                Static.Logger.Error("Error pricing unit features [{Method}] ({ProductDescription}):\n{Exception}", nameof(UpdateFeatureOptions), od.ProductDescription, ex);
                UserLogger?.LogError("Error pricing unit features [{Method}] ({ProductDescription}):\n{Exception}", nameof(UpdateFeatureOptions), od.ProductDescription, ex);
            }
        }

        // In the synchronous case the shared repository stays open here; Initialize closes it
        // after all details are done.
        if(!isSynchronous)
        {
            repos.QuanotoEcat?.Close();
        }
    }

    /// <summary>
    /// Builds the order and unit models and populates the feature details required by the requested reports.
    /// </summary>
    internal void Initialize()
    {
        // GetReports and each single-report method call this, and only the first successful call
        // does the work.
        if(Initialized) { return; }

        // Stored on the header so the order-level reports can read it through OrderModel.
        Request.OrderHeader.OrderModel = new OrderModel(Request.OrderHeader, Request.SelectedJobScenario);

        // Every unit gets its model before details load, because UpdateFeatureOptions writes lists
        // into od.UnitModel.
        foreach(var od in Request.SelectedOrderDetails_Unit)
        {
            od.UnitModel = new(od);
        }

        if(Request.NeedsFeatureDetails)
        {
            // The parallel path starts above 10 units: 11 selected units go through ForEachAsync,
            // while 10 or fewer run in sequence. The caller blocks on the result, so Initialize
            // stays synchronous either way.
            if(!ForceSynchronous && Request.SelectedOrderDetails_Unit.Count > 10)
            {
                ExTask.ForEachAsync(Request.SelectedOrderDetails_Unit, UpdateFeatureOptionsAsync, 10).GetAwaiter().GetResult();
            }
            else
            {
                // Sequential loading uses the shared Repos for every unit.
                Request.SelectedOrderDetails_Unit.ForEach(d => UpdateFeatureOptions(d, true));
            }
        }

        // Closes the shared QuanotoEcat repository after the lookups; a failure while closing is
        // ignored so that it cannot hide the errors gathered below.
        try
        {
            Repos.QuanotoEcat?.Close();
        }
        catch { }

        // Checks all selected details, not only units, so a split lookup failure on any detail
        // also stops report generation.
        var errOds = Request.SelectedOrderDetails.Where(d => d.HasException).ToList();
        if(errOds.Count > 0)
        {
            // The capacity is only a starting size; one detail can add up to three exceptions.
            var errs = new List<Exception>(errOds.Count);
            foreach(var od in errOds)
            {
                if(od.HasExceptionFeatureOptions) { errs.Add(od.ExceptionFeatureOptions); }
                if(od.HasExceptionFeatureOptionPricing) { errs.Add(od.ExceptionFeatureOptionPricing); }
                if(od.HasExceptionSplitLookup) { errs.Add(od.ExceptionSplitLookup); }
            }
            var sbMessage = new StringBuilder(errs.Count * 128);
            sbMessage.AppendLine("Unexpected errors occurred while populating required information for reports");
            // The message is one header line followed by each exception's full text with trailing
            // whitespace trimmed, so inner exceptions are kept.
            sbMessage.AppendLines(errs.Select(e=>e.ToString().TrimEnd()));
            throw new ReportException(sbMessage.ToString());
        }

        Initialized = true;
    }

    /// <summary>
    /// Uses the <see cref="FeatureString"/> of the specified <see cref="OrderDetailModel"/> along with the <see cref="UnitPerformanceValuesModel"/> of the <see cref="UnitModel"/> to generate a rating report.<b/>Regular units only (For now).
    /// </summary>
    /// <param name="od"></param>
    /// <returns></returns>
    public ReportFile GetPlatformReports(OrderDetailModel od)
    {
        // Preconditions checked only in debug builds: the detail is a unit, it is not a split
        // condensing unit, and a performance DAO exists when ratings are needed.
        Debug.Assert(od.IsUnit, "od.IsUnit");
        Debug.Assert(!od.IsSplitCondensingUnit, "!od.IsSplitCondensingUnit");
        if(Request.NeedsUnitRating)
        {
            Debug.Assert(Repos.Performance is not null, "Repos.Performance is not null");
        }

        // The second feature string and tag describe the paired half of a split system. For a
        // single unit they may be null despite the ! operators.
        var req = new PlatformReporting.ReportingRequest()
        {
            Fs1 = od.FeatureString!,
            Tag1 = od.Tag,

            Fs2 = od.FeatureString2!,
            Tag2 = od.Tag2,

            PerformanceValues = od.PerformanceValues,

            SupplyFanData = od.SupplyFan?.Data,
            ReturnFanData = od.ReturnFan?.Data,
            ExhaustFanData = od.ExhaustFan?.Data,
            EcatApplicationVersion = Request.EcatApplicationVersion,

            Job = new()
            {
                Name = Request.OrderHeader.OrderHeader.JobName,
                Number = Request.OrderHeader.JobNumber,
                ScenarioName = Request.SelectedJobScenario.Name,
                LastModifiedBy = Request.OrderHeader.LastModifiedBy,
                LastModifiedDateTime = Request.OrderHeader.LastModifiedDateTime,
            },
            User = new()
            {
                Name = Request.UserInformation.Name,
                Role = Request.PlatformRole,
                DimensionTypes = Request.UserInformation.DimensionTypes
            },

            Types = Request.PlatformTypes,

            IsMetric = IsMetric
        };

        // The platform service shares this instance's performance DAO rather than opening its own.
        var svc = new PlatformReporting.ReportingService(req, Repos.Performance);
        var results = svc.GetReports();
        // A platform failure is logged but not thrown, and the returned file still wraps whatever
        // contents the result carries. For a split pair the log names both halves, for example "A
        // + B".
        if(results.HasException)
        {
            var prodDesc1 = od.ProductDescription;
            var prodDesc2 = od.ProductDescription2;
            var finalProdDesc = string.IsNullOrWhiteSpace(prodDesc2) ? prodDesc1 : prodDesc1 + " + " + prodDesc2;
            Static.Logger.Error("Error generating performance reports [{Method}] ({ProductDescription}):\n{Exception}", nameof(GetPlatformReports), finalProdDesc, results.Exception);
            UserLogger?.LogError("Error generating performance reports [{Method}] ({ProductDescription}):\n{Exception}", nameof(GetPlatformReports), finalProdDesc, results.Exception);
        }
        return new ReportFile(results.Contents, ReportFileType.Pdf);
    }

    /// <summary>
    /// Does nothing when the caller passed no progress reporter.
    /// </summary>
    private void UpdateProgress(int current, int total, string status)
    {
        ProgressReporter?.Report(new()
        {
            Current = current,
            Total = total,
            CurrentReport = status
        });
    }

    /// <summary>
    /// Generates all requested reports and combines them into a single PDF.
    /// </summary>
    public ReportingRequestResult GetReports(IProgress<ReportProgress>? progress = null)
    {
        ProgressReporter = progress;

        Initialize();

        // This count must mirror the generation loop below step for step so that Current ends at
        // Total. Example: order form and summary requested, two units each with platform reports
        // and drawings, and one curb with drawings gives 2 + 2 × 2 + 1 = 7 steps.
        var total = 0;
        if(Request.NeedsOrderForm) { ++total; }
        if(Request.NeedsOrderSummary) { ++total; }
        if(Request.NeedsCustomerQuote) { ++total; }
        foreach(var od in Request.SelectedOrderDetails.Where(d => !d.IsSplitCondensingUnit))
        {
            if(od.IsUnit)
            {
                if(Request.NeedsPlatformReports) { ++total; } // performance report
                // One step covers both, since one call below builds the submittal and the controls
                // report together.
                if(Request.NeedsUnitSubmittal || Request.NeedsControls) { ++total; } // unit submittal or control terminals/components
                if(Request.NeedsUnitWorksheet) { ++total; } // unit worksheet
                if(Request.NeedsDrawings) { ++total; }
                if(Request.NeedsWindRating) { ++total; }
                if(Request.NeedsLiveLoadRating) { ++total; }
            }
            else if(od.IsCurb || od.IsAccessory)
            {
                if(Request.NeedsDrawings) { ++total; }
            }
        }

        var current = 0;
        // Only an initial capacity for the file list. Three report types and five units give 4 +
        // 15 = 19, and the list grows past that if needed.
        var shared = 4 + Request.Types.Count * Request.SelectedOrderDetails_Unit.Count; // 3 common reports (order form, order summary and customer quote) + 1 per report type per unit
        var files = new List<ReportFile>(shared);

        // The order in which files are added is the page order of the combined PDF: order form,
        // order summary, customer quote, then each detail's reports.
        if(Request.NeedsOrderForm)
        {
            UpdateProgress(++current, total, "Order Form");
            // These calls run Initialize again, which returns at once, and each adds its report to
            // OrderHeader.Reports.
            var result = GetOrderFormReport();
            var pdf = result.ToFile();
            files.Add(pdf);
        }

        if(Request.NeedsOrderSummary)
        {
            UpdateProgress(++current, total, "Order Summary");
            var result = GetOrderSummaryReport();
            var pdf = result.ToFile();
            files.Add(pdf);
        }

        if(Request.NeedsCustomerQuote)
        {
            UpdateProgress(++current, total, "Customer Quote");
            var result = GetCustomerQuoteReport();
            var pdf = result.ToFile();
            files.Add(pdf);
        }

        foreach(var od in Request.SelectedOrderDetails)
        {
            // Split handling in the calls below reaches the paired half through SplitChild or the
            // second feature string instead.
            if(od.IsSplitCondensingUnit) { continue; } // ignore this fella, we're good

            if(od.IsUnit && Request.NeedsPlatformReports)
            {
                UpdateProgress(++current, total, "Platform Reports - " + od.Tag);
                var pdf = GetPlatformReports(od);
                files.Add(pdf);
            }

            // Wind and live-load steps reuse the platform label. A failed certificate returns null
            // and adds no file, but the step still counts toward Total.
            if(od.IsUnit && Request.NeedsWindRating)
            {
                UpdateProgress(++current, total, "Platform Reports - " + od.Tag);
                var pdf = GetWindRatingCertificates(od);
                if(pdf != null) { files.Add(pdf); }
            }

            if(od.IsUnit && Request.NeedsLiveLoadRating)
            {
                UpdateProgress(++current, total, "Platform Reports - " + od.Tag);
                var pdf = GetLiveLoadRatingCertificates(od);
                if(pdf != null) { files.Add(pdf); }
            }

            if(od.IsUnit && (Request.NeedsUnitSubmittal || Request.NeedsControls))
            {
                UpdateProgress(++current, total, "Unit Submittal - " + od.Tag);
                // An empty list comes back when feature options failed for this unit; the step
                // still counts.
                var pdfs = GetUnitSubmittalsAndOrControlsReports(od);
                files.AddRange(pdfs);
            }

            if(od.IsUnit && Request.NeedsUnitWorksheet)
            {
                UpdateProgress(++current, total, "Unit Worksheet - " + od.Tag);
                var pdfs = GetUnitWorksheetReports(od);
                files.AddRange(pdfs);
            }

            // Drawings are the last item for each detail, after all its other reports.
            if(!Request.NeedsDrawings) { continue; }

            if(od.IsUnit)
            {
                UpdateProgress(++current, total, "Unit Drawings - " + od.Tag);
                var pdf = GetUnitDrawingPackage(od);
                if(pdf != null) { files.Add(pdf); }
            }
            else if(od.IsCurb || od.IsAccessory)
            {
                // Accessories are labelled by part number and curbs by product description, the
                // same text GetAccessoryDrawing uses for the lookup.
                var desc = od.IsAccessory ? od.PartNumber : od.ProductDescription;
                UpdateProgress(++current, total, "Accessory Drawing - " + desc);
                var pdf = GetAccessoryDrawing(od);
                if(pdf != null) { files.Add(pdf); }
            }
        }

        // With no files the result holds an empty byte array rather than null.
        ReportFile? combined = null;
        if(files.Count > 0)
        {
            combined = PdfService.CombinePdfs(files, "combined.pdf");
        }

        // Only the combined bytes are returned. Errors from individual reports were logged or
        // thrown earlier, not stored here.
        var requestResult = new ReportingRequestResult()
        {
            Contents = combined?.Contents ?? []
        };
        return requestResult;
    }

    /// <summary>
    /// Might return null, this method doesn't not verify whether or not the request has applicable units.
    /// </summary>
    /// <param name="od"></param>
    /// <returns></returns>
    internal ReportFile? GetUnitDrawingPackage(OrderDetailModel od)
    {
        // There are three cases. A split air handler that can be rated gets a paired drawing of
        // both halves. Any other unit except a split condensing unit gets a single drawing,
        // including a split air handler that cannot be rated. A split condensing unit leaves pdf
        // null and returns null.
        var oh = od.Parent;
        DrawingFile? pdf = null;
        if(od.IsSplitAirHandler && od.CanGetUnitRating)
        {
            var auxInfo1 = new AuxInfo()
            {
                UnitTag = od.Tag,
                JobName = oh.OrderHeader.JobName,
                ScenarioName = oh.JobScenario?.Name ?? string.Empty,
                RepName = oh.Rep1?.Name ?? string.Empty,
                EcatVersionNumber = od.Parent.AppVersion
            };
            // Labels the second half of the pair with Tag2; the remaining fields follow the first
            // block.
            var auxInfo2 = new AuxInfo()
            {
                UnitTag = od.Tag2,
                JobName = oh.JobName,
                ScenarioName = oh.JobScenario?.Name ?? string.Empty,
                RepName = oh.Rep1?.Name ?? string.Empty,
                EcatVersionNumber = od.Parent.AppVersion
            };

            var suctionLineFlow = SplitSystemSuctionLineFlow.NotSet;
            // Suction flow stays NotSet when there is no line sizing data or when
            // IsSuctionFlowUp is null.
            if(!string.IsNullOrWhiteSpace(od.OrderDetail.LineSizeData))
            {
                var lsd = Static.Deserialize<SplitLineSizingData>(od.OrderDetail.LineSizeData);
                if(lsd.PipingInput?.IsSuctionFlowUp is bool isIt)
                {
                    suctionLineFlow = isIt ? SplitSystemSuctionLineFlow.Up : SplitSystemSuctionLineFlow.Down;
                }
            }
            // Requires SvcDrawing, which exists only when the request set NeedsDrawingService.
            pdf = SvcDrawing!.GetDrawingsAsPdf(od.FeatureString!, od.FeatureString2!, auxInfo1, auxInfo2, suctionLineFlow);
        }
        else if(!od.IsSplitCondensingUnit)
        {
            var auxInfo = new AuxInfo()
            {
                UnitTag = od.Tag,
                JobName = oh.OrderHeader.JobName,
                ScenarioName = oh.JobScenario?.Name ?? string.Empty,
                RepName = oh.Rep1?.Name ?? string.Empty,
                EcatVersionNumber = od.Parent.AppVersion
            };
            pdf = SvcDrawing!.GetDrawingsAsPdf(od.FeatureString!, auxInfo);
        }
        
        // A drawing with no contents is treated the same as no drawing.
        if(pdf != null && pdf.HasContents)
        {
            return new ReportFile("Drawings.pdf", pdf.Contents, ReportFileType.Pdf);
        }
        return null;
    }
    /// <summary>
    /// Split units pass their own feature string and SplitChild's. Any exception is written to
    /// Trace and the static log, not UserLogger, and the method returns null. Unlike the drawing
    /// methods, a non-null result is wrapped without checking its contents.
    /// </summary>
    internal ReportFile? GetWindRatingCertificates(OrderDetailModel od)
    {
        DrawingFile? pdf;
        try
        {
            if(od.IsSplit)
            {
                pdf = SvcDrawing!.GetWindRatingCertificate(od.FeatureString!, od.SplitChild!.FeatureString!);
            }
            else
            {
                pdf = SvcDrawing!.GetWindRatingCertificate(od.FeatureString!);
            }
        }
        catch(Exception ex)
        {
            Trace.TraceError($"Unable to generate wind rating certificate(s). Exception: {ex}");
            Static.Logger.Error("{Method}: {Exception}", nameof(GetWindRatingCertificates), ex);
            pdf = null;
        }

        ReportFile? file = null;
        if(pdf != null)
        {
            file = new ReportFile("WindRatingCertificate.pdf", pdf.Contents, ReportFileType.Pdf);
        }
        return file;
    }
    /// <summary>
    /// Same pattern as the wind certificates: both feature strings for a split unit, with
    /// exceptions logged and turned into null.
    /// </summary>
    internal ReportFile? GetLiveLoadRatingCertificates(OrderDetailModel od)
    {
        DrawingFile? pdf;
        try
        {
            if(od.IsSplit)
            {
                pdf = SvcDrawing!.GetLiveLoadRatingCertificate(od.FeatureString!, od.SplitChild!.FeatureString!);
            }
            else
            {
                pdf = SvcDrawing!.GetLiveLoadRatingCertificate(od.FeatureString!);
            }
        }
        catch (Exception ex)
        {
            Trace.TraceError($"Unable to generate live-load rating certificate(s). Exception: {ex}");
            Static.Logger.Error("{Method}: {Exception}", nameof(GetLiveLoadRatingCertificates), ex);
            pdf = null;
        }

        ReportFile? file = null;
        if (pdf != null)
        {
            file = new ReportFile("LiveLoadRatingCertificate.pdf", pdf.Contents, ReportFileType.Pdf);
        }
        return file;
    }

    /// <summary>
    /// A blank part number or description returns null without calling the drawing service.
    /// </summary>
    internal ReportFile? GetAccessoryDrawing(OrderDetailModel od)
    {
        DrawingFile? pdf = null;
        var desc = od.IsAccessory ? od.PartNumber : od.ProductDescription;
        if(!string.IsNullOrWhiteSpace(desc))
        {
            // The catch rethrows unchanged, so a drawing failure here propagates out of
            // GetReports, unlike in the certificate methods.
            try
            {
                pdf = SvcDrawing!.GetAccessoryDrawingAsPdf(desc);
            }
            catch
            {
                throw;
            }
        }

        if(pdf != null && pdf.HasContents)
        {
            return new ReportFile("Accessory.pdf", pdf.Contents, ReportFileType.Pdf);
        }
        return null;
    }

    /// <summary>
    /// Builds a fresh service through the internal constructor, which opens a new repository set
    /// without a provider, then renders one report to PDF bytes. Any exception, including a
    /// constructor or Initialize failure, is returned in Exception with null Contents instead of
    /// being thrown.
    /// </summary>
    internal static ReportingRequestResult GetCustomerQuoteReport(ReportingRequestInternal request)
    {
        var result = new ReportingRequestResult();
        try
        {
            var svc = new ReportingService(request);
            var report = svc.GetCustomerQuoteReport();
            result.Contents = report.ToPdf();
        }
        catch(Exception ex)
        {
            result.Contents = null;
            result.Exception = ex;
        }
        return result;
    }

    /// <summary>
    /// Same pattern as the customer quote helper, for the order form.
    /// </summary>
    internal static ReportingRequestResult GetOrderFormReport(ReportingRequestInternal request)
    {
        var result = new ReportingRequestResult();
        try
        {
            var svc = new ReportingService(request);
            var report = svc.GetOrderFormReport();
            result.Contents = report.ToPdf();
        }
        catch(Exception ex)
        {
            result.Contents = null;
            result.Exception = ex;
        }
        return result;
    }

    /// <summary>
    /// Same pattern as the customer quote helper, for the order summary.
    /// </summary>
    internal static ReportingRequestResult GetOrderSummaryReport(ReportingRequestInternal request)
    {
        var result = new ReportingRequestResult();
        try
        {
            var svc = new ReportingService(request);
            var report = svc.GetOrderSummaryReport();
            result.Contents = report.ToPdf();
        }
        catch(Exception ex)
        {
            result.Contents = null;
            result.Exception = ex;
        }
        return result;
    }

    /// <summary>
    /// Initialize runs first because it sets OrderModel, which the ! below relies on. Every call
    /// appends a new report to OrderHeader.Reports, so repeated calls add repeated entries. A
    /// failure in the report constructor is logged and rethrown.
    /// </summary>
    internal CustomerQuoteReport GetCustomerQuoteReport()
    {
        Initialize();
        CustomerQuoteReport report;
        try
        {
            report = new CustomerQuoteReport(Request.OrderHeader.OrderModel!);
            Request.OrderHeader.Reports.Add(report);
        }
        catch(Exception ex)
        {
            Static.Logger.Error("Error generating customer quote report [{Method}]:\n{Exception}", nameof(GetCustomerQuoteReport), ex);
            UserLogger?.LogError("Error generating customer quote report [{Method}]:\n{Exception}", nameof(GetCustomerQuoteReport), ex);
            throw;
        }

        return report;
    }

    /// <summary>
    /// Same steps as GetCustomerQuoteReport, for the order form.
    /// </summary>
    internal OrderFormReport GetOrderFormReport()
    {
        Initialize();
        OrderFormReport report;
        try
        {
            report = new OrderFormReport(Request.OrderHeader.OrderModel!);
            Request.OrderHeader.Reports.Add(report);
        }
        catch(Exception ex)
        {
            Static.Logger.Error("Error generating order form report [{Method}]:\n{Exception}", nameof(GetOrderFormReport), ex);
            UserLogger?.LogError("Error generating order form report [{Method}]:\n{Exception}", nameof(GetOrderFormReport), ex);
            throw;
        }

        return report;
    }

    /// <summary>
    /// Same steps as GetCustomerQuoteReport, for the order summary.
    /// </summary>
    internal OrderSummaryReport GetOrderSummaryReport()
    {
        Initialize();
        OrderSummaryReport report;
        try
        {
            report = new OrderSummaryReport(Request.OrderHeader.OrderModel!);
            Request.OrderHeader.Reports.Add(report);
        }
        catch(Exception ex)
        {
            Static.Logger.Error("Error generating order summary report [{Method}]:\n{Exception}", nameof(GetOrderSummaryReport), ex);
            UserLogger?.LogError("Error generating order summary report [{Method}]:\n{Exception}", nameof(GetOrderSummaryReport), ex);
            throw;
        }

        return report;
    }

    /// <summary>
    /// Returns a new mutable set on each call, so callers can change it without touching
    /// Static.AllReportTypes. Duplicates in the source collapse.
    /// </summary>
    public static HashSet<ReportType> GetAllReportTypes()
    {
        var set = new HashSet<ReportType>();
        foreach(var t in Static.AllReportTypes) set.Add(t);
        return set;
    }

    #endregion Methods

    #region Interface Methods (3)

    /// <summary>
    /// GetMapping throws NotImplementedException for an unsupported feature string, and so does an
    /// unlisted FanType. When the fan key exists, the motor code is read with the indexer; every
    /// table below pairs each fan with its motor. Example: an SB string asked for the exhaust fan
    /// yields ("F1B", "F1B"), while an SA string yields false with (null, null).
    /// </summary>
    internal static bool GetFanFeatureCodes(FeatureString fs, FanType type, out (string? Fan, string? Motor) codes)
    {
        var dict = GetMapping(fs);
        var (fanFF, motorFF) = type switch
        {
            FanType.Supply => (ReportFeatureMapping.SupplyFan, ReportFeatureMapping.SupplyFanMotor),
            FanType.Return => (ReportFeatureMapping.ReturnFan, ReportFeatureMapping.ReturnFanMotor),
            FanType.Exhaust => (ReportFeatureMapping.ExhaustFan, ReportFeatureMapping.ExhaustFanMotor),
            _ => throw new NotImplementedException(),
        };
        if(dict.TryGetValue(fanFF, out var featureCode))
        {
            codes = (featureCode, dict[motorFF]);
            return true;
        }
        else
        {
            codes = (null, null);
            return false;
        }
    }

    /// <summary>
    /// Every table below has a Controls entry, so this returns true whenever GetMapping succeeds.
    /// For example, a condensing-unit string gives "F8B".
    /// </summary>
    internal static bool GetControlsCode(FeatureString fs, out string? code)
    {
        var dict = GetMapping(fs);
        return dict.TryGetValue(ReportFeatureMapping.Controls, out code);
    }

    /// <summary>
    /// Only the Rooftop2, RN/RQ and H3/V3 tables list Warranty. SA, SB and condensing-unit strings
    /// return false with a null code.
    /// </summary>
    internal static bool GetWarrantyCode(FeatureString fs, out string? code)
    {
        var dict = GetMapping(fs);
        return dict.TryGetValue(ReportFeatureMapping.Warranty, out code);
    }

    /// <summary>
    /// All six tables list Spa, so this returns true whenever GetMapping succeeds.
    /// </summary>
    internal static bool GetSpaCode(FeatureString fs, out string? code)
    {
        var dict = GetMapping(fs);
        return dict.TryGetValue(ReportFeatureMapping.Spa, out code);
    }

    /// <summary>
    /// Throws not implemented exception for unsupported <see cref="FeatureString"/> formats.
    /// </summary>
    /// <param name="fs"></param>
    /// <returns></returns>
    internal static FrozenDictionary<ReportFeatureMapping, string> GetMapping(FeatureString fs)
    {
        // The tests run in order: Rooftop2 unit, condensing unit, then FeatureString45 by Gen.
        // Anything else reaches the throw, including a FeatureString45 whose Gen matches no
        // branch.
        if(fs is Rooftop2UnitFeatureString)
        {
            return FeatureMapping_Rooftop2FS;
        }
        else if(fs is CondensingUnitFeatureString)
        {
            return FeatureMapping_CondensingUnitFS;
        }
        else if(fs is FeatureString45)
        {
            // Contains is a substring test on the joined text, so Gen matches when it occurs
            // anywhere inside "H3;V3", not only as H3 or V3. The same holds for "RN;RQ" below.
            if("H3;V3".Contains(fs.Gen))
            {
                return FeatureMapping_FS45H3V3;
            }
            else if(fs.Gen == "SA")
            {
                return FeatureMapping_FS45SA;
            }
            else if(fs.Gen == "SB")
            {
                return FeatureMapping_FS45SB;
            }
            else if("RN;RQ".Contains(fs.Gen))
            {
                return FeatureMapping_FS45RNRQ;
            }
        }
        throw new NotImplementedException();
    }

    /// <summary>
    /// When the request needs the QuanotoEcat database, each call opens a new connection and builds
    /// the feature-master, fan and unit repositories on it; the feature-master repository receives
    /// null instead of the provider. A performance DAO is created only when the performance
    /// database is needed. Anything not needed stays null, and closing the QuanotoEcat repository
    /// is left to the caller.
    /// </summary>
    internal static ReportingServiceRepos GetRepos(ReportingRequestInternal request, string filepathQuanotoEcat, IServiceProvider? provider = null)
    {
        IAAONEcatRepository? quanotoEcatRepo = null;
        IFeatureMasterRepository? svcMaster = null;
        IUnitFanRepository? svcFans = null;
        IUnitRepository? svcUnits = null;
        PerformanceDAO? dao = null;

        if(request.NeedsQuanotoEcatDb)
        {
            quanotoEcatRepo = GetQuanotoEcatRepo(filepathQuanotoEcat);
            var repoFactory = RepositoryFactory.GetInstance();
            svcMaster = repoFactory.GetFeatureMasterRepository(quanotoEcatRepo, null);
            svcFans = repoFactory.GetFanRepository(quanotoEcatRepo, provider);
            svcUnits = repoFactory.GetUnitRepository(provider, quanotoEcatRepo);
        }
        if(request.NeedsPerformanceDb)
        {
            dao = new();
        }

        var repos = new ReportingServiceRepos()
        {
            QuanotoEcat = quanotoEcatRepo,
            FeatureMaster = svcMaster,
            Fan = svcFans,
            Unit = svcUnits,
            Performance = dao
        };
        return repos;
    }

    /// <summary>
    /// Opens the file as an SQLiteSSE data context right away. An open failure is logged under
    /// GetRepos's name and rethrown, so a bad path fails the constructor.
    /// </summary>
    internal static IAAONEcatRepository GetQuanotoEcatRepo(string filepathQuanotoEcat)
    {
        var dataContext = new DataContext()
        {
            URI = filepathQuanotoEcat,
            DataContextType = DataContextTypes.SQLiteSSE
        };
        IAAONEcatRepository quanotoEcatRepo;
        try
        {
            quanotoEcatRepo = DataRepositoryFactory.GetQUANOTOEcatRepository(dataContext);
            quanotoEcatRepo.Open();
        }
        catch(Exception ex)
        {
            Static.Logger.Error("{Method} could not open '{Db}':\n{Exception}", nameof(GetRepos), filepathQuanotoEcat, ex);
            throw;
        }
        return quanotoEcatRepo;
    }

    #endregion Interface Methods

    #region Testing Methods (1)

    /// <summary>
    /// A single report is rendered straight to bytes. Any other count, including zero, goes through
    /// per-report files and CombinePdfs. Exceptions are returned in Exception rather than thrown.
    /// </summary>
    internal static ReportingRequestResult ConvertReportsToPdf<T>(List<T> reports) where T : UnitReport
    {
        var result = new ReportingRequestResult();
        try
        {
            if(reports.Count == 1)
            {
                result.Contents = reports.First().ToPdf();
            }
            else
            {
                var files = new List<ReportFile>(reports.Count);
                foreach(var report in reports)
                {
                    var file = report.ToFile();
                    files.Add(file);
                }

                var combined = PdfService.CombinePdfs(files, "combined.pdf");
                result.Contents = combined.Contents;
            }

        }
        catch(Exception ex)
        {
            result.Exception = ex;
        }
        return result;
    }

    #endregion Testing Methods

    #region Internal Methods (2)

    /// <summary>
    /// Returns no files when feature options failed for this detail. Whenever submittals or
    /// controls are requested, a controls report is added: ControlTerminalsReport when the feature
    /// string has terminal-block controls, otherwise ControllerComponentsReport. A split unit
    /// repeats both for SplitChild using FeatureString2, so a split unit with submittals requested
    /// yields four files. Errors are logged and rethrown, which ends GetReports.
    /// </summary>
    private List<ReportFile> GetUnitSubmittalsAndOrControlsReports(OrderDetailModel od)
    {
        if(od.HasExceptionFeatureOptions)
        {
            return new List<ReportFile>();
        }

        var reports = new List<ReportFile>(od.IsSplit ? 4 : 2);
        try
        {
            if(Request.NeedsUnitSubmittal)
            {
                var report = new UnitSubmittalReport(od.UnitModel);
                reports.Add(report.ToFile());
            }

            if(Request.NeedsUnitSubmittal || Request.NeedsControls)
            {
                UnitReport report;
                if(od.FeatureString!.UnitOptions.Has_TerminalBlockControls)
                {
                    report = new ControlTerminalsReport(od.UnitModel);
                }
                else
                {
                    report = new ControllerComponentsReport(od.UnitModel);
                }
                reports.Add(report.ToFile());
            }

            if(od.IsSplit)
            {
                if(Request.NeedsUnitSubmittal)
                {
                    var report = new UnitSubmittalReport(od.SplitChild!.UnitModel);
                    reports.Add(report.ToFile());
                }

                if(Request.NeedsUnitSubmittal || Request.NeedsControls)
                {
                    UnitReport report;
                    if(od.FeatureString2!.UnitOptions.Has_TerminalBlockControls)
                    {
                        report = new ControlTerminalsReport(od.SplitChild!.UnitModel);
                    }
                    else
                    {
                        report = new ControllerComponentsReport(od.SplitChild!.UnitModel);
                    }
                    reports.Add(report.ToFile());
                }
            }
        }
        catch(Exception ex)
        {
            Static.Logger.Error("Error generating unit submittal report(s) [{Method}] ({ProductDescription}):\n{Exception}", nameof(GetUnitSubmittalsAndOrControlsReports), od.ProductDescription, ex);
            UserLogger?.LogError("Error generating unit submittal report(s) [{Method}] ({ProductDescription}):\n{Exception}", nameof(GetUnitSubmittalsAndOrControlsReports), od.ProductDescription, ex);
            throw;
        }
        return reports;
    }

    /// <summary>
    /// Returns no files when feature options or pricing failed for this detail. Otherwise it builds
    /// one worksheet for the unit and a second for its split child; errors are logged and rethrown.
    /// </summary>
    private List<ReportFile> GetUnitWorksheetReports(OrderDetailModel od)
    {
        if(od.HasExceptionFeatureOptions || od.HasExceptionFeatureOptionPricing)
        {
            return new List<ReportFile>();
        }

        var reports = new List<ReportFile>(2);
        try
        {
            var unitWorksheetReport = new UnitWorksheetReport(od.UnitModel);
            reports.Add(unitWorksheetReport.ToFile());

            if(od.IsSplit)
            {
                unitWorksheetReport = new UnitWorksheetReport(od.SplitChild!.UnitModel);
                reports.Add(unitWorksheetReport.ToFile());
            }
        }
        catch(Exception ex)
        {
            Static.Logger.Error("Error generating unit worksheet report(s) [{Method}] ({ProductDescription}):\n{Exception}", nameof(GetUnitWorksheetReports), od.ProductDescription, ex);
            UserLogger?.LogError("Error generating unit worksheet report(s) [{Method}] ({ProductDescription}):\n{Exception}", nameof(GetUnitWorksheetReports), od.ProductDescription, ex);
            throw;
        }
        return reports;
    }

    #endregion Internal Methods

    #region Feature Mappings (7)

    /// <summary>
    /// Static read-only tables from report feature roles to feature codes, frozen once at type
    /// initialization for repeated lookups. The Rooftop2 table lists every role.
    /// </summary>
    internal static readonly FrozenDictionary<ReportFeatureMapping, string> FeatureMapping_Rooftop2FS = new Dictionary<ReportFeatureMapping, string>()
    {
        { ReportFeatureMapping.SupplyFan, "F3C" },
        { ReportFeatureMapping.SupplyFanMotor, "F3E" },
        { ReportFeatureMapping.ReturnFan, "F5C" },
        { ReportFeatureMapping.ReturnFanMotor, "F5E" },
        { ReportFeatureMapping.ExhaustFan, "F6C" },
        { ReportFeatureMapping.ExhaustFanMotor, "F6E" },
        { ReportFeatureMapping.Controls, "F16B" },
        { ReportFeatureMapping.Warranty, "F35" },
        { ReportFeatureMapping.Spa, "F37" }
    }.ToFrozenDictionary();
    /// <summary>
    /// In this table the return and exhaust fans share codes, and Spa and Warranty share one code.
    /// </summary>
    internal static readonly FrozenDictionary<ReportFeatureMapping, string> FeatureMapping_FS45RNRQ = new Dictionary<ReportFeatureMapping, string>()
    {
        { ReportFeatureMapping.SupplyFan, "F5B" },
        { ReportFeatureMapping.SupplyFanMotor, "F5C" },
        { ReportFeatureMapping.ReturnFan, "F1C" },
        { ReportFeatureMapping.ReturnFanMotor, "F1D" },
        { ReportFeatureMapping.ExhaustFan, "F1C" },
        { ReportFeatureMapping.ExhaustFanMotor, "F1D" },
        { ReportFeatureMapping.Controls, "F22" },
        { ReportFeatureMapping.Spa, "F23" },
        { ReportFeatureMapping.Warranty, "F23" }
    }.ToFrozenDictionary();
    /// <summary>
    /// Only the supply fan, controls and Spa are listed, so return and exhaust fan lookups return
    /// false.
    /// </summary>
    internal static readonly FrozenDictionary<ReportFeatureMapping, string> FeatureMapping_FS45SA = new Dictionary<ReportFeatureMapping, string>()
    {
        { ReportFeatureMapping.SupplyFan, "F5B" },
        { ReportFeatureMapping.SupplyFanMotor, "F5C" },
        { ReportFeatureMapping.Controls, "F22" },
        { ReportFeatureMapping.Spa, "F23" }
    }.ToFrozenDictionary();
    /// <summary>
    /// The exhaust fan and its motor map to the same code; there is no return fan or warranty
    /// entry.
    /// </summary>
    internal static readonly FrozenDictionary<ReportFeatureMapping, string> FeatureMapping_FS45SB = new Dictionary<ReportFeatureMapping, string>()
    {
        { ReportFeatureMapping.SupplyFan, "F5B" },
        { ReportFeatureMapping.SupplyFanMotor, "F5C" },
        { ReportFeatureMapping.ExhaustFan, "F1B" },
        { ReportFeatureMapping.ExhaustFanMotor, "F1B" },
        { ReportFeatureMapping.Controls, "F22" },
        { ReportFeatureMapping.Spa, "F23" }
    }.ToFrozenDictionary();
    /// <summary>
    /// Lists supply and exhaust fans plus warranty, with the exhaust fan and its motor sharing one
    /// code.
    /// </summary>
    internal static readonly FrozenDictionary<ReportFeatureMapping, string> FeatureMapping_FS45H3V3 = new Dictionary<ReportFeatureMapping, string>()
    {
        { ReportFeatureMapping.SupplyFan, "F1B" },
        { ReportFeatureMapping.SupplyFanMotor, "F1C" },
        { ReportFeatureMapping.Controls, "F1D" },
        { ReportFeatureMapping.ExhaustFan, "F19" },
        { ReportFeatureMapping.ExhaustFanMotor, "F19" },
        { ReportFeatureMapping.Warranty, "F22" },
        { ReportFeatureMapping.Spa, "F23" }
    }.ToFrozenDictionary();
    /// <summary>
    /// No fan entries, so GetFanFeatureCodes returns false for every fan type with this kind of
    /// string.
    /// </summary>
    internal static readonly FrozenDictionary<ReportFeatureMapping, string> FeatureMapping_CondensingUnitFS = new Dictionary<ReportFeatureMapping, string>()
    {
        { ReportFeatureMapping.Controls, "F8B" },
        { ReportFeatureMapping.Spa, "F22" }
    }.ToFrozenDictionary();

    #endregion Feature Mappings
}
