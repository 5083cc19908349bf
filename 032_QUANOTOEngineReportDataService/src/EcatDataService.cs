/*
 * Reads report data for one order line from two SQLite database files, the orders file and the
 * catalog file. The constructor copies the URIs of the two supplied data contexts and records the
 * modifier and price-version strings. It then opens each file read-only and loads the order header
 * for the given GUID, whose NationalID the feature-string helpers use later. Every query goes
 * through GetDataTable, which opens a new orders connection per call, binds the parameters and
 * loads the rows into a DataTable. GetOrderData tries up to three queries in turn and moves to the
 * next only when the one before it found no row.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DBKrypto.Lib.Helpers;
using QUANOTO.Domain.Extension;
using QUANOTO.Engine.Report.DataService.Model;
using QUANOTO.Extensions;
using QUANOTO.FeatureStrings;
using QUANOTO.Krypto.LibNetStandard.Helpers;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Unit.Services;
using QUANOTO.Unit.Services.Factories;
using QUANOTO.Unit.Services.Interfaces;
using QUANOTO.Unit.Services.Repositories;
using QUANOTO.UnitControls;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
namespace QUANOTO.Engine.Report.DataService
{
    public partial class EcatDataService : IEcatDataService
    {

        /// <summary>
        /// Both paths are taken from the URIs of the contexts passed to the constructor;
        /// OpenDatabase and GetDataTable use the orders path, and OpenECATDatabase uses the catalog
        /// path.
        /// </summary>
        private readonly string _ordersDbPath;
        private readonly string _ecatDbPath;

        /// <summary>
        /// These start as new contexts, and the constructor then copies only the type and URI into
        /// them, so the caller's context objects are not kept.
        /// </summary>
        private IDataContext dataContextEcat = new QUANOTODataContext();
        private IDataContext dataContextOrders = new QUANOTODataContext();
        /// <summary>
        /// Starts as an empty header so GetFSI has an object to read before the constructor's
        /// lookup. The lookup then replaces it, and the `as` cast gives null when the result is not
        /// an OrderHeader.
        /// </summary>
        private readonly OrderHeader _orderHeaderDomain = new OrderHeader();
        private string _lastModifiedBy = "";
        private string _lastModifiedByOrder = "";
        private string _lastModifiedByRest = "";
        private string _ecatPriceVersion = "";

        protected ILogger _logger = null;
        private IServiceProvider _serviceProvider;
        /// <summary>
        /// Set once in the constructor. It may hold an unopened connection or null, because
        /// OpenECATDatabase logs open errors and returns whatever it has.
        /// </summary>
        private SqliteConnection ecatConn = null;

        private readonly ControlServiceFactory _controlFactory = null;

        private IOrderRepository _orderRepo;
        private IAAONEcatRepository _ecatRepo;


        public EcatDataService(IDataContext dataContextEcat
                                    , IDataContext dataContextOrders
                                    , IServiceProvider serviceProvider
                                    , string lastModifiedByOrder
                                    , string lastModifiedByRest
                                    , string ecatPriceVersion
                                    , Guid orderHeaderGuid
                                    , string username = null
                                    , string password = null)
        {
            _ordersDbPath = dataContextOrders.URI;
            _ecatDbPath = dataContextEcat.URI;

            // Only DataContextType and URI are carried over from the injected contexts.
            this.dataContextEcat.DataContextType = dataContextEcat.DataContextType;
            this.dataContextEcat.URI = dataContextEcat.URI;

            // The orders context takes its DataContextType from the catalog context, so both
            // copies end up with the same type.
            this.dataContextOrders.DataContextType = dataContextEcat.DataContextType;
            this.dataContextOrders.URI = dataContextOrders.URI;

            _serviceProvider = serviceProvider;
            _lastModifiedBy = lastModifiedByOrder;
            _lastModifiedByOrder = lastModifiedByOrder;
            _lastModifiedByRest = lastModifiedByRest;
            _ecatPriceVersion = ecatPriceVersion;

            RepositoryFactory repoFactory;
            repoFactory = RepositoryFactory.GetInstance();

            // The logger is null when there is no service provider or no logger factory. Every
            // logging call uses `?.`, so the service still runs without logging.
            _logger = _serviceProvider?.GetService<ILoggerFactory>()?.CreateLogger<EcatDataService>();

            _controlFactory = ControlServiceFactory.GetInstance();
            // The returned connection is not stored. This call opens the orders file, runs the
            // probe read and logs any error.
            OpenDatabase();
            ecatConn = OpenECATDatabase();
            // SettingHelper.EcatVersion is static, so this value is seen by all code in the
            // process that reads it, not just this instance.
            SettingHelper.EcatVersion = _ecatPriceVersion;


            // The header lookup asks for both the Ord and RestOfWorld environments.
            List<long> enviornmentsNeeded = new List<long>() { (long)QUANOTOEnviornment.Ord, (long)QUANOTOEnviornment.RestOfWorld };
            // `.Result` blocks the constructor until the repository task finishes.
            _orderHeaderDomain = OrderRepo.GetOrderHeader(orderHeaderGuid, enviornmentsNeeded).Result as OrderHeader;
        }

        /// <summary>
        /// Leaves the paths, logger and connections unset and keeps the empty header.
        /// </summary>
        internal EcatDataService() { }

        /// <summary>
        /// Builds feature-string info from the categories for the header's NationalID, using 0 when
        /// NationalID is null.
        /// </summary>
        private FeatureStringInfo GetFSI(FeatureString fs)
        {
            var masterRepo = RepositoryFactory.GetInstance().GetFeatureMasterRepository(EcatRepo);

            return new FeatureStringInfo(fs, masterRepo.GetCategories(fs, _orderHeaderDomain.NationalID ?? 0, true).ToList());
        }

        private FeatureStringValues GetFSV(FeatureString fs, FeatureStringInfo fsi, double altitude)
        {
            var fsv = FeatureStringValues.CreateFromFeatureStringInfo(fsi, fs.FullFeatureString);
            // Altitude below 2000 maps to "Low" and anything from 2000 up maps to "High"; for
            // example, 1500 gives "Low" and 2000 gives "High".
            fsv.FsString.SetFeatureByName("Altitude", altitude < 2000 ? "Low" : "High");
            fsv.SetCategoryValue("GEN", fsv.FsString.FeatureByName("GEN", false), true, true);
            return fsv;
        }

        /// <summary>
        /// Executes the given string query.
        /// </summary> 
        private DataRow GetRow(string query)
        {
            // GetDataTable returns an empty table rather than null on failure, so checking the row
            // count is enough. A failed query and a query with no match both give null here.
            DataTable dtAll = GetDataTable(query);

            if (dtAll.Rows.Count > 0)
                return dtAll.Rows[0];

            return null;
        }

        private SqliteConnection OpenDatabase()
        {
            SqliteConnection sqlite_conn = null;

            SqliteConnectionStringBuilder connectionStringBuilder = new SqliteConnectionStringBuilder();
            connectionStringBuilder.DataSource = _ordersDbPath;

            // Read-only mode, so no connection opened here can write to the orders file.
            connectionStringBuilder.Mode = SqliteOpenMode.ReadOnly;
            try
            {
                // The password is set only when the path reports itself as encrypted; plain files
                // open without one.
                if (_ordersDbPath.IsEncrypted())
                {
                    connectionStringBuilder.Password = ConsoleAuthHelper.QuanotoSqlitePassword;
                }

                sqlite_conn = new SqliteConnection(connectionStringBuilder.ToString());
                sqlite_conn.Open();

                // Opening a SQLite connection does not read the file, so this one-row probe forces
                // a real read. A bad password or a file that is not a database then fails here,
                // inside the try, and the reader is thrown away.
                using (SqliteCommand cmd = new SqliteCommand("select name from sqlite_master where name not like '%sqlite_%' limit 1", sqlite_conn))
                using (SqliteDataReader rdr = cmd.ExecuteReader()) { }
            }
            catch (Exception ex)
            {
                // After a failure the method still returns the connection object, which may be
                // unopened, or null if the failure came before it was created.
                _logger?.LogError(ex, "[OpenDatabase]");
            }

            return sqlite_conn;
        }

        private SqliteConnection OpenECATDatabase()
        {
            SqliteConnection sqlite_conn = null;

            SqliteConnectionStringBuilder connectionStringBuilder = new SqliteConnectionStringBuilder();
            connectionStringBuilder.DataSource = _ecatDbPath;

            connectionStringBuilder.Mode = SqliteOpenMode.ReadOnly;
            try
            {
                // Tests the context URI rather than _ecatDbPath; the constructor set both to the
                // same value.
                if (dataContextEcat.URI.IsEncrypted())
                {
                    connectionStringBuilder.Password = ConsoleAuthHelper.QuanotoSqlitePassword;
                }

                sqlite_conn = new SqliteConnection(connectionStringBuilder.ToString());
                sqlite_conn.Open();

                using (SqliteCommand cmd = new SqliteCommand("select name from sqlite_master where name not like '%sqlite_%' limit 1", sqlite_conn))
                using (SqliteDataReader rdr = cmd.ExecuteReader()) { }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[OpenDatabase]");
            }

            return sqlite_conn;
        }

        /// <summary>
        /// Builds a separate connection from the catalog path rather than using ecatConn, closes it
        /// and returns it. Any exception is logged and not rethrown.
        /// </summary>
        private SqliteConnection CloseECATDatabase()
        {
            SqliteConnection sqlite_conn = null;

            string connectionString = "data source = " + _ecatDbPath;
            try
            {
                sqlite_conn = new SqliteConnection(connectionString);
                if (dataContextEcat.URI.IsEncrypted())
                {
                    sqlite_conn.SetPassword(ConsoleAuthHelper.QuanotoSqlitePassword);
                }
                sqlite_conn.Close();

                using (SqliteCommand cmd = new SqliteCommand("select name from sqlite_master where name not like '%sqlite_%' limit 1", sqlite_conn))
                using (SqliteDataReader rdr = cmd.ExecuteReader()) { }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[OpenDatabase]");
            }

            return sqlite_conn;
        }

        /// <summary>
        /// Each call gets its own orders connection from OpenDatabase and disposes it with the
        /// command. An error at any step is logged and the table is returned as it stands, empty or
        /// partly loaded, so this method never returns null.
        /// </summary>
        private DataTable GetDataTable(string query, params SqliteParameter[] parameters)
        {
            DataTable dtAll = new DataTable();
            try
            {
                using (SqliteConnection conn = OpenDatabase())
                using (SqliteCommand cmd = new SqliteCommand(query, conn))
                {
                    cmd.Parameters.AddRange(parameters);
                    using (SqliteDataReader dr = cmd.ExecuteReader())
                    {
                        dtAll.Load(dr);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[GetDataTable]");
            }
            return dtAll;
        }

        public DataRow GetOrderData(ReportRequest request)
        {
            // The inner joins through JobScenario and UnitPerformanceValues mean this first query
            // returns a row only when the line has a performance-values row. It is also the only
            // query that returns Multiplier and PerformanceValues.
            var query = $@"
SELECT 
    oh.OrderGUID,
    oh.JobName,
    oh.JobNumber,
    oh.SiteAltitude,
    od.Tag,
    od.ProductDesc,
    od.DirtSP,
    od.TotalWeight,
    od.CFM,
    od.OrdQty,
    od.SurchargePrice,
    od.OaCFM,
    od.OADB,
    od.OaWb,
    od.MaDB,
    od.MaWB,
    od.RaDB,
    od.RaWB,
    od.Multiplier,
    od.RLOutputData,
    od.SupplyFanData,
    od.SupplyFanSPData,
    od.ReturnFanSPData,
    od.ExhaustFanSPData,
    od.ReturnFanData,
    od.ReturnFanData_2,
    od.LineSizeData,
    od.SplitSysID,
    upv.PerformanceValues
FROM 
    OrderDetail as od
INNER JOIN 
    JobScenario as js ON od.JobScenarioId = js.Id
INNER JOIN 
    OrderHeader as oh ON js.JobId = oh.Id
INNER JOIN 
    UnitPerformanceValues as upv ON upv.OrderDetailID = od.Id
WHERE 
    oh.OrderGUID = @orderGuid 
    AND od.OrderDetailGUID = @orderDetailGuid
";

            // FirstOrDefault gives null when no row matches, and the next check uses that to
            // decide whether to try the fallback.
            DataRow drItem;
            using (var dtModal = GetDataTable(query,
                new SqliteParameter("@orderGuid", $"{request.OrderGuid}"),
                new SqliteParameter("@orderDetailGuid", $"{request.OrderDetailGuid}")))
                drItem = dtModal.Rows.Cast<DataRow>().FirstOrDefault();

            //When order not has been completed, perf values and split system will be null
            if (drItem.ToDataTable() == null)
            {
                // The second query joins detail to header directly on OrderGUID and skips the
                // scenario and performance tables. Rows from it lack Multiplier and
                // PerformanceValues, so callers need to check which columns are present.
                query = $@"SELECT 
                    oh.OrderGUID 
                        , oh.JobName 
                        , oh.JobNumber 
                        , oh.SiteAltitude
                        , od.OrdQty
                        , od.SurchargePrice
                        , od.Tag
                        , od.ProductDesc 
                        , od.DirtSP
                        , od.TotalWeight
                        , od.CFM 
                        , od.OaCFM
                        , od.OADB
                        , od.OaWb
                        , od.MaDB
                        , od.MaWB
                        , od.RaDB
                        , od.RaWB
                        , od.RLOutputData
                        , od.SupplyFanData
                        , od.ReturnFanData
                        , od.ReturnFanData_2
                        , od.SupplyFanSPData
                        , od.ReturnFanSPData
                        , od.ExhaustFanSPData
                        , od.LineSizeData
                        , od.SplitSysID 
                    FROM OrderHeader as oh INNER JOIN OrderDetail as od ON oh.OrderGUID = od.OrderGUID 
                    WHERE oh.OrderGUID = @orderGuid and od.OrderDetailGUID = @orderDetailGuid
                  ";
                using (var dtOrderData = GetDataTable(query,
                    new SqliteParameter("@orderGuid", $"{request.OrderGuid}"),
                    new SqliteParameter("@orderDetailGuid", $"{request.OrderDetailGuid}")))
                    drItem = dtOrderData.Rows.Cast<DataRow>().FirstOrDefault();
            }
            if (drItem.ToDataTable() == null)
            {
                // Third attempt: the detail GUID text is uppercased, so "ab12-…" becomes "AB12-…"
                // and can match rows stored in capitals, while the order GUID is bound the same
                // way as before. This query also leaves out the three fan SP data columns.
                var orderDetailGuid = request.OrderDetailGuid.ToString().ToUpper();
                query = $@"SELECT 
                oh.OrderGUID 
                    , oh.JobName 
                    , oh.JobNumber 
                    , oh.SiteAltitude
                    , od.OrdQty
                    , od.SurchargePrice
                    , od.Tag
                    , od.ProductDesc 
                    , od.DirtSP
                    , od.TotalWeight
                    , od.CFM 
                    , od.OaCFM
                    , od.OADB
                    , od.OaWb
                    , od.MaDB
                    , od.MaWB
                    , od.RaDB
                    , od.RaWB
                    , od.RLOutputData
                    , od.SupplyFanData
                    , od.ReturnFanData
                    , od.ReturnFanData_2
                    , od.LineSizeData
                    , od.SplitSysID
                FROM OrderHeader as oh INNER JOIN OrderDetail as od ON oh.OrderGUID = od.OrderGUID 
                WHERE oh.OrderGUID = @orderGuid and od.OrderDetailGUID = @orderDetailGuid
              ";
                using (var dtOrderData = GetDataTable(query,
                    new SqliteParameter("@orderGuid", $"{request.OrderGuid}"),
                    new SqliteParameter("@orderDetailGuid", orderDetailGuid)))
                    drItem = dtOrderData.Rows.Cast<DataRow>().FirstOrDefault();
            }
            // Null when none of the three queries found a row.
            return drItem;
        }
        public DataRow GetSplitSystemData(string fString, string splitSysID)
        {
            // Finds another line in the same split system, skipping lines whose ProductDesc equals
            // fString. Null arguments are bound as empty strings, and when several rows match only
            // the first is returned.
            var query = $@"SELECT OrderDetailGUID, ProductDesc, Tag 
                FROM OrderDetail 
                WHERE SplitSysID = @splitSysID and ProductDesc != @fString 
            ";

            DataRow dr;
            using (var dtModal = GetDataTable(query,
                new SqliteParameter("@splitSysID", splitSysID ?? ""),
                new SqliteParameter("@fString", fString ?? "")))
                dr = dtModal.Rows.Cast<DataRow>().FirstOrDefault();

            return dr;
        }

        public PerformanceValues GetSplitCUPerf(string guidOrderDetail)
        {
            PerformanceValues values;
            // Only the PerformanceValues column is read, from the first row for the detail GUID. A
            // null GUID is bound as an empty string.
            var query = "SELECT PerformanceValues\r\n" +
                        "                        FROM UnitPerformanceValues\r\n" +
                        "                        WHERE OrderDetailGUID = @orderDetailGuid\r\n" +
                        "                        ";

            DataRow dr;
            using (var dtModal = GetDataTable(query, new SqliteParameter("@orderDetailGuid", guidOrderDetail ?? "")))
                dr = dtModal.Rows.Cast<DataRow>().FirstOrDefault();

            // A null row, a missing column, or a value that CreateInstance rejects all throw
            // inside this try, so the method returns null instead of throwing.
            try
            {
                values = PerformanceValues.CreateInstance(dr.Field<string>("PerformanceValues"));
            }
            catch (Exception)
            {
                values = null;
            }

            return values;
        }
    }
}
