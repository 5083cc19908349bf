/*
 * Static order-data services that run SQL through DataServices against the order database, in a
 * dialect that uses cdate, Len and TRUE/FALSE literals. The methods cover status lookups and
 * inserts, national-account upserts, next-action dates for forecasting, seeding of lookup tables,
 * order detail tags, upload stamps and ownership. A one-time migration backfills GUID columns
 * across the order tables and then links child rows to them. Most methods take an optional
 * connection and fall back to the shared OrderConnection, so a caller can keep a whole run on one
 * connection. The migration steps must run in the order InitializeOrderForecastingDatabaseChanges
 * calls them, because later steps copy GUIDs that earlier steps fill.
 */
using QUANOTO.Utility.Objects.Objects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Ecat.Domain.Objects;
using QUANOTO.Connection;
using QUANOTO.Domain.Extension;
using QUANOTO.Ecat.Domain;
using QUANOTO.Utility.Objects;


namespace QUANOTO.Ecat.Orders.Data
{
    public static partial class OrderServices
    {
        /// <summary>
        /// Left-joins OrderStatus so that only headers with no status row at all are kept, then
        /// keeps those whose ActivityDate is on or before the given date. The date stays a string
        /// and is converted by cdate inside SQL, and a null argument is sent as an empty string.
        /// </summary>
        public static System.Data.DataTable GetOrdersWithoutStatusBeforeArchivedate(string archivedate)
        {
            return DataServices.CreateDataTable(OrderConnection, "SELECT orderheader.OrderGUID, orderheader.JobID,JobName,JobNumber,JobDescription,ActivityDate FROM orderheader LEFT OUTER JOIN orderstatus on orderheader.jobid = orderstatus.jobid WHERE orderstatus.jobid is NULL and orderheader.ActivityDate <= cdate(@ArchiveDate) ",
                DataServices.CreateOleDbParameter("@ArchiveDate", archivedate ?? string.Empty));
        }

        /// <summary>
        /// Uses the same join as GetOrdersWithoutStatusBeforeArchivedate without the date filter
        /// and converts the scalar count to int, so it counts every header that still lacks a
        /// status row.
        /// </summary>
        public static int GetOrdersWithoutStatusCount()
        {
            return Convert.ToInt32(DataServices.ExecuteScalar("SELECT count(*) FROM orderheader LEFT OUTER JOIN orderstatus on orderheader.jobid = orderstatus.jobid WHERE orderstatus.jobid is NULL", OrderConnection));
        }

        /// <summary>
        /// Each call adds a new status row with a fresh OrderStatusGUID, SnoozeCount 0, IsDeleted
        /// false and LastModifiedDate set to now. Null bid, order or delivery dates are stored as
        /// DBNull. Pass cnn to run on a caller's connection; otherwise OrderConnection is used.
        /// </summary>
        public static void InsertOrderStatus(Guid orderGuid, long jobID, OrderStatusEnum statusId, DateTime? bidDate, DateTime? orderDate, DateTime? deliveryDate, IDbConnection cnn = null)
        {
            string sql = @"Insert Into OrderStatus ([OrderStatusGUID],[OrderGUID],[JobID],[StatusID],[BidDate],[OrderDate],[DeliveryDate],[SnoozeCount],[LastModifiedDate],[IsDeleted]) 
                Values (@OrderStatusGUID,@OrderGUID,@JobID,@StatusID,@BidDate,@OrderDate,@DeliveryDate,@SnoozeCount,@LastModifiedDate,@IsDeleted)";

            var parameterList = new List<OleDbParameter>
            {
                DataServices.CreateOleDbParameter("@OrderStatusGUID", Guid.NewGuid(), OleDbType.Guid),
                DataServices.CreateOleDbParameter("@OrderGUID", orderGuid, OleDbType.Guid),
                DataServices.CreateOleDbParameter("@JobID", jobID, OleDbType.Integer),
                DataServices.CreateOleDbParameter("@StatusID", (int) statusId, OleDbType.SmallInt),
                DataServices.CreateOleDbParameter("@BidDate", bidDate ?? (object) DBNull.Value, OleDbType.Date),
                DataServices.CreateOleDbParameter("@OrderDate", orderDate ?? (object) DBNull.Value, OleDbType.Date),
                DataServices.CreateOleDbParameter("@DeliveryDate", deliveryDate ?? (object) DBNull.Value,
                    OleDbType.Date),
                DataServices.CreateOleDbParameter("@SnoozeCount", 0, OleDbType.SmallInt),
                DataServices.CreateOleDbParameter("@LastModifiedDate", DateTime.Now, OleDbType.Date),
                DataServices.CreateOleDbParameter("@IsDeleted", false)
            };


            // The affected-row count only drives the console message. Zero rows does not throw.
            var result = DataServices.ExecuteNonQuery(sql, parameterList, cnn ?? OrderConnection);
            Console.WriteLine(result > 0 ? "Orderstatus was inserted." : "Orderstatus was not inserted.");
        }

