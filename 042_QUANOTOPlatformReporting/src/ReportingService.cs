/*
 * Builds one PDF of reports for a single request. The constructor wraps the request and sets up
 * the data access object and the drawing service. Initialize then fills a unit model with whatever
 * rating, table, requirement and blower data the request flags ask for, and the Get* methods turn
 * that model into report files. GetReports is the public entry point: it initializes, collects
 * files through GetReportsPrivate and, for a metric request, resets, switches to non-metric,
 * builds a second set and joins both PDFs. The report methods read Unit and Unit.Blowers, so
 * Initialize must run before them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Drawing;

namespace QUANOTO.Platform.Reporting
{
    public class ReportingService
    {
        #region Fields

        /// <summary>
        /// Built from the caller's request; every Needs* flag, fan data set and performance value
        /// used below is read from this wrapper.
        /// </summary>
        internal readonly ReportingRequestInternal Request;

        /// <summary>
        /// May stay null when the caller passes none and the request does not need the performance
        /// database; it is handed on as is to the drawing and model services.
        /// </summary>
        internal readonly PerformanceDAO Dao;
        internal readonly DrawingService SvcDrawing;

        /// <summary>
        /// Starts from the request's value, but GetReports sets it to false for its second pass and
        /// leaves it that way afterwards.
        /// </summary>
        internal bool IsMetric { get; private set; }

        #endregion Fields

        #region Properties

        internal UnitModel Unit { get; private set; }
        internal ReportModelService SvcModel { get; private set; }

        /// <summary>
        /// Guards Initialize against rebuilding the model; only Reset sets it back to false.
        /// </summary>
        internal bool Initialized { get; private set; }

        #endregion Properties

        #region Constructors

        public ReportingService( ReportingRequest request, PerformanceDAO dao = null )
        {
            Request = new( request );
            Dao = dao;
            // A DAO is created here only when none was supplied and the request needs the
            // performance database.
            if( Dao == null && Request.NeedsPerformanceDb )
            {
                Dao = new();
            }

            // The drawing service keeps its own metric flag, so GetReports has to switch this flag
            // and IsMetric together.
            SvcDrawing = new( Request.DimensionTypes, Request.IsMetric, Dao );
            IsMetric = Request.IsMetric;
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Drops the unit and model so that the next Initialize rebuilds them from Request using
        /// the current IsMetric; SvcDrawing and Dao are kept.
        /// </summary>
        internal void Reset()
        {
            Unit = null;
            SvcModel = null;
            Initialized = false;
        }

        internal void Initialize()
        {
            if( Initialized )
            {
                return;
            }
            // The unit and model service are rebuilt on each initialization, and SvcModel takes
            // IsMetric, so a pass after Reset gets values in the newly chosen units.
            Unit = new( Request );
            SvcModel = new( Unit, Dao, IsMetric );

            if( Request.NeedsUnitRating )
            {
                // The unit rating is loaded first. The later blocks use ??= so that a request
                // without a unit rating still gets an empty UnitRating to hold the heat pump
                // table, energy recovery or line sizing.
                UnitRatingModelService unitRatingModelSvc = new( SvcModel );
                Unit.UnitRating = unitRatingModelSvc.GetUnitRatingModel();
            }
            if( Request.NeedsHeatPumpTable )
            {
                Unit.UnitRating ??= new();
                Unit.UnitRating.HeatPumpTable =
                    SvcModel.GetHeatPumpTableModel();
            }
            if( Request.NeedsEnergyRecovery )
            {
                Unit.UnitRating ??= new();
                Unit.UnitRating.EnergyRecovery =
                    SvcModel.GetEnergyRecoveryRatingModel();
            }
            if( Request.NeedsSplitSystemSizing )
            {
                Unit.UnitRating ??= new();
                Unit.UnitRating.SplitSystemLineSizing =
                    SvcModel.GetSplitSystemLineSizingModel();
            }

            // A failure here is logged and leaves A2LRequirements null, so initialization goes on;
            // exceptions from the other steps propagate to GetReports.
            if( Request.NeedsA2LRequirements )
            {
                try
                {
                    Unit.A2LRequirements = SvcModel.GetA2LRequirementsModels();
                }
                catch( Exception ex )
                {
                    Trace.TraceError(
                        $"Unable to retrieve A2L requirement information. Exception: {ex}" );
                    Unit.A2LRequirements = null;
                }
            }

            if( Request.NeedsBlowerRating )
            {
                // Blowers is replaced on each initialization that needs blower ratings. A fan slot
                // is filled only when the unit has that fan; otherwise it stays null and
                // GetBlowerRatingReports skips it.
                Unit.Blowers = new();
                if( Unit.HasSupplyFan )
                {
                    // When the values dictionary holds the restricted-table key, a dedicated
                    // supply model method is used; otherwise the unit's fan data is used, and if
                    // that is null the slot stays empty.
                    if( Unit.Values.ContainsKey(
                        ReportDictionaryBlowerRatingSupply.SpRestrictredBlRpTable ) )
                    {
                        // SpRestrictredBlRpTable - is high altitude
                        Unit.Blowers.Supply = SvcModel.GetBlowerDetailModelSupply();
                    }
                    else
                    {
                        var data = Unit.SupplyFanData;
                        if( data != null )
                        {
                            Unit.Blowers.Supply = SvcModel.GetBlowerDetailModel( data );
                        }
                    }
                }
                if( Unit.HasReturnFan )
                {
                    if( Unit.Values.ContainsKey(
                        ReportDictionaryBlowerRatingReturn.SpRestrictredBlRpTable ) )
                    {

                        // SpRestrictredBlRpTable - is high altitude
                        Unit.Blowers.Return = SvcModel.GetBlowerDetailModelReturn();
                    }
                    else
                    {
                        var data = Unit.ReturnFanData;
                        if( data != null )
                        {
                            Unit.Blowers.Return = SvcModel.GetBlowerDetailModel( data );
                        }
                    }
                }
                if( Unit.HasExhaustFan )
                {
                    if( Unit.Values.ContainsKey(
                        ReportDictionaryBlowerRatingExhaust.SpRestrictredBlRpTable ) )
                    {

                        // SpRestrictredBlRpTable - is high altitude
                        Unit.Blowers.Exhaust = SvcModel.GetBlowerDetailModelExhaust();
                    }
                    else
                    {
                        var data = Unit.ExhaustFanData;
                        if( data != null )
                        {
                            Unit.Blowers.Exhaust = SvcModel.GetBlowerDetailModel( data );
                        }
                    }
                }
            }
            // Reached only when every step above succeeded; if any step throws, the flag stays
            // false and the next call starts over.
            Initialized = true;
        }

        /// <summary>
        /// Reports are added in a fixed order: unit rating, heat pump table, energy recovery, line
        /// sizing. The capacity of 4 matches that maximum. Any exception is written to the trace
        /// and the logger and then rethrown, so GetReports records it.
        /// </summary>
        internal List<UnitReport> GetUnitRatingReports()
        {
            List<UnitReport> reports = new( 4 );
            try
            {
                if( Request.NeedsUnitRating )
                {
                    UnitRatingReport unitRating = new( Unit );
                    reports.Add( unitRating );
                }
                // The heat pump table and line sizing reports also need their model to be present;
                // UnitRating itself is non-null here because Initialize created it for these
                // flags.
                if( Request.NeedsHeatPumpTable &&
                    Unit.UnitRating.HeatPumpTable != null )
                {
                    HeatPumpTableReport heatPumpTable = new( Unit );
                    reports.Add( heatPumpTable );
                }
                // Unlike its neighbours, energy recovery is added whenever its flag is set,
                // without checking its model.
                if( Request.NeedsEnergyRecovery )
                {
                    EnergyRecoveryRatingReport energyRecovery = new( Unit );
                    reports.Add( energyRecovery );
                }
                if( Request.NeedsSplitSystemSizing &&
                    Unit.UnitRating.SplitSystemLineSizing != null )
                {
                    SplitSystemLineSizingReport splitSystemSizing = new( Unit );
                    reports.Add( splitSystemSizing );
                }
            }
            catch( Exception ex )
            {
                Trace.TraceError(
                    $"Unable to generate unit rating report. Exception: {ex}" );
                ReportingStatic.Logger.Error( "{Method}: {Exception}",
                    nameof( GetUnitRatingReports ), ex );
                throw;
            }
            return reports;
        }

        /// <summary>
        /// Depends on Unit.Blowers, which Initialize sets only when NeedsBlowerRating is true;
        /// GetReportsPrivate calls this method only under that flag. The result holds up to three
        /// reports in the order supply, return, exhaust.
        /// </summary>
        internal List<BlowerRatingReport> GetBlowerRatingReports()
        {
            List<BlowerRatingReport> reports = new( 3 );
            if( Unit.Blowers.Supply != null )
            {
                BlowerChartData data = null;
                // If an Image key is present, chart data comes from the performance values by fan
                // type and is marked for high altitude. Otherwise it comes from the request's fan
                // data, but only when the unit has fan data. With neither, data stays null and
                // this fan gets no report even though its model exists.
                if( Unit.Values.ContainsKey( ReportDictionaryBlowerRatingSupply.Image ) )
                {
                    data = ReportModelService.GetBlowerChartData(
                        Request.PerformanceValues, FanType.Supply, IsMetric );
                    data.IsHighAltitude = Request.IsHighAltitude;
                }
                else if( Unit.SupplyFanData != null )
                {
                    data = ReportModelService.GetBlowerChartData(
                        Request.PerformanceValues, Request.SupplyFanData, IsMetric );
                }
                if( data != null )
                {
                    // The SVG and flags are written onto the blower model before the report is
                    // built, because the report is constructed from Unit and reads them there.
                    Unit.Blowers.Supply.Image =
                        BlowerChartImageService.CreateSvg( data, IsMetric );
                    Unit.Blowers.Supply.HasStandardAirDensityCurves =
                        data.HasStandardDensityCurves;
                    Unit.Blowers.Supply.IsHighAltitude = Request.IsHighAltitude;

                    BlowerRatingReport supply = new( Unit, FanType.Supply );
                    reports.Add( supply );
                }
            }
            if( Unit.Blowers.Return != null )
            {
                // Same selection as for the supply fan, keyed on the return fan's Image entry and
                // return fan data.
                BlowerChartData data = null;
                if( Unit.Values.ContainsKey( ReportDictionaryBlowerRatingReturn.Image ) )
                {
                    data = ReportModelService.GetBlowerChartData(
                        Request.PerformanceValues, FanType.Return, IsMetric );
                    data.IsHighAltitude = Request.IsHighAltitude;
                }
                else if( Unit.ReturnFanData != null )
                {
                    data = ReportModelService.GetBlowerChartData(
                        Request.PerformanceValues, Request.ReturnFanData, IsMetric );
                }
                if( data != null )
                {
                    Unit.Blowers.Return.Image =
                        BlowerChartImageService.CreateSvg( data, IsMetric );
                    Unit.Blowers.Return.HasStandardAirDensityCurves =
                        data.HasStandardDensityCurves;
                    Unit.Blowers.Return.IsHighAltitude = Request.IsHighAltitude;

                    BlowerRatingReport returnFan = new( Unit, FanType.Return );
                    reports.Add( returnFan );
                }
            }
            if( Unit.Blowers.Exhaust != null )
            {
                // Same selection as for the supply fan, keyed on the exhaust fan's Image entry and
                // exhaust fan data.
                BlowerChartData data = null;
                if( Unit.Values.ContainsKey( ReportDictionaryBlowerRatingExhaust.Image ) )
                {
                    data = ReportModelService.GetBlowerChartData(
                        Request.PerformanceValues, FanType.Exhaust, IsMetric );
                    data.IsHighAltitude = Request.IsHighAltitude;
                }
                else if( Unit.ExhaustFanData != null )
                {
                    data = ReportModelService.GetBlowerChartData(
                        Request.PerformanceValues, Request.ExhaustFanData, IsMetric );
                }
                if( data != null )
                {
                    Unit.Blowers.Exhaust.Image =
                        BlowerChartImageService.CreateSvg( data, IsMetric );
                    Unit.Blowers.Exhaust.HasStandardAirDensityCurves =
                        data.HasStandardDensityCurves;
                    Unit.Blowers.Exhaust.IsHighAltitude = Request.IsHighAltitude;

                    BlowerRatingReport exhaust = new( Unit, FanType.Exhaust );
                    reports.Add( exhaust );
                }
            }
            return reports;
        }

        /// <summary>
        /// A split request produces two reports, numbered 1 and 2, both built from the same unit;
        /// any other request produces one report numbered 1.
        /// </summary>
        internal List<A2LRequirementsReport> GetA2LRequirements()
        {
            List<A2LRequirementsReport> reports;
            if( Request.IsSplit )
            {
                A2LRequirementsReport
                    a2lRequirements1 = new( Unit, 1 ),
                    a2lRequirements2 = new( Unit, 2 );

                reports = [ a2lRequirements1, a2lRequirements2 ];
            }
            else
            {
                A2LRequirementsReport a2lRequirements = new( Unit, 1 );

                reports = [ a2lRequirements ];
            }
            return reports;
        }

        /// <summary>
        /// A split request passes both Fs1 and Fs2 to a single call that returns one file. On any
        /// failure the error is logged and null is returned, so the combined PDF simply leaves the
        /// certificate out.
        /// </summary>
        internal PlatformFile GetWindRatingCertificates()
        {
            PlatformFile file1 = null;

            try
            {
                if( Request.IsSplit )
                {
                    file1 = SvcDrawing.GetWindRatingCertificate(
                        Request.Fs1, Request.Fs2 );
                }
                else
                {
                    file1 = SvcDrawing.GetWindRatingCertificate(
                        Request.Fs1 );
                }
            }
            catch( Exception ex )
            {
                Trace.TraceError( "Unable to generate wind rating certificate(s). " +
                    $"Exception: {ex}" );
                ReportingStatic.Logger.Error( "{Method}: {Exception}",
                    nameof( GetWindRatingCertificates ), ex );
                file1 = null;
            }
            if( file1 == null )
            {
                return null;
            }
            // The drawing service's file is rewrapped under a fixed PDF name that keeps the same
            // contents.
            var newFile = new PlatformFile( "WindRatingCertificate.pdf",
                PlatformFileType.Pdf, file1.Contents );
            return newFile;
        }

        /// <summary>
        /// Follows the same pattern as the wind certificates: a split request uses Fs1 and Fs2,
        /// errors are logged and give null, and the result is renamed to a fixed PDF name.
        /// </summary>
        internal PlatformFile GetLiveLoadRatingCertificates()
        {
            PlatformFile file1 = null;
            #pragma warning disable CA1873

            try
            {
                if( Request.IsSplit )
                {
                    file1 = SvcDrawing.GetLiveLoadRatingCertificate(
                        Request.Fs1, Request.Fs2 );
                }
                else
                {
                    file1 = SvcDrawing.GetLiveLoadRatingCertificate(
                        Request.Fs1 );
                }
            }
            catch( Exception ex )
            {
                Trace.TraceError( "Unable to generate live-load rating certificate(s). " +
                    $"Exception: {ex}" );
                ReportingStatic.Logger.Error( "{Method}: {Exception}",
                    nameof( GetLiveLoadRatingCertificates ), ex );
                file1 = null;
            }
            if( file1 == null )
            {
                return null;
            }
            var newFile = new PlatformFile( "LiveLoadRatingCertificate.pdf",
                PlatformFileType.Pdf, file1.Contents );
            return newFile;
        }

        /// <summary>
        /// Exceptions are never thrown to the caller; they are logged and stored in
        /// result.Exception. In that case Contents may still be unset, or may hold only the first
        /// pass if the failure came later.
        /// </summary>
        public ReportingRequestResult GetReports()
        {
            ReportingRequestResult result = new();
            try
            {
                Initialize();
                PlatformFile file = GetReportsPrivate();
                result.Contents = file.Contents;

                // A metric request produces two passes. The metric set is built first; then the
                // state is reset, both metric flags are cleared and the set is rebuilt in the
                // other units. The combined PDF lists the metric pages before the others.
                if( IsMetric )
                {
                    Reset();
                    IsMetric = SvcDrawing.IsMetric = false;
                    Initialize();
                    PlatformFile file2 = GetReportsPrivate();
                    PlatformFile combinedFile =
                        PdfService.CombinePdfs( [ file, file2 ] );

                    result.Contents = combinedFile.Contents;
                }
            }
            catch( Exception ex )
            {
                Trace.TraceError( $"Unable to generate unit reports. Exception: {ex}" );
                ReportingStatic.Logger.Error( "{Method}: {Exception}",
                    nameof( GetReports ), ex );
                result.Exception = ex;
            }
            return result;
        }

        /// <summary>
        /// Files are gathered in this order: unit rating reports, A2L requirements, wind
        /// certificate, live-load certificate, then blower reports.
        /// </summary>
        private PlatformFile GetReportsPrivate()
        {
#pragma warning restore CA1873
            List<PlatformFile> files = new( 16 );
            PlatformFile file;
            // The A2L, wind and live-load flags are part of this guard, so GetUnitRatingReports
            // also runs when only those are set; in that case it returns an empty list.
            if( Request.NeedsUnitRating ||
                Request.NeedsHeatPumpTable ||
                Request.NeedsEnergyRecovery ||
                Request.NeedsSplitSystemSizing ||
                Request.NeedsA2LRequirements ||
                Request.NeedsWindRating ||
                Request.NeedsLiveLoadRating )
            {
                var prUnitReports = GetUnitRatingReports();
                var pr = prUnitReports.Select( r => r.ToFile() );
                files.AddRange( pr );

                if( Request.NeedsA2LRequirements )
                {
                    var prA2LReports = GetA2LRequirements();
                    var a2lFiles = prA2LReports.Select( r => r.ToFile() );
                    files.AddRange( a2lFiles );
                }
                if( Request.NeedsWindRating )
                {
                    var windCertificate = GetWindRatingCertificates();
                    if( windCertificate != null )
                    {
                        files.Add( windCertificate );
                    }
                }
                if( Request.NeedsLiveLoadRating )
                {
                    var liveLoadCertificate = GetLiveLoadRatingCertificates();
                    if( liveLoadCertificate != null )
                    {
                        files.Add( liveLoadCertificate );
                    }
                }
            }
            if( Request.NeedsBlowerRating )
            {
                var prBlowerReports = GetBlowerRatingReports();
                if( prBlowerReports.Count > 0 )
                {
                    var pr = prBlowerReports.Select( r => r.ToFile() );
                    files.AddRange( pr );
                }
            }
            // An empty PDF is the default, so a request that yields no files returns empty
            // contents and the combine step is skipped.
            file = new PlatformFile( PlatformFileType.Pdf, Array.Empty<byte>() );
            if( files.Count > 0 )
            {
                file = PdfService.CombinePdfs( files );
            }
            return file;
        }

        /// <summary>
        /// Copies ReportingStatic.AllReportTypes into a new set, which collapses any duplicates;
        /// adding to or removing from the returned set does not change that source.
        /// </summary>
        public static HashSet<ReportType> GetAllReportTypes()
        {
            HashSet<ReportType> reports = [ ];
            var pr = ReportingStatic.AllReportTypes.Select( t => t );
            foreach( var type in pr )
            {
                reports.Add( type );
            }
            return reports;
        }

        #endregion Methods
    }
}
