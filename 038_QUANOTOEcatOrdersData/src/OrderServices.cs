/*
 * Reads and updates order/job data in an OLE DB job database through DataServices, and makes a
 * file copy of that database as a backup. Every query goes through the static OrderConnection
 * property, which reopens the one shared ConnectionGroup connection when it is closed. Most
 * lookups build SQL text directly, with EscapeSqlText doubling quotes in date strings; a few bind
 * OleDbParameter lists instead. GetJobsByFilter picks its query shape from SelectedGridViewType,
 * so SetSelectedGridViewType must be called before it. Job numbers come from the highest "Job #n"
 * already stored.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Text;
using QUANOTO.Connection;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Utility.Objects.Methods;
using QUANOTO.Setting;
using QUANOTO.Domain.Extension;


namespace QUANOTO.Ecat.Orders.Data
{
    public static partial class OrderServices
    {
        #region OleDbType types
        /// <summary>
        /// Aliases that pair Access-style column type names with OleDbType values: text is
        /// VarWChar, memo is LongVarWChar, currency is Numeric.
        /// </summary>
        const OleDbType text = OleDbType.VarWChar;
        const OleDbType memo = OleDbType.LongVarWChar;
        const OleDbType yesNo = OleDbType.Boolean;
        const OleDbType numberSingle = OleDbType.Single;
        const OleDbType numberInteger = OleDbType.SmallInt;
        const OleDbType numberLongInteger = OleDbType.Integer;
        const OleDbType dateTime = OleDbType.Date;
        const OleDbType currency = OleDbType.Numeric;  
        #endregion

        #region Private Properties
        /// <summary>
        /// Cache behind MaxOrderDetailItemNo; any value below 1 means the cache is not loaded yet.
        /// </summary>
        private static long _maxOrderDetailId = 0;
        /// <summary>
        /// Loads lazily: while the cache is below 1, each read calls GetCurrentItemNo and stores
        /// the result. If that call returns 0, the next read queries again. After a value of 1 or
        /// more is stored, reads return it with no query until the setter replaces it.
        /// </summary>
        private static long MaxOrderDetailItemNo
        {
            get
            {
                if (_maxOrderDetailId >= 1)
                    return _maxOrderDetailId;

                return _maxOrderDetailId = GetCurrentItemNo();
            }
            set
            {
                _maxOrderDetailId = value;
            }
        }

        /// <summary>
        /// A new list of the eight table names is built on every read, so a caller can change its
        /// copy without affecting other callers.
        /// </summary>
        private static List<string> UploadingOrderTables
        {
            get
            {
                return new List<string>()
                {
                    "OrderHeader",
                    "OrderDetail",
                    "Cel_ModuleDetail",
                    "M3_ModuleDetail",
                    "SpecialInfo",
                    "OrderStatus",
                    "OrderDetailTag",
                    "CreditInfo"
                };
            }
        }
        #endregion


        /// <summary>
        /// Marker strings for the kind of row change; CrudTypeUnknown is for a change that is none
        /// of the other three.
        /// </summary>
        public const string DeletedType = "DELETE";
        public const string InsertType = "INSERT";
        public const string UpdateType = "UPDATE";
        public const string CrudTypeUnknown = "N/A";

        /// <summary>
        /// Static state shared by every caller; it decides which query GetJobsByFilter builds.
        /// </summary>
        private static GridViewType _selectedGridViewType;
        public static GridViewType SelectedGridViewType
        {
            get { return _selectedGridViewType; }
            private set { _selectedGridViewType = value; }
        }

        /// <summary>
        /// The only public way to change the grid view type, because the property setter is
        /// private.
        /// </summary>
        public static void SetSelectedGridViewType(GridViewType gridViewType)
        {
            _selectedGridViewType = gridViewType;
        }

        /// <summary>
        /// Opens the shared connection only when its state is Closed; a connection in any other
        /// state is returned as it is. Reading this property after a Close() therefore reopens the
        /// connection.
        /// </summary>
        private static IDbConnection OrderConnection
        {
            get
            {
                if (ConnectionGroup.OrderConnection.State == ConnectionState.Closed)
                    ConnectionGroup.OrderConnection.Open();
                return ConnectionGroup.OrderConnection;
            }
        }

        /// <summary>
        /// Extension that reads a column as T. Nullable&lt;T&gt; is unwrapped to its base type
        /// because Convert.ChangeType cannot target a Nullable type. Null or DBNull gives
        /// default(T). Example: T = int? with a stored Int16 of 5 converts to int 5 and then boxes
        /// to int? 5; with DBNull it gives null.
        /// </summary>
        private static T GetValue<T>(this DataRow dr, string columnName)
        {
            object rowValue = dr[columnName];
            Type t = typeof(T);
            t = Nullable.GetUnderlyingType(t) ?? t;
            return (rowValue == null || DBNull.Value.Equals(rowValue)) ? default(T) : (T)Convert.ChangeType(rowValue, t);
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a '...' SQL literal: O'Neil becomes
        /// O''Neil. Null stays null.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }


        /// <summary>
        /// Copies the job database file to aaondata_backup.mdb in backupDirectory and returns an
        /// empty string on success. It also returns an empty string when the source file does not
        /// exist, and it creates the directory before making that check. An old backup is deleted
        /// first. If that delete fails, the method calls itself with tryCount raised by one and no
        /// pause. Starting from 0, up to four deletes are tried before "Job Database backup failed"
        /// is returned.
        /// </summary>
        public static string CreateOrderDataBackup(string backupDirectory, int tryCount = 0)
        {
            string overrideMessage = string.Empty;
            string backupFileName = @"aaondata_backup.mdb";
            string sourceFile = SettingHelper.JobDataBaseLocation;                                                          // job database location
            string backupFile = Path.Combine(backupDirectory, backupFileName);                                              // destination file

             
            #region Create destination directory  and check for job database backup or not 

            if (!Directory.Exists(backupDirectory))
                Directory.CreateDirectory(backupDirectory);                                                                         // create directory

            if (!File.Exists(sourceFile))
                return overrideMessage;
            #endregion

            #region create job database backup
            if (File.Exists(backupFile))
            {
                try
                {
                    File.Delete(backupFile);
                }
                catch (Exception)
                {
                    // Reached on the failed delete whose tryCount is 3; earlier failures recurse,
                    // so the message is returned from the deepest call.
                    if (tryCount >= 3)
                        return "Job Database backup failed";
                    return CreateOrderDataBackup(backupDirectory, tryCount + 1);
                }
            }
            #region create job database backup
            try
            {
                // File.Copy with no overwrite flag; this works because any existing backup was
                // deleted above.
                File.Copy(sourceFile, Path.Combine(backupDirectory, backupFileName));
            }
            catch (UnauthorizedAccessException)
            {
                // Access-denied errors get their own message so the user is sent to Settings; any
                // other copy error gives the generic message.
                overrideMessage = "Unauthorized job database backup location.  Change job database backup location in Settings";
            }
            catch (Exception)
            {
                overrideMessage = "Job Database backup failed";
            }
            #endregion 
            #endregion

            return overrideMessage;
        }
        /// <summary>
        /// Builds the next job number from the highest numeric suffix among JobNumber values that
        /// start with "Job". Example: "Job #3", "Job #12" and "Job Alpha" give 12, so the result is
        /// "Job #13". With no matching rows the result is "Job #1".
        /// </summary>
        public static string GetNextJobNum()
        {
            string sJobNum = "Job";
            DataTable dtResult = DataServices.CreateDataTable("SELECT JobNumber FROM [OrderHeader] Where [JobNumber] Like '" + sJobNum + "%';", OrderConnection);
            int jobNumber = 0;
            if (dtResult.Rows.Count > 0)
            {
                // jobNumber is passed by ref into every GetJobNo call, so each projected value is
                // the running maximum up to that row. Max then takes the final maximum; a row that
                // cannot be parsed repeats the previous maximum and does not reset it.
                jobNumber = dtResult.Rows.Cast<DataRow>().Select(row => GetJobNo(row[0].ToString(), ref jobNumber)).Max(j => j);

            }
            return string.Format("Job #{0}", jobNumber + 1);
        }
        /// <summary>
        /// Takes the text after the first '#' as the number and raises number to it if it is
        /// larger. Example: "Job #12" splits into "Job " and "12". A value with no '#', or with
        /// nothing after it, leaves number unchanged. Any exception from Parser is swallowed, so
        /// bad text also leaves number unchanged.
        /// </summary>
        private static int GetJobNo(string jobNo, ref int number)
        {
            string[] parts;
            parts = jobNo.Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length > 1)
            {
                try
                {
                    int j = parts[1].Parser(0);
                    number = number < j ? j : number;
                }
                catch
                {
                }
            }

            return number;
        }


        /// <summary>
        /// The inner join returns only headers that have an OrderStatus row, newest ActivityDate
        /// first. A call to GetJobs() with no arguments binds here, not to the optional-parameter
        /// overload below.
        /// </summary>
        public static DataTable GetJobs()
        {
            return DataServices.CreateDataTable("SELECT OrderHeader.*, OrderStatus.StatusID, OrderStatus.BidDate, OrderStatus.OrderDate, OrderStatus.DeliveryDate, OrderStatus.IsLocked FROM(OrderHeader INNER JOIN OrderStatus ON OrderHeader.JobID = OrderStatus.JobID) ORDER BY [ActivityDate] DESC", OrderConnection);
        }

        /// <summary>
        /// Builds one of two query shapes. In the Status view, inner joins keep only jobs that have
        /// both an OrderStatus row and a Status row. In the other view, left joins keep every
        /// header, and the status columns are returned as literal NULLs with no IsLocked column.
        /// Filters with no case of their own match s.StatusName to the filter's DefaultValue()
        /// text. NoTemperature has a case only in the non-status view; in the Status view it falls
        /// to that default.
        /// </summary>
        public static DataTable GetJobsByFilter(OrdersGridFilterEnum ordersGridFilter)
        {
            var query = new StringBuilder();

            if (SelectedGridViewType == GridViewType.Status)
            {
                query.Append("SELECT oh.*, os.StatusID, os.BidDate, os.OrderDate, os.DeliveryDate, os.IsLocked ");
                query.Append("FROM (OrderHeader oh INNER JOIN OrderStatus os ON oh.JobID = os.JobID) INNER JOIN Status s ON os.StatusID = s.StatusID ");

                switch (ordersGridFilter)
                {
                    case OrdersGridFilterEnum.Active:
                        // NOT LIKE on a NULL StatusName is not true, so jobs with no status row
                        // are left out of Active in both views.
                        query.Append("WHERE oh.IsDeleted = 0 AND oh.JobNumber NOT LIKE '%RECYCLED%' AND s.StatusName NOT LIKE '%Archive%' ");
                        break;
                    case OrdersGridFilterEnum.Recycled:
                        query.Append("WHERE oh.IsDeleted = 0 AND oh.JobNumber LIKE '%RECYCLED%' ");
                        break;
                    case OrdersGridFilterEnum.Archive:
                        // In the Status view, Archive matches status IDs 5, 8,
                        // _badStatusIdStartFrom and 20; the non-status view matches only 5 and 8.
                        query.Append("WHERE oh.IsDeleted = 0 AND os.StatusID in (5" + ",8" + $",{_badStatusIdStartFrom}" + ",20) ");
                        break;
                    default:
                        query.Append($"WHERE oh.IsDeleted = 0 AND s.StatusName = '{ordersGridFilter.DefaultValue()}' ");
                        break;
                }
            }
            else
            {
                query.Append("SELECT oh.*, NULL AS StatusID, NULL AS BidDate, NULL AS OrderDate, NULL AS DeliveryDate ");
                query.Append("FROM (OrderHeader oh LEFT JOIN OrderStatus os ON oh.JobID = os.JobID) LEFT JOIN Status s ON os.StatusID = s.StatusID ");

                switch (ordersGridFilter)
                {
                    case OrdersGridFilterEnum.Active:
                        query.Append("WHERE oh.IsDeleted = 0 AND oh.JobNumber NOT LIKE '%RECYCLED%' AND s.StatusName NOT LIKE '%Archive%' ");
                        break;
                    case OrdersGridFilterEnum.Recycled:
                        query.Append("WHERE oh.IsDeleted = 0 AND oh.JobNumber LIKE '%RECYCLED%' ");
                        break;
                    case OrdersGridFilterEnum.NoTemperature:
                        // A missing status (NULL StatusName from the left join) counts the same as
                        // an archive-like status name here.
                        query.Append("WHERE oh.IsDeleted = 0 AND oh.JobNumber NOT LIKE '%RECYCLED%' AND (s.StatusName LIKE '%Archive%' OR s.StatusName IS NULL) ");
                        break;
                    case OrdersGridFilterEnum.Archive:
                        query.Append("WHERE oh.IsDeleted = 0 AND s.StatusID in (5,8) ");
                        break;
                    default:
                        query.Append($"WHERE oh.IsDeleted = 0 AND s.StatusName = '{ordersGridFilter.DefaultValue()}' ");
                        break;
                }
            }

            query.Append("ORDER BY oh.ActivityDate DESC");

            // The shared connection is closed first, and the OrderConnection argument below
            // reopens it, so this query always runs on a connection that was opened just before
            // it.
            OrderConnection.Close();
            return DataServices.CreateDataTable(query.ToString(), OrderConnection);
        }



        /// <summary>
        /// Filters on ActivityDate only when both dates are given, and both bounds are inclusive;
        /// cdate converts the escaped text to a date on the database side. If either date is null
        /// or empty, every header is returned. To reach this overload with no filter, pass an
        /// explicit null, because GetJobs() with no arguments binds to the parameterless method.
        /// </summary>
        public static DataTable GetJobs(string startdate = null, string enddate = null)
        {
            string sqlStr;
            if (!string.IsNullOrEmpty(startdate) && !string.IsNullOrEmpty(enddate))
            {
                sqlStr = "SELECT * FROM [OrderHeader] where ActivityDate >= cdate('" + EscapeSqlText(startdate) + "') AND ActivityDate <= cdate('" + EscapeSqlText(enddate) + "') ORDER BY [ActivityDate] DESC";
            }
            else
            {
                sqlStr = "SELECT * FROM [OrderHeader] ORDER BY [ActivityDate] DESC";
            }
            return DataServices.CreateDataTable(sqlStr, OrderConnection);
        }

        /// <summary>
        /// Distinct contact values, sorted, with the same optional inclusive date range as GetJobs.
        /// </summary>
        public static DataTable GetQUANOTOContacts(string startdate = null, string enddate = null)
        {
            string sqlStr;
            if (!string.IsNullOrEmpty(startdate) && !string.IsNullOrEmpty(enddate))
            {
                sqlStr = "SELECT DISTINCT QUANOTOContact FROM [OrderHeader] where ActivityDate >= cdate('" + EscapeSqlText(startdate) + "') AND ActivityDate <= cdate('" + EscapeSqlText(enddate) + "') ORDER BY [QUANOTOContact]";
            }
            else
            {
                sqlStr = "SELECT DISTINCT QUANOTOContact FROM [OrderHeader] ORDER BY [QUANOTOContact]";
            }
            return DataServices.CreateDataTable(sqlStr, OrderConnection);
        }
        public static DataTable GetCustContacts(string startdate = null, string enddate = null)
        {
            string sqlStr;
            if (!string.IsNullOrEmpty(startdate) && !string.IsNullOrEmpty(enddate))
            {
                sqlStr = "SELECT DISTINCT CustomerContact FROM [OrderHeader] where ActivityDate >= cdate('" + EscapeSqlText(startdate) + "') AND ActivityDate <= cdate('" + EscapeSqlText(enddate) + "') ORDER BY [CustomerContact]";
            }
            else
            {
                sqlStr = "SELECT DISTINCT CustomerContact FROM [OrderHeader] ORDER BY [CustomerContact]";
            }
            return DataServices.CreateDataTable(sqlStr, OrderConnection);
        }
        public static DataTable GetCustJobRelList()
        {
            return DataServices.CreateDataTable("SELECT CustJobRelID, Relationship FROM CustomerJobRelation ORDER BY CustJobRelID", OrderConnection);
        }
        public static DataTable GetJobTypeList()
        {
            return DataServices.CreateDataTable("SELECT JobTypeID, TypeOfJob FROM JobType ORDER BY JobTypeID", OrderConnection);
        }
        /// <summary>
        /// DISTINCT applies to the four-column combination, so one name can appear in several rows
        /// and in different columns. Neither branch sorts the result.
        /// </summary>
        public static DataTable GetReps(string startdate = null, string enddate = null)
        {
            string sqlStr;
            if (!string.IsNullOrEmpty(startdate) && !string.IsNullOrEmpty(enddate))
            {
                sqlStr = "SELECT DISTINCT Rep1,Rep2,Rep3,Rep4 FROM [OrderHeader] where ActivityDate >= cdate('" + EscapeSqlText(startdate) + "') AND ActivityDate <= cdate('" + EscapeSqlText(enddate) + "')";
            }
            else
            {
                sqlStr = "SELECT DISTINCT Rep1,Rep2,Rep3,Rep4 FROM [OrderHeader]";
            }
            return DataServices.CreateDataTable(sqlStr, OrderConnection);
        }
        /// <summary>
        /// Rep1, Rep2, Rep3 and Rep4 each have their own method with the same date-range rule and
        /// no ordering.
        /// </summary>
        public static DataTable GetReps1(string startdate = null, string enddate = null)
        {
            string sqlStr;
            if (!string.IsNullOrEmpty(startdate) && !string.IsNullOrEmpty(enddate))
            {
                sqlStr = "SELECT DISTINCT Rep1 FROM [OrderHeader] where ActivityDate >= cdate('" + EscapeSqlText(startdate) + "') AND ActivityDate <= cdate('" + EscapeSqlText(enddate) + "')";
            }
            else
            {
                sqlStr = "SELECT DISTINCT Rep1 FROM [OrderHeader]";
            }
            return DataServices.CreateDataTable(sqlStr, OrderConnection);
        }
        public static DataTable GetReps2(string startdate = null, string enddate = null)
        {
            string sqlStr;
            if (!string.IsNullOrEmpty(startdate) && !string.IsNullOrEmpty(enddate))
            {
                sqlStr = "SELECT DISTINCT Rep2 FROM [OrderHeader] where ActivityDate >= cdate('" + EscapeSqlText(startdate) + "') AND ActivityDate <= cdate('" + EscapeSqlText(enddate) + "')";
            }
            else
            {
                sqlStr = "SELECT DISTINCT Rep2 FROM [OrderHeader]";
            }
            return DataServices.CreateDataTable(sqlStr, OrderConnection);
        }
        public static DataTable GetReps3(string startdate = null, string enddate = null)
        {
            string sqlStr;
            if (!string.IsNullOrEmpty(startdate) && !string.IsNullOrEmpty(enddate))
            {
                sqlStr = "SELECT DISTINCT Rep3 FROM [OrderHeader] where ActivityDate >= cdate('" + EscapeSqlText(startdate) + "') AND ActivityDate <= cdate('" + EscapeSqlText(enddate) + "')";
            }
            else
            {
                sqlStr = "SELECT DISTINCT Rep3 FROM [OrderHeader]";
            }
            return DataServices.CreateDataTable(sqlStr, OrderConnection);
        }
        public static DataTable GetReps4(string startdate = null, string enddate = null)
        {
            string sqlStr;
            if (!string.IsNullOrEmpty(startdate) && !string.IsNullOrEmpty(enddate))
            {
                sqlStr = "SELECT DISTINCT Rep4 FROM [OrderHeader] where ActivityDate >= cdate('" + EscapeSqlText(startdate) + "') AND ActivityDate <= cdate('" + EscapeSqlText(enddate) + "')";
            }
            else
            {
                sqlStr = "SELECT DISTINCT Rep4 FROM [OrderHeader]";
            }
            return DataServices.CreateDataTable(sqlStr, OrderConnection);
        }
        public static DataTable GetRepContacts(string startdate = null, string enddate = null)
        {
            string sqlStr;
            if (!string.IsNullOrEmpty(startdate) && !string.IsNullOrEmpty(enddate))
            {
                sqlStr = "SELECT DISTINCT RepContact FROM [OrderHeader] where ActivityDate >= cdate('" + EscapeSqlText(startdate) + "') AND ActivityDate <= cdate('" + EscapeSqlText(enddate) + "') ORDER BY [RepContact]";
            }
            else
            {
                sqlStr = "SELECT DISTINCT RepContact FROM [OrderHeader] ORDER BY [RepContact]";
            }
            return DataServices.CreateDataTable(sqlStr, OrderConnection);
        }
        /// <summary>
        /// Convert.ToString turns a null or DBNull scalar into an empty string, so an unknown GUID
        /// gives "" and not null.
        /// </summary>
        public static string GetRepContactByOrder(Guid orderguid)
        {
            return Convert.ToString(DataServices.ExecuteScalar("SELECT RepContact FROM [OrderHeader] WHERE OrderGUID ='" + orderguid.ToString() + "'", OrderConnection) ?? null);
        }
        public static string GetRep1ByOrder(Guid orderguid)
        {
            return Convert.ToString(DataServices.ExecuteScalar("SELECT Rep1 FROM [OrderHeader] WHERE OrderGUID ='" + orderguid.ToString() + "'", OrderConnection) ?? null);
        }


        public static DataTable GetOrderedBys(string startdate = null, string enddate = null)
        {
            string sqlStr;
            if (!string.IsNullOrEmpty(startdate) && !string.IsNullOrEmpty(enddate))
            {
                sqlStr = "SELECT DISTINCT OrderedBy FROM [OrderHeader] where ActivityDate >= cdate('" + EscapeSqlText(startdate) + "') AND ActivityDate <= cdate('" + EscapeSqlText(enddate) + "') ORDER BY [OrderedBy]";
            }
            else
            {
                sqlStr = "SELECT DISTINCT OrderedBy FROM [OrderHeader] ORDER BY [OrderedBy]";
            }
            return DataServices.CreateDataTable(sqlStr, OrderConnection);
        }

        /// <summary>
        /// Each part of CustomerAddress is wrapped in IIF(ISNULL(...),'',...) because Access '+'
        /// concatenation gives NULL when any operand is NULL. The contact name is appended at the
        /// end. DISTINCT covers every selected column, so one customer with two contacts or emails
        /// gives two rows. The &lt;&gt; '' test also drops rows whose name is NULL.
        /// </summary>
        public static DataTable GetSoldTos(string startdate = null, string enddate = null)
        {
            string sqlStr;
            if (!string.IsNullOrEmpty(startdate) && !string.IsNullOrEmpty(enddate))
            {
                sqlStr = @"SELECT distinct  CustomerName,CustomerAddress1,CustomerAddress2,CustomerCity,CustomerState,CustomerCountry,CustomerZip,
                                IIF(ISNULL(CustomerAddress1),'',CustomerAddress1) + ' ' + IIF(ISNULL(CustomerAddress2),'',CustomerAddress2) + ' ' 
                                +IIF(ISNULL(CustomerCity),'',CustomerCity) + ' ' + IIF(ISNULL(CustomerState),'',CustomerState) + ' ' +
                                IIF(ISNULL(CustomerCountry),'',CustomerCountry) + ' ' +
                                IIF(ISNULL(CustomerZip),'',CustomerZip) + ' ' + IIF(ISNULL(CustomerContactName),'',CustomerContactName) as CustomerAddress, CustomerContactName as ContactName, CustomerEmail as Email,CustomerTel as PhoneNumber
                                                FROM [OrderHeader] where customername <> '' AND ActivityDate >= cdate('" + EscapeSqlText(startdate) + "') AND ActivityDate <= cdate('" + EscapeSqlText(enddate) + "') ORDER BY [CustomerName]";
            }
            else
            {
                sqlStr = @"SELECT distinct  CustomerName,CustomerAddress1,CustomerAddress2,CustomerCity,CustomerState,CustomerCountry,CustomerZip,
                                IIF(ISNULL(CustomerAddress1),'',CustomerAddress1) + ' ' + IIF(ISNULL(CustomerAddress2),'',CustomerAddress2) + ' ' 
                                +IIF(ISNULL(CustomerCity),'',CustomerCity) + ' ' + IIF(ISNULL(CustomerState),'',CustomerState) + ' ' +
                                IIF(ISNULL(CustomerCountry),'',CustomerCountry) + ' ' +
                                IIF(ISNULL(CustomerZip),'',CustomerZip) + ' ' + IIF(ISNULL(CustomerContactName),'',CustomerContactName) as CustomerAddress, CustomerContactName as ContactName, CustomerEmail as Email,CustomerTel as PhoneNumber
                                                FROM [OrderHeader] where customername <> '' order by CustomerName";
            }
            return DataServices.CreateDataTable(sqlStr, OrderConnection);
        }

        /// <summary>
        /// Ship-to version of the same pattern. Here ShipAddress holds only address parts, and rows
        /// without a ShipName are dropped.
        /// </summary>
        public static DataTable GetShipTos(string startdate = null, string enddate = null)
        {
            string sqlStr;
            if (!string.IsNullOrEmpty(startdate) && !string.IsNullOrEmpty(enddate))
            {
                sqlStr = @"SELECT distinct ShipName,ShipAddress1,ShipAddress2,ShipCity,ShipState,ShipCountry,ShipZip,
                                IIF(ISNULL(ShipAddress1),'',ShipAddress1) + ' '+ IIF(ISNULL(ShipAddress2),'',ShipAddress2)+
                                IIF(ISNULL(ShipCity),'',ShipCity) + ' '+ IIF(ISNULL(ShipState),'',ShipState) + ' ' +IIF(ISNULL(ShipCountry),'',ShipCountry)+
                                ' ' +IIF(ISNULL(ShipZip),'',ShipZip)    as ShipAddress 
                                FROM [OrderHeader] where ShipName <> '' AND ActivityDate >= cdate('" + EscapeSqlText(startdate) + "') AND ActivityDate <= cdate('" + EscapeSqlText(enddate) + "') ORDER BY [ShipName]";
            }
            else
            {
                sqlStr = @"SELECT distinct ShipName,ShipAddress1,ShipAddress2,ShipCity,ShipState,ShipCountry,ShipZip,
                                IIF(ISNULL(ShipAddress1),'',ShipAddress1) + ' '+ IIF(ISNULL(ShipAddress2),'',ShipAddress2)+
                                IIF(ISNULL(ShipCity),'',ShipCity) + ' '+ IIF(ISNULL(ShipState),'',ShipState) + ' ' +IIF(ISNULL(ShipCountry),'',ShipCountry)+
                                ' ' +IIF(ISNULL(ShipZip),'',ShipZip)    as ShipAddress 
                                FROM [OrderHeader] where ShipName <> '' order by ShipName";
            }

            return DataServices.CreateDataTable(sqlStr, OrderConnection);
        }


        /// <summary>
        /// Binds the name as a VarChar parameter, and DataServices.CreateDataRow receives the
        /// query. The inner join means a job with no OrderStatus row is not found by name.
        /// </summary>
        public static DataRow GetJobByName(string name)
        {
            string sqlStr = "SELECT OrderHeader.*, OrderStatus.IsLocked FROM(OrderHeader INNER JOIN OrderStatus ON OrderHeader.JobID = OrderStatus.JobID)  Where [JobName] = @JobName";
            OleDbParameter param = new OleDbParameter { ParameterName = "@JobName", OleDbType = OleDbType.VarChar, Value = name };
            List<OleDbParameter> parms = new List<OleDbParameter>() { param };

            return DataServices.CreateDataRow(sqlStr, parms, OrderConnection);
        }



        /// <summary>
        /// EngAddress is city, a space, then state, with a NULL part taken as ''.
        /// </summary>
        public static DataTable GetEngis(string startdate = null, string enddate = null)
        {
            string sqlStr;
            if (!string.IsNullOrEmpty(startdate) && !string.IsNullOrEmpty(enddate))
            {
                sqlStr = @"SELECT distinct EngName,EngCity,EngState, +  IIF(ISNULL(EngCity),'',EngCity) +' '+ IIF(ISNULL(EngState),'',EngState) as EngAddress 
                                FROM [OrderHeader]  where EngName <> '' AND ActivityDate >= cdate('" + EscapeSqlText(startdate) + "') AND ActivityDate <= cdate('" + EscapeSqlText(enddate) + "') ORDER BY [EngName]";
            }
            else
            {
                sqlStr = @"SELECT distinct EngName,EngCity,EngState, +  IIF(ISNULL(EngCity),'',EngCity) +' '+ IIF(ISNULL(EngState),'',EngState) as EngAddress 
                                FROM [OrderHeader]  where EngName <> '' order by EngName";
            }
            return DataServices.CreateDataTable(sqlStr, OrderConnection);
        }


        /// <summary>
        /// Only the date-filtered branch sorts by ShipVia.
        /// </summary>
        public static DataTable GetShipVias(string startdate = null, string enddate = null)
        {
            string sqlStr;
            if (!string.IsNullOrEmpty(startdate) && !string.IsNullOrEmpty(enddate))
            {
                sqlStr = "SELECT DISTINCT ShipVia FROM [OrderHeader] where ActivityDate >= cdate('" + EscapeSqlText(startdate) + "') AND ActivityDate <= cdate('" + EscapeSqlText(enddate) + "') ORDER BY [ShipVia]";
            }
            else
            {
                sqlStr = "SELECT DISTINCT ShipVia FROM [OrderHeader]";
            }
            return DataServices.CreateDataTable(sqlStr, OrderConnection);
        }

        /// <summary>
        /// Returns only accounts flagged IsActive.
        /// </summary>
        public static DataTable GetNationalAccounts()
        {
            return DataServices.CreateDataTable("SELECT DISTINCT NationalID, AccountName, RepNumber FROM [NationalAccount] where IsActive = true", OrderConnection);
        }



        /// <summary>
        /// Both joins are inner, so the job is found only when its OrderStatus row points at an
        /// existing Status row. This query also returns SpecTypeID, which GetJobs does not.
        /// </summary>
        public static DataRow GetJobDataRowByID(Int64 id)
        {
            var query = new StringBuilder();
            query.Append("SELECT OrderHeader.*, OrderStatus.StatusID, OrderStatus.SpecTypeID, OrderStatus.BidDate, OrderStatus.OrderDate, OrderStatus.DeliveryDate, OrderStatus.IsLocked ");
            query.Append("FROM (OrderHeader INNER JOIN OrderStatus ON OrderHeader.JobID = OrderStatus.JobID) INNER JOIN Status ON OrderStatus.StatusID = Status.StatusID ");
            query.Append("WHERE OrderHeader.[JobID] = @JobID");


            OleDbParameter param = new OleDbParameter { ParameterName = "@JobID", OleDbType = OleDbType.Numeric, Value = id };
            List<OleDbParameter> parms = new List<OleDbParameter>() { param };

            return DataServices.CreateDataRow(query.ToString(), parms, OrderConnection);
        }

        /// <summary>
        /// Same parameter pattern as GetJobDataRowByID, applied to the job's CreditInfo row.
        /// </summary>
        public static DataRow GetCreditInfoRow(Int64 id)
        {
            string sqlStr = "SELECT * FROM [CreditInfo] Where [JobID] = @JobID";
            OleDbParameter param = new OleDbParameter { ParameterName = "@JobID", OleDbType = OleDbType.Numeric, Value = id };
            List<OleDbParameter> parms = new List<OleDbParameter>() { param };

            return DataServices.CreateDataRow(sqlStr, parms, OrderConnection);
        }

        public static DataTable GetStatusList()
        {
            return DataServices.CreateDataTable("SELECT distinct StatusID, StatusName from Status", OrderConnection);
        }





        /// <summary>
        /// True when the job's StatusID is 8 or higher. Example: 5 gives false, 19 gives true. A
        /// null scalar converts to 0, so a job with no status row gives false.
        /// </summary>
        public static bool CheckStatus(Int64 JobID)
        {
            int iStatus = Convert.ToInt32(DataServices.ExecuteScalar("SELECT distinct OS.StatusID " +
                                                            " FROM OrderHeader as OH INNER JOIN OrderStatus as OS ON OH.JobID = OS.JobID" +
                                                            " where OH.JobID = " + JobID, OrderConnection));

            if (iStatus >= 8)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Rewrites the job's status row and always resets SnoozeCount to 0 and SnoozeDate to null.
        /// Each null date clears its column, but a null specType leaves SpecTypeID as it is. Dates
        /// are written with DateTime's default string form in the current culture, inside quotes.
        /// </summary>
        public static void UpdateStatusDetails(Int64 jobid, int? statusid, DateTime? BidDate, DateTime? OrderDate, DateTime? DeliveryDate, int? specType)
        {
            string sqlStr = "Update [OrderStatus] SET SnoozeCount = 0, SnoozeDate = null, StatusID = '" + statusid + "'";
            if (BidDate != null)
            {
                sqlStr += " , BidDate='" + BidDate + "'";
            }
            else
            {
                sqlStr += " , BidDate=null";
            }
            if (OrderDate != null)
            {
                sqlStr += " , OrderDate='" + OrderDate + "'";
            }
            else
            {
                sqlStr += " , OrderDate=null";
            }
            if (DeliveryDate != null)
            {
                sqlStr += " , DeliveryDate='" + DeliveryDate + "'";
            }
            else
            {
                sqlStr += " , DeliveryDate=null";
            }
            if (specType != null)
            {
                sqlStr += " , SpecTypeID= " + specType ;
            }
            sqlStr += " , LastModifiedDate = '" + DateTime.Now + "' where JobID = " + jobid;

            if (!string.IsNullOrEmpty(sqlStr))
            {
                DataServices.ExecuteNonQuery(sqlStr, OrderConnection);
            }
        }


        /// <summary>
        /// Returns non-deleted jobs whose reminder is due, with a different date for each status
        /// group: BidDate for New Work, Final Selection and Quote, OrderDate for Submittal, and
        /// DeliveryDate for Order. A job shows only if its SnoozeDate is null (taken as Now) or
        /// already past. A null date for its group makes the comparison non-true, so that job is
        /// left out.
        /// </summary>
        public static DataTable GetReminderDialogInfo()
        {
            return DataServices.CreateDataTable("SELECT OrderHeader.JobName, OrderStatus.JobID, Status.[StatusName] as Status, OrderStatus.BidDate, OrderStatus.OrderDate, OrderStatus.DeliveryDate, OrderStatus.SnoozeDate, OrderStatus.SnoozeCount, OrderStatus.ArchiveReasonID, OrderStatus.LastModifiedDate  FROM (OrderHeader INNER JOIN OrderStatus ON OrderHeader.JobID = OrderStatus.JobID) inner join Status on OrderStatus.StatusID = Status.StatusID WHERE (Status.[StatusName] In ('New Work', 'Final Selection', 'Quote') and OrderStatus.[Biddate] <= Now() and orderheader.Isdeleted = false and Status.[StatusName] <> 'Archive' and IIF(ISNULL(OrderStatus.SnoozeDate), now(), OrderStatus.SnoozeDate) <= Now()) OR (Status.[StatusName] In ('Submittal') and OrderStatus.[orderdate] <= Now() and orderheader.Isdeleted = false and Status.[StatusName] <> 'Archive' and IIF(ISNULL(OrderStatus.SnoozeDate), now(), OrderStatus.SnoozeDate) <= Now()) OR (Status.[StatusName] In ('Order') and OrderStatus.[Deliverydate] <= Now() and orderheader.Isdeleted = false and Status.[StatusName] <> 'Archive' and IIF(ISNULL(OrderStatus.SnoozeDate), now(), OrderStatus.SnoozeDate) <= Now()) ", OrderConnection);
        }

        public static void UpdateSnoozeCounter(Int64 jobid, int snoozecount)
        {
            // DATEADD adds Now()+7 days to date zero, which yields the current moment plus seven
            // days. The count is stored exactly as passed; this method does not increment it.
            DataServices.ExecuteNonQuery("Update [OrderStatus] SET SnoozeCount = " + snoozecount + ", SnoozeDate = DATEADD('d', Now() +7 ,0) , LastModifiedDate = '" + DateTime.Now + "' where JobID = " + jobid, OrderConnection);
        }


        /// <summary>
        /// Sets the job's status to the ID looked up for "Archive" and saves the reason and
        /// description. That lookup runs as a separate query before the update.
        /// </summary>
        public static void UpdateArchiveReminder(Int64 jobid, int reason, string desc)
        {
            string sqlStr = "Update [OrderStatus] SET StatusID = @Archive, ArchiveReasonID = @ReasonID, Description = @Description, LastModifiedDate = '" + DateTime.Now + "' where JobID = @JobID";


            // OLE DB binds parameters by position and not by name, so this list must stay in the
            // same order as the @ placeholders in sqlStr.
            List<OleDbParameter> parms = new List<OleDbParameter>() {
                                                DataServices.CreateOleDbParameter("@Archive", GetStatusID("Archive"),OleDbType.SmallInt),
                                                DataServices.CreateOleDbParameter("@ReasonID", reason, OleDbType.SmallInt),
                                                DataServices.CreateOleDbParameter("@Description", desc, OleDbType.VarWChar),
                                                DataServices.CreateOleDbParameter("@JobID", jobid, OleDbType.SmallInt)
                                            };

            DataServices.ExecuteNonQuery(sqlStr, parms, OrderConnection);
        }

        /// <summary>
        /// The scalar is unboxed straight to int. A status name with no match gives null, and the
        /// cast then throws NullReferenceException; a non-Int32 column type throws
        /// InvalidCastException.
        /// </summary>
        public static int GetStatusID(string status)
        {
            return (int)DataServices.ExecuteScalar("Select StatusID from Status where StatusName = '" + EscapeSqlText(status) + "'", OrderConnection);
        }
        public static string GetStatusName(int statusID)
        {
            return (string)DataServices.ExecuteScalar("Select StatusName from Status where StatusID = " + statusID, OrderConnection);
        }

        /// <summary>
        /// Same unboxing rule: a job with no OrderStatus row throws instead of returning a value.
        /// </summary>
        public static int GetStatusIDbyJobID(Int64 jobid)
        {
            return (int)DataServices.ExecuteScalar("Select StatusID from OrderStatus where JobID = " + jobid, OrderConnection);
        }

        public static DataTable GetArchiveReasons()
        {
            // Reason text is trimmed at both ends in the query, so callers receive it without
            // padding.
            return DataServices.CreateDataTable("Select [ArchiveReasonID], LTRIM(RTRIM([ArchiveReason])) as ArchiveReason, IsDescriptionRequired from ArchiveReason", OrderConnection);
        }


        /// <summary>
        /// Starts from the distinct, trimmed, sorted column names flagged as not selected, then
        /// removes any name that GetSelectedColumns reports. Example: unselected A, B, C with B
        /// reported as selected gives A, C. List.Remove drops only the first match, which is enough
        /// because DISTINCT leaves no duplicates.
        /// </summary>
        public static List<String> GetAvailableColumns()
        {

            var columnList = new List<String>();
            DataTable availableColnames = DataServices.CreateDataTable("Select distinct LTRIM(RTRIM([ColumnName])) as ColumnName from OrderGridSetting where IsSelected = false order by 1", OrderConnection);
            if (availableColnames.Rows.Count > 0)
            {
                foreach (DataRow datarow in availableColnames.Rows)
                {

                    columnList.Add(Convert.ToString(datarow["ColumnName"]));
                }

            }

            var selectedColumns = GetSelectedColumns();
            foreach (var selectedColumn in selectedColumns)
            {
                columnList.Remove(selectedColumn);
            }
            return columnList;


        }

        #region Enums
        /// <summary>
        /// Status ID added to the Status-view Archive filter in GetJobsByFilter together with 5, 8
        /// and 20.
        /// </summary>
        private const int _badStatusIdStartFrom = 19;
        #endregion
    }
}