        /// <summary>
        /// Any count above zero means the account exists. The id is an int, so it is concatenated
        /// into the SQL as digits.
        /// </summary>
        public static bool IsNationalAccountExists(int nationalID)
        {
            var orderStatusTable =
                Convert.ToInt32(DataServices.ExecuteScalar(
                    "SELECT count(*) FROM NationalAccount WHERE NationalID = " + nationalID, OrderConnection));

            if (orderStatusTable <= 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Picks UPDATE when IsNationalAccountExists finds the id and INSERT otherwise, then runs
        /// either one with the same five parameters. On update, CreatedDate is also overwritten
        /// with now. Returns the affected-row count from ExecuteNonQuery.
        /// </summary>
        public static int InsertUpdateNationalAccounts(int nationalID, string accountName, string repNumber, bool isActive )
        {
            var sql = string.Empty;
            if (IsNationalAccountExists(nationalID))
            {
                sql =
                    "Update NationalAccount SET [AccountName] = @AccountName, [RepNumber] = @RepNumber, [IsActive] = @IsActive, [CreatedDate] = @CreatedDate  Where [NationalID] = @NationalID";
            }
            else
            {
                sql = @"Insert Into NationalAccount ([NationalID],[AccountName],[RepNumber],[IsActive],[CreatedDate]) 
                Values (@NationalID,@AccountName,@RepNumber,@IsActive,@CreatedDate)";
            }

           var parmList = new List<OleDbParameter>
            {
                DataServices.CreateOleDbParameter("@NationalID", nationalID),
                DataServices.CreateOleDbParameter("@AccountName", accountName),
                DataServices.CreateOleDbParameter("@RepNumber", repNumber),
                DataServices.CreateOleDbParameter("@IsActive", isActive),
                DataServices.CreateOleDbParameter("@CreatedDate", DateTime.Now),
            };

            return DataServices.ExecuteNonQuery(sql, parmList, OrderConnection);
        }


        //Relates to Forcasting
        public static DateTime? GetNextActionDate(int orderStatusEnumID, DateTime? BidDate, DateTime? OrderDate, DateTime? DeliveryDate)
        {
            //default nextActionDate
            DateTime? nextActionDate = null;

            // Chooses the date the order should be acted on next. Working, Confirmed and Quoted
            // use BidDate, Won uses OrderDate, Produced uses DeliveryDate, and any other status
            // gives null.
            switch (orderStatusEnumID)
            {
                case (int)OrderStatusEnum.Working:
                case (int)OrderStatusEnum.Confirmed:
                case (int)OrderStatusEnum.Quoted:
                    {
                        nextActionDate = BidDate;
                        break;
                    }
                case (int)OrderStatusEnum.Won:
                    {
                        nextActionDate = OrderDate;
                        break;
                    }
                case (int)OrderStatusEnum.Produced:
                    {
                        nextActionDate = DeliveryDate;
                        break;
                    }
                default:
                    {
                        nextActionDate = null;
                        break;
                    }
            }
            
            // .Date drops the time of day, so an OrderDate at 14:30 comes back as midnight of the
            // same day. A null date stays null through ?.
            return nextActionDate?.Date;
        }

        public static string GetOrderStatusString(int orderStatusEnumId)
        {
            // The int is cast to OrderStatusEnum without a range check, because an enum cast
            // accepts any int. The text comes from the DefaultValue extension.
            return ((OrderStatusEnum)orderStatusEnumId).DefaultValue().ToString();   
        }

        public static void InitializeOrderForecastingDatabaseChanges(IDbConnection orderConnection = null)
        {
            // The lookup-table sync and the status repair run only when no connection was passed,
            // that is, when the call works on the shared OrderConnection.
            var isClassCall = orderConnection == null;
            orderConnection = orderConnection ?? OrderConnection;


            // Finds headers whose OrderGuid is null or equals the empty GUID, so that each of
            // those jobs can get a real GUID.
            var orderdt = DataServices.CreateDataTable($"SELECT JobID FROM [OrderHeader] WHERE OrderGuid IS NULL Or OrderGuid = '{Guid.Empty}' ", orderConnection);

            foreach (DataRow r in orderdt.Rows)
            {
                // JobId comes from the row as text and is placed unquoted into the UPDATE inside
                // UpdateOrdersWithNewOrderGuid, so it has to be numeric.
                UpdateOrdersWithNewOrderGuid(r["JobId"].ToString(), orderConnection);
            }
            
            // This order matters. Tags take their OrderGuid from OrderDetail after the header step
            // has filled it. Next, every still-null row GUID is filled. Last, OrderDetailGUID is
            // copied to child tables, which needs the OrderDetail GUIDs from the step before.
            UpdateOrderDetailTagWithNewOrderGuid(orderConnection);
            UpdateTablesWithNewTableGuid(orderConnection);
            UpdateOrderDetailGUIDToChildTables(orderConnection);

            if (isClassCall)
            {
                SyncTableData(new[] { "Status", "ArchiveReason", "OrderGridSetting", "SpecType" });
                // Any exception from the status repair is swallowed, so a failed repair does not
                // stop initialization.
                try
                {
                    FixBadStatusIdInOrderStatus();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Loads every OrderStatus row with StatusId above _badStatusIdStartFrom. Rows whose id is
        /// greater than the number of OrderStatusEnum names are rewritten to the remainder modulo
        /// _badStatusIdStartFrom, or to _badStatusIdStartFrom itself when the remainder is zero. If
        /// _badStatusIdStartFrom were 10, id 23 would become 3 and id 20 would become 10.
        /// </summary>
        private static void FixBadStatusIdInOrderStatus()
        {
            var query = string.Format("Select OrderStatusGUID, StatusId From OrderStatus Where StatusId > {0}", _badStatusIdStartFrom);

            ConnectionGroup.OrderConnection.CreateDataTable(query).ToWith<List<OrderService.OrderStatus>>().ForEach(o =>
            {
                // Enum.GetNames counts the members, so this test treats ids above that count as
                // out of range.
                if (o.StatusID > Enum.GetNames(typeof(OrderStatusEnum)).Length)
                {
                    var id = o.StatusID % _badStatusIdStartFrom;
                    id = id > 0 ? id : _badStatusIdStartFrom;
                    // The captured query variable is reassigned only after the SELECT has already
                    // run, so the reuse does not affect the row list being iterated.
                    query = string.Format("Update OrderStatus Set StatusId = {0} Where OrderStatusGUID = '{1}'", id, o.OrderStatusGUID);
                    ConnectionGroup.OrderConnection.ExecuteNonQuery(query);
                }
            });
        }

        /// <summary>
        /// Renames a grid column by rewriting every OrderGridSetting row whose ColumnName equals
        /// field. Null arguments become empty strings.
        /// </summary>
        private static void UpdateBadfields(string field, string updatedfield)
        {
            var sqlString =
                 "UPDATE OrderGridSetting SET ColumnName = @UpdatedField WHERE ColumnName = @Field";
            var parmList = new List<OleDbParameter>
            {
                DataServices.CreateOleDbParameter("@UpdatedField", updatedfield ?? string.Empty),
                DataServices.CreateOleDbParameter("@Field", field ?? string.Empty)
            };
            DataServices.ExecuteNonQuery(sqlString, parmList, OrderConnection);
        }
     
        /// <summary>
        /// Gives every header without an owner (null or the empty GUID) the current user as owner,
        /// with OrderPermissionID 1. DateTime.Now is embedded as text in the current culture's
        /// format.
        /// </summary>
        public static void InitializeOrdersWithOwnerGUID(IDbConnection orderConnection = null)
        {

            orderConnection = orderConnection ?? OrderConnection;
            DataServices.ExecuteNonQuery($"UPDATE OrderHeader SET Owner = '{SynchronizationServices.CurrentUserGuid}', OrderPermissionID = 1, LastModifiedDate = '{DateTime.Now}' WHERE Owner IS NULL OR Owner = '{Guid.Empty}'", orderConnection);
        }


        public static void UpdateOwnerGUID(int jobId)
        {
            // Sets the owner of one job only. The GUID is sent as text (VarWChar) and the job id
            // as a SmallInt parameter.
            var strSql = "UPDATE OrderHeader SET Owner = @Owner WHERE JobID = @JobID";

            var paraList = new List<OleDbParameter>
            {
                DataServices.CreateOleDbParameter("@Owner", SynchronizationServices.CurrentUserGuid.ToString(), OleDbType.VarWChar),
                DataServices.CreateOleDbParameter("@JobID", jobId, OleDbType.SmallInt)
            };

            DataServices.ExecuteNonQuery(strSql, paraList, OrderConnection);
        }


        private static void UpdateOrdersWithNewOrderGuid(string jobId, IDbConnection orderConnection)
        {
            // One GUID is shared by all seven tables for this job, so the header and its child
            // rows link through the same OrderGUID.
            var newGuid =  Guid.NewGuid();

            // Only rows whose OrderGUID is null, zero-length or the empty GUID are changed, so a
            // table that already has a GUID for this job keeps it.
            var strSqlUpdateBase = "UPDATE {0} SET OrderGUID = '{1}' WHERE JobId = {2} AND (OrderGUID IS NULL or Len(OrderGUID) < 1 or OrderGUID = '" + Guid.Empty + "')";

            DataServices.ExecuteNonQuery(string.Format(strSqlUpdateBase,"OrderHeader", newGuid, jobId), orderConnection);
            DataServices.ExecuteNonQuery(string.Format(strSqlUpdateBase, "CEL_ModuleDetail", newGuid, jobId), orderConnection);
            DataServices.ExecuteNonQuery(string.Format(strSqlUpdateBase, "M3_ModuleDetail", newGuid, jobId), orderConnection);
            DataServices.ExecuteNonQuery(string.Format(strSqlUpdateBase, "CreditInfo", newGuid, jobId), orderConnection);
            DataServices.ExecuteNonQuery(string.Format(strSqlUpdateBase, "OrderDetail", newGuid, jobId), orderConnection);
            DataServices.ExecuteNonQuery(string.Format(strSqlUpdateBase, "OrderStatus", newGuid, jobId), orderConnection);
            DataServices.ExecuteNonQuery(string.Format(strSqlUpdateBase, "SpecialInfo", newGuid, jobId), orderConnection);
        }

        // Update OrderDetailTag set OrderGuid OrderDetail.orderGuid where OrderDetail.itemNo = orderDetailTag.itemNo
        private static void UpdateOrderDetailTagWithNewOrderGuid(IDbConnection orderConnection)
        {
            // Copies OrderDetail.OrderGuid onto every tag row whose ItemNo matches, whatever value
            // the tag row held before.
            DataServices.ExecuteNonQuery(
                "UPDATE OrderDetailTag AS T INNER JOIN OrderDetail AS S on S.ItemNo = T.ItemNo SET T.OrderGuid = S.OrderGuid",
                orderConnection);
        }

        /// <summary>
        /// Joins each child table to OrderDetail and overwrites the child's OrderDetailGUID with
        /// the detail's value on every matched row. CEL_ModuleDetail, M3_ModuleDetail and
        /// OrderDetailTag match on ItemNo; SpecialInfo matches on its UnitID.
        /// </summary>
        private static void UpdateOrderDetailGUIDToChildTables(IDbConnection orderConnection)
        {
            const string sqlSetter = @"SET T.OrderDetailGUID = s.OrderDetailGUID
            ";


            DataServices.ExecuteNonQuery(
                    @"UPDATE OrderDetailTag AS T INNER JOIN OrderDetail AS S on S.ItemNo = T.ItemNo 
                            " + sqlSetter,
                orderConnection);

            DataServices.ExecuteNonQuery(
                 @"UPDATE CEL_ModuleDetail AS T INNER JOIN OrderDetail AS S on S.ItemNo = T.ItemNo 
                            " + sqlSetter,

                orderConnection);

            DataServices.ExecuteNonQuery(
                   @"UPDATE M3_ModuleDetail AS T INNER JOIN OrderDetail AS S on S.ItemNo = T.ItemNo 
                            " + sqlSetter,
               orderConnection);

            // SpecialInfo has no ItemNo join here; its UnitID column is compared with
            // OrderDetail.ItemNo instead.
            DataServices.ExecuteNonQuery(
                @"UPDATE SpecialInfo AS T INNER JOIN OrderDetail AS S on S.ItemNo = T.UnitID 
                            " + sqlSetter,
                orderConnection);
        }

        /// <summary>
        /// Fills each null row GUID in eight tables, with each row keyed by its integer id column.
        /// Each table runs on its own, so a failure in one does not stop the rest.
        /// </summary>
        private static void UpdateTablesWithNewTableGuid(IDbConnection orderConnection)
        {
            UpdateTableNewGuids(@"CEL_ModuleDetail", @"UnitModuleDetailGUID", @"UnitModuleDetailID", orderConnection);
            UpdateTableNewGuids(@"CreditInfo", @"CreditInfoGUID", @"CreditInfoID", orderConnection);
            UpdateTableNewGuids(@"M3_ModuleDetail", @"UnitModuleDetailGUID", @"UnitModuleDetailID", orderConnection);
            UpdateTableNewGuids(@"OrderDetail", @"OrderDetailGUID", @"ItemNo", orderConnection);
            UpdateTableNewGuids(@"OrderDetailTag", @"OrderDetailTagGUID", @"OrderDetailTagID", orderConnection);
            UpdateTableNewGuids(@"OrderHeader", @"OrderGUID", @"JobID", orderConnection);
            UpdateTableNewGuids(@"OrderStatus", @"OrderStatusGUID", @"OrderStatusID", orderConnection);
            UpdateTableNewGuids(@"SpecialInfo", @"SpecialInfoGUID", @"SpecialInfoID", orderConnection);
        }

        /// <summary>
        /// Reads the ids of rows whose GUID column is null, then issues one UPDATE per row with a
        /// fresh GUID and LastModifiedDate set to now. Every row therefore gets a distinct GUID.
        /// </summary>
        private static void UpdateTableNewGuids(string tableName, string guidColumn, string idColumn, IDbConnection orderConnection)
        {
            try
            {
                var idDt = GetIdDataTable(tableName, guidColumn, idColumn, orderConnection);
                var rowsList = idDt.AsEnumerable();

                foreach (var row in rowsList)
                {
                    var sql = string.Format("UPDATE {0} SET {1} = '{2}', LastModifiedDate = '{3}' WHERE {4} = {5}",
                        tableName, guidColumn, Guid.NewGuid(), DateTime.Now, idColumn, GetValue<int>(row, idColumn));

                    DataServices.ExecuteNonQuery(sql, orderConnection);
                }
            }
            catch (Exception ex)
            {
                // Any failure stops the remaining rows of this table only. The error is logged and
                // the method returns normally, so the caller goes on to the next table.
                EcatWindowsBinder.FileLogger.LogError(ex.Message, string.Format("Failure attempting to update {0} and LastModifiedDate for table {1}", guidColumn, tableName) , "UpdateTableNewGuids - Update Failure");

            }
          
        }

        private static DataTable GetIdDataTable(string tableName, string guidColumn, string idColumn, IDbConnection orderConnection)
        {
            // Selects only rows whose GUID is NULL. Unlike UpdateOrdersWithNewOrderGuid, rows
            // holding an empty string or the empty GUID are not picked up here.
            return DataServices.CreateDataTable(
                string.Format("SELECT {0} FROM {1} WHERE {2} IS NULL", idColumn, tableName, guidColumn),
                orderConnection);
        }

        private static void UpdateTableWithNewTableGuid(string tableName, string guidColumn, string idColumn, int idValue, IDbConnection orderConnection)
        {
            // Single-row form of the loop body in UpdateTableNewGuids. It does not touch
            // LastModifiedDate.
            var sql = string.Format("UPDATE {0} SET {1} = '{2}' WHERE {3} = {4}", tableName, guidColumn, Guid.NewGuid(), idColumn, idValue);
            DataServices.ExecuteNonQuery(sql, orderConnection);
        }

        /// <summary>
        /// Replaces the GUID of the rows in one order whose guidColumn equals oldGuid with a fresh
        /// GUID, and returns the affected-row count. The column defaults to tableName plus "GUID",
        /// so "SpecialInfo" uses SpecialInfoGUID.
        /// </summary>
        public static int UpdateNewGuid(IDbConnection orderConnection, Guid orderGuid, string tableName, Guid oldGuid, string guidColumn = null)
        {
            // "UnitModuleDetail" is not a table. Its rows live in CEL_ModuleDetail and
            // M3_ModuleDetail, so both are updated, each with its own new GUID. Only the
            // M3_ModuleDetail count is returned.
            if (tableName == "UnitModuleDetail")
            {
                guidColumn = guidColumn ?? tableName + "GUID";
                 DataServices.ExecuteNonQuery(string.Format(@"UPDATE CEL_ModuleDetail SET {0} = '{1}' WHERE OrderGUID = '{2}' AND {3} = '{4}'", 
                    guidColumn, Guid.NewGuid(), orderGuid, guidColumn, oldGuid), 
                    orderConnection);

                        return  DataServices.ExecuteNonQuery(string.Format(@"UPDATE M3_ModuleDetail SET {0} = '{1}' WHERE OrderGUID = '{2}' AND {3} = '{4}'",
                    guidColumn, Guid.NewGuid(), orderGuid, guidColumn, oldGuid),
                    orderConnection);
            }

            guidColumn = guidColumn ?? tableName + "GUID";
            return DataServices.ExecuteNonQuery(string.Format(@"UPDATE {0} SET {1} = '{2}' WHERE OrderGUID = '{3}' AND {4} = '{5}'", tableName,
                guidColumn, Guid.NewGuid(), orderGuid, guidColumn, oldGuid),
                orderConnection);
        }


        public static void InitializeStatusTable(IDbConnection orderConnection)
        {
            // Inserts one Status row per OrderStatusEnum member, using the enum's int as StatusID
            // and its DefaultValue as the name. Default is skipped.
            foreach (OrderStatusEnum enumStatus in Enum.GetValues(typeof(OrderStatusEnum)))
            {
                var enumName = enumStatus.DefaultValue();
                var enumId = (int)enumStatus;

                if (enumStatus == OrderStatusEnum.Default)
                {
                    continue;
                }

                // Every status is inserted as active except ProjectCanceled. ToAccessBoolean turns
                // the flag into the SQL literal.
                var activeConvert = ToAccessBoolean(!(enumStatus == OrderStatusEnum.ProjectCanceled));
                var query = new StringBuilder();
                query.Append("INSERT INTO [Status] (StatusID, StatusName, IsActiveStatus) ");
                query.AppendFormat("VALUES ({0}, '{1}', {2}) ", enumId, enumName, activeConvert);
                DataServices.ExecuteNonQuery(query.ToString(), orderConnection);
            }
        }

        /// <summary>
        /// Seeds five archive reasons. Only 'Lost Bid' and 'Other' have IsDescriptionRequired set
        /// to TRUE.
        /// </summary>
        public static void InitializeArchiveReasonTable(IDbConnection orderConnection)
        {
            DataServices.ExecuteNonQuery("INSERT INTO [ArchiveReason] (ArchiveReason, IsDescriptionRequired) VALUES ('Hold', FALSE) ", orderConnection);
            DataServices.ExecuteNonQuery("INSERT INTO [ArchiveReason] (ArchiveReason, IsDescriptionRequired) VALUES ('Canceled', FALSE) ", orderConnection);
            DataServices.ExecuteNonQuery("INSERT INTO [ArchiveReason] (ArchiveReason, IsDescriptionRequired) VALUES ('Sent to someone else for processing', FALSE) ", orderConnection);
            DataServices.ExecuteNonQuery("INSERT INTO [ArchiveReason] (ArchiveReason, IsDescriptionRequired) VALUES ('Lost Bid', TRUE) ", orderConnection);
            DataServices.ExecuteNonQuery("INSERT INTO [ArchiveReason] (ArchiveReason, IsDescriptionRequired) VALUES ('Other', TRUE) ", orderConnection);
        }

        /// <summary>
        /// Seeds the four spec types by name and leaves the remaining SpecType columns to the
        /// table's own defaults.
        /// </summary>
        public static void InitializeSpecTypeTable(IDbConnection orderConnection)
        {
            DataServices.ExecuteNonQuery("INSERT INTO [SpecType] (SpecName) VALUES ('Flat') ", orderConnection);
            DataServices.ExecuteNonQuery("INSERT INTO [SpecType] (SpecName) VALUES ('Base Alternate') ", orderConnection);
            DataServices.ExecuteNonQuery("INSERT INTO [SpecType] (SpecName) VALUES ('Basis of Design') ", orderConnection);
            DataServices.ExecuteNonQuery("INSERT INTO [SpecType] (SpecName) VALUES ('Named of Three') ", orderConnection);
        }



        /// <summary>
        /// Seeds 19 grid columns, all with IsSelected FALSE. Nine are marked IsDefault TRUE:
        /// QUANOTOContact, CustomerName, Description, JobName, DisplayJobNumber, NextActionDate,
        /// OrderStatus, Site and FormattedOrderTotalPrice.
        /// </summary>
        public static void InitializeOrderGridSettingTable(IDbConnection orderConnection)
        {
            DataServices.ExecuteNonQuery("INSERT INTO [OrderGridSetting] (ColumnName, IsSelected, IsDefault) VALUES ('QUANOTOContact', FALSE, TRUE) ", orderConnection);
            DataServices.ExecuteNonQuery("INSERT INTO [OrderGridSetting] (ColumnName, IsSelected, IsDefault) VALUES ('ActivityDate',FALSE, FALSE) ", orderConnection);
            DataServices.ExecuteNonQuery("INSERT INTO [OrderGridSetting] (ColumnName, IsSelected, IsDefault) VALUES ('CustomerName',FALSE, TRUE) ", orderConnection);
            DataServices.ExecuteNonQuery("INSERT INTO [OrderGridSetting] (ColumnName, IsSelected, IsDefault) VALUES ('Description',FALSE, TRUE) ", orderConnection);
            DataServices.ExecuteNonQuery("INSERT INTO [OrderGridSetting] (ColumnName, IsSelected, IsDefault) VALUES ('JobName', FALSE,TRUE) ", orderConnection);
            DataServices.ExecuteNonQuery("INSERT INTO [OrderGridSetting] (ColumnName, IsSelected, IsDefault) VALUES ('DisplayJobNumber', FALSE,TRUE) ", orderConnection);
            DataServices.ExecuteNonQuery("INSERT INTO [OrderGridSetting] (ColumnName, IsSelected, IsDefault) VALUES ('NextActionDate',FALSE, TRUE) ", orderConnection);
            DataServices.ExecuteNonQuery("INSERT INTO [OrderGridSetting] (ColumnName, IsSelected, IsDefault) VALUES ('OrderedBy',FALSE, FALSE) ", orderConnection);
            DataServices.ExecuteNonQuery("INSERT INTO [OrderGridSetting] (ColumnName, IsSelected, IsDefault) VALUES ('OrderStatus',FALSE, TRUE) ", orderConnection);
            DataServices.ExecuteNonQuery("INSERT INTO [OrderGridSetting] (ColumnName, IsSelected, IsDefault) VALUES ('Site',FALSE, TRUE) ", orderConnection);
            DataServices.ExecuteNonQuery("INSERT INTO [OrderGridSetting] (ColumnName, IsSelected, IsDefault) VALUES ('FormattedOrderTotalPrice',FALSE, TRUE) ", orderConnection);
            DataServices.ExecuteNonQuery("INSERT INTO [OrderGridSetting] (ColumnName, IsSelected, IsDefault) VALUES ('BidDate',FALSE, FALSE) ", orderConnection);
            DataServices.ExecuteNonQuery("INSERT INTO [OrderGridSetting] (ColumnName, IsSelected, IsDefault) VALUES ('OrderDate',FALSE, FALSE) ", orderConnection);
            DataServices.ExecuteNonQuery("INSERT INTO [OrderGridSetting] (ColumnName, IsSelected, IsDefault) VALUES ('DeliveryDate',FALSE, FALSE) ", orderConnection);
            DataServices.ExecuteNonQuery("INSERT INTO [OrderGridSetting] (ColumnName, IsSelected, IsDefault) VALUES ('CustomerPO',FALSE, FALSE) ", orderConnection);
            DataServices.ExecuteNonQuery("INSERT INTO [OrderGridSetting] (ColumnName, IsSelected, IsDefault) VALUES ('ShopOrderNo',FALSE, FALSE) ", orderConnection);
            DataServices.ExecuteNonQuery("INSERT INTO [OrderGridSetting] (ColumnName, IsSelected, IsDefault) VALUES ('ReqShipDate',FALSE, FALSE) ", orderConnection);
            DataServices.ExecuteNonQuery("INSERT INTO [OrderGridSetting] (ColumnName, IsSelected, IsDefault) VALUES ('RepContact',FALSE, FALSE) ", orderConnection);
            DataServices.ExecuteNonQuery("INSERT INTO [OrderGridSetting] (ColumnName, IsSelected, IsDefault) VALUES ('VersionCheck',FALSE, FALSE) ", orderConnection);
        }


        #region Order Detail Tags
        /// <summary>
        /// Returns the Tag text of the item's rows with IsDeleted = 0, ordered by OrderDetailTagID,
        /// as DTOs. An item with no such rows gives an empty list, never null.
        /// </summary>
        public static List<OrderDetailTagDTO> GetOrderDetailTagItems(int itemNumber)
        {
            var tagList = new List<OrderDetailTagDTO>();
            var query = $"SELECT Tag FROM OrderDetailTag WHERE IsDeleted = 0 And ItemNo = {itemNumber} Order By OrderDetailTagID";
            var dataTable = DataServices.CreateDataTable(ConnectionGroup.OrderConnection, query);

            if (dataTable.Rows.Count <= 0)
            {
                return tagList;
            }

            foreach (DataRow row in dataTable.Rows)
            {
                tagList.Add(new OrderDetailTagDTO(row["Tag"].ToString()));
            }

            return tagList;
        }

        /// <summary>
        /// Resizes the tag list to exactly quantity entries. A longer list is cut to its first
        /// quantity tags, and a shorter one is padded with generated "tag - n" names numbered from
        /// the current count plus one. With 2 tags, quantity 4 and orderDetailTag "AHU", it adds
        /// "AHU - 3" and "AHU - 4".
        /// </summary>
        public static List<OrderDetailTagDTO> PopulateOrderDetailTagGroup(List<OrderDetailTagDTO> tagGroup, int quantity, string orderDetailTag)
        {
            if (tagGroup == null)
            {
                tagGroup = new List<OrderDetailTagDTO>();
            }

            // When no cut is needed, tagGroup is still the caller's list, so the entries padded
            // below are added to that same list.
            tagGroup = tagGroup.Count - quantity > 0 ? tagGroup.Take(quantity).ToList() : tagGroup;
            
            var listCount = quantity - tagGroup.Count;
            // startAt works out to the current count: with quantity 4 and 2 tags, listCount is 2
            // and startAt is 2. A quantity of zero or less leaves an empty list.
            var startAt = quantity - listCount;
            
            for (var i = startAt; i < quantity; i++) 
            {
                tagGroup.Add(new OrderDetailTagDTO(string.Format("{0} - {1}", orderDetailTag, (i + 1))));
            }

            return tagGroup;
        }


        public static void InsertOrderDetailTags(int itemNumber, Guid orderGUID, Guid orderDetailGuid, List<OrderDetailTagDTO> orderDetailTags, IDbConnection orderConn = null)
        {
            // One INSERT per tag, each with its own new OrderDetailTagGUID and the given order and
            // detail GUIDs. The tag text goes in as a parameter, with null sent as an empty
            // string.
            foreach (var orderDetailTag in orderDetailTags)
            {
                DataServices.ExecuteNonQuery(string.Format("INSERT INTO OrderDetailTag (ItemNo, OrderDetailTagGUID, OrderGUID, OrderDetailGuid, Tag) " +
                                                           "VALUES ({0}, '{1}', '{2}', '{3}', @Tag) ", 
                                                           itemNumber, Guid.NewGuid(), orderGUID, orderDetailGuid),
                                             new List<OleDbParameter> { DataServices.CreateOleDbParameter("@Tag", orderDetailTag.Tag ?? string.Empty) },
                                             orderConn ?? OrderConnection);
            }
        }

        public static void UpdateOrderDetailTags(int itemNumber, List<OrderDetailTagDTO> orderDetailTags)
        {
            // Existing tags are deleted first, so a null list, or an item with no OrderDetail row,
            // leaves the item with no tags.
            DeleteOrderDetailTags(itemNumber);

            if (orderDetailTags == null)
            {
                return;
            }

            var dataTable = GetOrderDetail(itemNumber);
            if (dataTable == null || dataTable.Rows.Count <= 0)
            {
                return;
            }

            // Both GUIDs come from the first OrderDetail row returned for the item and are parsed
            // from their text form.
            var orderGuid = Guid.Parse(dataTable.Rows[0]["OrderGuid"].ToString());
            var orderDetailGuid = Guid.Parse(dataTable.Rows[0]["OrderDetailGuid"].ToString());
            InsertOrderDetailTags(itemNumber, orderGuid, orderDetailGuid, orderDetailTags);
        }

        public static void DeleteOrderDetailTags(int itemNumber)
        {
            // Removes every tag row for the item, including rows already flagged IsDeleted.
            DataServices.ExecuteNonQuery(string.Format("DELETE FROM OrderDetailTag WHERE ItemNo = {0} ", itemNumber), OrderConnection);
        }

        #endregion Order Detail Tags

        public static void UpdateLastUploadedForTable(string tableName, string guidColumn, Guid guidColumnValue, QuanotoDbConnection orderConnection = null)
        {
            // OrderDetailTag rows are never stamped; the method returns before building any SQL.
            if (tableName.Equals("OrderDetailTag"))
            {
                return;
            }

            // The table name is wrapped in brackets and the GUID is matched as text. Every row
            // with that GUID gets LastUploadedDate set to now.
            var sql = string.Format("UPDATE [{0}] SET [LastUploadedDate] = @LastUploadedDate WHERE {1} = @GuidValue", tableName, guidColumn);

            var parameterList = new List<OleDbParameter>
            {
                DataServices.CreateOleDbParameter("@LastUploadedDate", DateTime.Now, OleDbType.Date),
                DataServices.CreateOleDbParameter("@GuidValue", guidColumnValue.ToString(), OleDbType.VarWChar)
            };

            DataServices.ExecuteNonQuery(sql, parameterList, orderConnection);
        }

        public static void TakeOwnerShip(Guid ownerGuid, IDbConnection ordConn, bool forcedToTake = false)
        {
            // Forced mode gives every header the new owner and permission 1. Otherwise only
            // headers with no owner or no OrderPermissionID are changed.
            var sql = forcedToTake
                ? string.Format("Update OrderHeader Set Owner ='{0}', OrderPermissionID = 1", ownerGuid)
                : string.Format("Update OrderHeader Set Owner ='{0}', OrderPermissionID = 1 Where Owner is null or OrderPermissionID is null", ownerGuid);

            DataServices.ExecuteNonQuery(sql, ordConn);
        }
    }
}
