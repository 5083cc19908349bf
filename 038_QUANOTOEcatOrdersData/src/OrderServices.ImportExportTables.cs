/*
 * Imports, copies, reads, exports and deletes order rows in the order database. Import reads each
 * table from an OleDb import file and the matching table from the order database, then inserts the
 * file's rows one at a time. JobID, item numbers and unit IDs are swapped for new values during
 * the insert, and the child module and special-info rows of each OrderDetail row are imported
 * right after it. Export copies rows older than an activity date into another Access file, and
 * deletion removes child tables before OrderHeader. The class-level MaxOrderDetailItemNo counter
 * is shared by every import call.
 */
using QUANOTO.Connection;
using QUANOTO.Domain.Extension;
using QUANOTO.Utility.Objects.Methods;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using static QUANOTO.Connection.ConnectionGroup;

namespace QUANOTO.Ecat.Orders.Data
{
    public static partial class OrderServices
    {
        #region Methods
        /// <summary>
        /// Counts the OrderStatus rows for the job and returns true when at least one exists;
        /// several rows for one job still give true.
        /// </summary>
        public static bool DoesOrderstatusExists(long JobID)
        {
            var count = Convert.ToInt32(DataServices.ExecuteScalar("Select Count(*) from OrderStatus where JobID= " + JobID,OrderConnection));
            if (count <= 0)
                return false;
            else
                return true;
        }
        
        /// <summary>
        /// Executes DB statement that updates order status of a given order
        /// </summary>
        /// <param name="jobId"></param>
        /// <param name="statusId"></param>
        /// <param name="modifiedDate"></param>
        public static void UpdateOrderStatus(long jobId, int statusId, DateTime? modifiedDate = null)
        {
            // OrderDate is always stamped with the current time, and LastModifiedDate gets the
            // caller's value or, when that is null, the current time as well.
            modifiedDate = modifiedDate ?? DateTime.Now;
            DataServices.ExecuteNonQuery("Update [OrderStatus] SET OrderDate = '" + DateTime.Now.ToString() + "', StatusID = " + statusId + ", LastModifiedDate = '" + modifiedDate + "' where JobID = " + jobId, OrderConnection);
        }

        public static void UpdateOrderStatus(DateTime? deliverydate , int statusid , long jobid)
        {
            // With no delivery date given, the stored delivery date is set to 70 days after the
            // current time.
            if(!deliverydate.HasValue)
                deliverydate = DateTime.Now.AddDays(70);
            DataServices.ExecuteNonQuery("Update [OrderStatus] SET OrderDate = '" + DateTime.Now.ToString() + "', DeliveryDate = '" + deliverydate + "', StatusID = " + statusid + ", LastModifiedDate = '"+DateTime.Now.ToString()+"' where JobID = " +jobid, OrderConnection);
        }

        public static void UpdateOwner(Guid owner, List<Guid> orderGuids)
        {
            // Runs one UPDATE per GUID, all with the same owner and timestamp. An empty list
            // leaves the database unchanged.
            foreach (Guid orderGuid in orderGuids)
                DataServices.ExecuteNonQuery("Update [OrderHeader] SET Owner = '" + owner.ToString() + "', LastModifiedDate = '" + DateTime.Now.ToString() + "' where OrderGUID = '" + orderGuid.ToString() + "'", OrderConnection);
        }

        public static int GetDuplicateOrders(long jobid)
        {
            // Finds the OrderGUID of the job's header, then counts every OrderHeader row carrying
            // that GUID. If two headers share it, the result is 2. The subquery must yield a
            // single GUID for the comparison to work.
            return Convert.ToInt32(DataServices.ExecuteScalar("Select distinct count(*) from OrderHeader where OrderGUID = (select distinct OrderGUID from orderheader where jobID = " + jobid + " )", OrderConnection));
        }

        /// <summary>
        /// Gets list of tables that exist in both the import file and the order database
        /// </summary>
        /// <param name="importFileConnection">Source Connection for copying orders</param>
        /// <returns>List of String, which is table name</returns>
        private static List<string> GetTableNamesToImport(OleDbConnection importFileConnection)
        {
            // Both name lists come from the table catalogs, the first of the import file and the
            // second of the order database.
            IList<string> tableSourceNames = DataServices.ListTableNames(importFileConnection);
            IList<string> orderDataTableNames = DataServices.ListTableNames(((QuanotoDbConnection)OrderConnection).ToOleDbConnection);

            // Keeps only the names present in both files; Contains and Except use default ordinal
            // string comparison, so names that differ only in case don't match.
            var tableDestinationNames = tableSourceNames.Where((i) => orderDataTableNames.Contains(i));

            // These tables are never returned, even when both files have them. OrderHeader and the
            // per-unit tables are imported through their own calls, which carry the new JobID and
            // item numbers.
            List<string> exceptionTables = new List<string>() { "OrderHeader", "Cel_ModuleDetail", "M3_ModuleDetail", "SpecialInfo", "ExportInfo", "ArchiveReason",
                                                        "Status", "SpecType", "Version", "OrderGridSetting", "NationalAccount" };
            return tableDestinationNames.Except(exceptionTables).ToList();
        }

        /// <summary>
        /// Gets new JobID from order database
        /// </summary>
        /// <returns>int, which is a new JobID</returns>
        private static int GetNewJobId()
        {
            // Takes the current highest JobID and adds one, so a maximum of 41 yields 42.
            return Parsers.Parser(DataServices.ExecuteScalar("SELECT MAX(JobID) FROM OrderHeader;", OrderConnection), 0) + 1;
        }

        public static int GetCurrentJobId(IDbConnection cnn = null)
        {
            // Returns the highest JobID without adding one. When the caller passes no connection,
            // it reads the order database.
            return Parsers.Parser(DataServices.ExecuteScalar("SELECT MAX(JobID) FROM OrderHeader;", cnn ?? OrderConnection), 0);
        }

        public static int GetCurrentItemNo()
        {
            // Highest ItemNo across all of OrderDetail, not only one job. CopyUnitTable uses it as
            // its default item number.
            return Parsers.Parser(DataServices.ExecuteScalar("SELECT MAX(ItemNo) FROM OrderDetail;", OrderConnection), 0);
        }

        /// <summary>
        /// Imports order tables to current Order database
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="importFileConnection"></param>
        /// <param name="jobId"></param>
        /// <param name="itemNo"></param>
        public static void ImportOrderTable(string tableName, OleDbConnection importFileConnection, int? jobId = null, int? itemNo = null)
        {
            // Each row of the import table becomes its own parameterized INSERT on the order
            // database. Columns the destination table lacks are skipped, and key columns are
            // either replaced or dropped, as the branches below decide.
            DataTable importDataTable = null;
            DataTable orderDataTable = null;

            // Holds the SplitSysID values already handled in this call, so the renumbering below
            // runs once per distinct value and not once per row.
            List<string> uniqueSplitID = new List<string>();

            // GetTables filters the import-file query by itemNo (ItemNo or UnitID) when one is
            // given, which is how the recursive child imports pick only the rows of one unit.
            GetTables(tableName, ref importDataTable, ref orderDataTable, importFileConnection, itemNo);

            // The Version table is fetched but never inserted.
            if (tableName.Equals("Version"))
                return;

            if (importDataTable != null && orderDataTable != null && importDataTable.Rows.Count > 0)
            {
                for (int i = 0; i < importDataTable.Rows.Count; i++)
                {
                    #region Insert Into
                    StringBuilder insertInto = new StringBuilder();
                    StringBuilder values = new StringBuilder();
                    insertInto.Append("INSERT INTO " + tableName + " (");
                    values.Append(") VALUES (");
                    #endregion Insert Into

                    List<OleDbParameter> dbParams = new List<OleDbParameter>();

                    // Column names and parameters are appended in the same order. OleDb binds
                    // parameters by position, so the order of the placeholders must match the
                    // order of the parameter list.
                    for (int j = 0; j <= importDataTable.Columns.Count - 1; j++)
                    {
                        string importColName = importDataTable.Columns[j].ColumnName;

                        if (orderDataTable.Columns.Contains(importColName))
                        {
                            // Get New split system id from SQL
                            if (importColName.Equals("SplitSysID") && tableName.Equals("OrderDetail")
                                && importDataTable.Rows[i][importColName].ToString() != null && importDataTable.Rows[i][importColName].ToString() != "" && !uniqueSplitID.Contains(importDataTable.Rows[i][importColName].ToString()))
                            {
                                // Renumbers the rows already in the order database that carry this
                                // SplitSysID to the value from GetNextSplitNumber. The imported
                                // row itself keeps its original SplitSysID through a later branch.
                                uniqueSplitID.Add(importDataTable.Rows[i][importColName].ToString());

                                string splitsysId = GetNextSplitNumber();

                                List<OleDbParameter> splitParams = new List<OleDbParameter>()
                                {
                                    DataServices.CreateOleDbParameter("@NewSplitSysID", splitsysId),
                                    DataServices.CreateOleDbParameter("@SplitSysID", importDataTable.Rows[i][importColName].ToString())
                                };
                                DataServices.ExecuteNonQuery("Update OrderDetail Set [SplitSysID] = @NewSplitSysID where SplitSysID = @SplitSysID", splitParams, OrderConnection);
                            }

                            // ActivityDate is not copied; every inserted row gets the current
                            // time, typed as a date.
                            if (importColName.Equals("ActivityDate"))
                            {
                                insertInto.Append($"[{importColName}], ");
                                values.Append($"@{importColName}, ");
                                dbParams.Add(DataServices.CreateOleDbParameter("@" + importColName, DateTime.Now, OleDbType.Date));
                            }
                            else if (importColName.Equals("Unit_ShipDate") || importColName.Equals("ReqShipDate"))
                            {
                                // Ship dates keep their imported value, but the parameter is
                                // forced to the OleDb date type.
                                insertInto.Append($"[{importColName}], ");
                                values.Append($"@{importColName}, ");
                                dbParams.Add(DataServices.CreateOleDbParameter("@" + importColName, importDataTable.Rows[i][importColName], OleDbType.Date));
                            }
                            else if ((importColName.Equals("JobID"))
                                && (tableName.Equals("OrderDetail") || tableName.Equals("SpecialInfo") || tableName.Equals("CEL_ModuleDetail") || tableName.Equals("M3_ModuleDetail") || tableName.ToLower().Equals("creditinfo") || tableName.ToLower().Equals("orderstatus")))
                            {
                                // For these child tables the imported JobID is replaced by the
                                // jobId argument. CreditInfo and OrderStatus are matched in any
                                // case, the others only with exact casing.
                                insertInto.Append($"[{importColName}], ");
                                values.Append($"@{importColName}, ");
                                dbParams.Add(DataServices.CreateOleDbParameter("@" + importColName, jobId));
                            }
                            else if ((importColName.Equals("ItemNo") && (tableName.Equals("OrderDetail") || tableName.Equals("CEL_ModuleDetail") || tableName.Equals("M3_ModuleDetail")))
                                || (importColName.Equals("UnitID") && tableName.Equals("SpecialInfo")))
                            {
                                insertInto.Append($"[{importColName}], ");
                                values.Append($"@{importColName}, ");

                                // Only OrderDetail rows advance the shared counter. Module and
                                // SpecialInfo rows take its current value, so they get the number
                                // of the OrderDetail row inserted just before them. For example,
                                // with the counter at 10, an OrderDetail row gets 11 and its CEL,
                                // M3 and SpecialInfo rows also get 11.
                                if (tableName.Equals("OrderDetail"))
                                    MaxOrderDetailItemNo += 1;

                                dbParams.Add(DataServices.CreateOleDbParameter("@" + importColName, MaxOrderDetailItemNo));
                            }
                            else if (!importColName.Equals("JobID") && !importColName.Equals("ItemNo") && !importColName.Equals("SpecialInfoID") && !importColName.Equals("CreditInfoID")
                                             && !importColName.Equals("OrderStatusID") && !importColName.Equals("UnitModuleDetailID") && !importColName.Equals("OrderDetailTagID"))
                            {
                                // This branch catches every column not handled above. JobID and
                                // ItemNo outside the listed tables, and the listed ID columns, are
                                // left out entirely, so the source's key values are not copied.
                                insertInto.Append($"[{importColName}], ");
                                values.Append($"@{importColName},");
                                // This parameter is built directly, without the column's data
                                // type, so OleDb infers its type from the value itself.
                                if (tableName.Equals("CEL_ModuleDetail") && (importColName.Equals("Clearance")))
                                    dbParams.Add(new OleDbParameter { ParameterName = $"@{importColName}", Value = importDataTable.Rows[i][importColName] ?? string.Empty });
                                else
                                    dbParams.Add(DataServices.CreateOleDbParameter("@" + importColName, importDataTable.Rows[i][importColName], importDataTable.Columns[importColName].DataType));
                            }
                        }
                    }

                    // Trimming removes the trailing separator from both parts. For example,
                    // "INSERT INTO T ([A], [B], " becomes "INSERT INTO T ([A], [B]", and ") VALUES
                    // (@A, @B," becomes ") VALUES (@A, @B" before the final ")" is added.
                    if (DataServices.ExecuteNonQuery(insertInto.ToString().Trim().Trim(',') + values.ToString().Trim().Trim(',') + ")", dbParams, OrderConnection) > 0)
                    {
                        // After each OrderDetail row is inserted, its children are imported. They
                        // are selected by the row's original ItemNo in the import file, and they
                        // receive the new number already in MaxOrderDetailItemNo.
                        if (tableName == "OrderDetail")
                        {
                            object itemNumber = importDataTable.Rows[i]["ItemNo"];
                            ImportOrderTable("CEL_ModuleDetail", importFileConnection, jobId, itemNumber.To<int>());
                            ImportOrderTable("M3_ModuleDetail", importFileConnection, jobId, itemNumber.To<int>());
                            ImportOrderTable("SpecialInfo", importFileConnection, jobId, itemNumber.To<int>());
                        }

                        Console.WriteLine("Order was updated.");
                    }
                    else
                    {
                        Console.WriteLine("Order was not updated.");
                        // A row that inserts nothing stops the import with an exception. Rows
                        // inserted earlier in this call, or by earlier recursive calls, are not
                        // removed here.
                        throw new InvalidDataException("Error importing order.");
                    }
                }
            }
        }

        private static void ResetAutoincrement(string tableName, string colName, long startUpNumber = 1)
        {
            // Uses the Access DDL form COUNTER(seed, increment), so a startUpNumber of 100 makes
            // the next autonumber 100, counting up by 1.
            DataServices.ExecuteNonQuery($"ALTER TABLE {tableName} ALTER COLUMN {colName} COUNTER({startUpNumber},1)", OrderConnection);
        }

        /// <summary>
        /// Copies the rows of a unit table within the Current Order database
        /// </summary>
        /// <param name="currentKey">Item number or unit id of the rows to copy</param>
        /// <param name="tableName"></param>
        /// <param name="jobId">Job Id given to the copied rows</param>
        /// <param name="orderGuid"></param>
        /// <param name="orderDetailGuid"></param>
        /// <param name="newItemNumber"></param>
        /// <param name="orderConn"></param>
        public static void CopyUnitTable(long currentKey, string tableName, int jobId, Guid orderGuid, Guid orderDetailGuid, long newItemNumber = -1, IDbConnection orderConn = null)
        {
            // SpecialInfo rows belong to a unit through UnitID, and the other unit tables through
            // ItemNo.
            string tableKeyName = tableName == "SpecialInfo" ? "UnitID" : "ItemNo";

            // Rows are always read from the order database, even when orderConn points the inserts
            // somewhere else.
            DataTable orderDataTable = DataServices.CreateDataTable($"SELECT * FROM {tableName} WHERE {tableKeyName} = " + currentKey.ToString(), OrderConnection);

            // A non-positive newItemNumber falls back to the current MAX(ItemNo) of OrderDetail,
            // without adding one. If the maximum is 57, the copies get 57.
            newItemNumber = newItemNumber > 0 ? newItemNumber : GetCurrentItemNo();

            if (tableName.Equals("Version"))
                return;

            if (orderDataTable != null && orderDataTable.Rows.Count > 0)
            {
                for (int i = 0; i < orderDataTable.Rows.Count; i++)
                {
                    #region Insert Into
                    StringBuilder insertInto = new StringBuilder();
                    StringBuilder values = new StringBuilder();
                    insertInto.Append("INSERT INTO " + tableName + " (");
                    values.Append(") VALUES (");
                    #endregion Insert Into

                    List<OleDbParameter> dbParams = new List<OleDbParameter>();

                    for (int j = 0; j <= orderDataTable.Columns.Count - 1; j++)
                    {
                        string colName = orderDataTable.Columns[j].ColumnName;

                        // Apart from ActivityDate, which becomes the current time, and the ship
                        // dates, which are forced to the date type, each branch replaces an
                        // identity column with a value from the arguments or with a fresh GUID.
                        if (colName.Equals("ActivityDate"))
                        {
                            insertInto.Append(colName + ", ");
                            values.Append($"@{colName}, ");
                            dbParams.Add(DataServices.CreateOleDbParameter("@" + colName, DateTime.Now, OleDbType.Date));
                        }
                        else if (colName.Equals("Unit_ShipDate") || colName.Equals("ReqShipDate"))
                        {
                            insertInto.Append(colName + ", ");
                            values.Append($"@{colName}, ");
                            dbParams.Add(DataServices.CreateOleDbParameter("@" + colName, orderDataTable.Rows[i][colName], OleDbType.Date));
                        }
                        else if ((colName.Equals("JobID")) && (tableName.Equals("OrderDetail") || tableName.Equals("SpecialInfo") || tableName.Equals("CEL_ModuleDetail") || tableName.Equals("M3_ModuleDetail")))
                        {
                            insertInto.Append(colName + ", ");
                            values.Append($"@{colName}, ");
                            dbParams.Add(DataServices.CreateOleDbParameter("@" + colName, jobId));
                        }
                        else if ((colName.Equals("ItemNo")) && (tableName.Equals("OrderDetail") || tableName.Equals("CEL_ModuleDetail") || tableName.Equals("M3_ModuleDetail")))
                        {
                            insertInto.Append(colName + ", ");
                            values.Append($"@{colName}, ");
                            dbParams.Add(DataServices.CreateOleDbParameter("@" + colName, newItemNumber));
                        }
                        else if (colName.Equals("UnitID") && tableName.Equals("SpecialInfo"))
                        {
                            insertInto.Append(colName + ", ");
                            values.Append($"@{colName}, ");
                            dbParams.Add(DataServices.CreateOleDbParameter("@" + colName, newItemNumber));
                        }
                        else if (colName.ToLower().Equals("orderguid"))
                        {
                            // The GUID columns are matched in any case. The copies are attached to
                            // the caller's order and order detail GUIDs.
                            insertInto.Append(colName + ", ");
                            values.Append($"@{colName}, ");
                            dbParams.Add(DataServices.CreateOleDbParameter("@" + colName, orderGuid));
                        }
                        else if (colName.ToLower().Equals("orderdetailguid"))
                        {
                            insertInto.Append(colName + ", ");
                            values.Append($"@{colName}, ");
                            dbParams.Add(DataServices.CreateOleDbParameter("@" + colName, orderDetailGuid));
                        }
                        else if (colName.ToLower().Equals("unitmoduledetailguid") || colName.ToLower().Equals("specialinfoguid"))
                        {
                            // Each copied module or special-info row gets a new GUID of its own,
                            // so copies never share a row GUID with their source.
                            insertInto.Append(colName + ", ");
                            values.Append($"@{colName}, ");
                            dbParams.Add(DataServices.CreateOleDbParameter("@" + colName, Guid.NewGuid()));
                        }
                        else if (!colName.Equals("JobID") && !colName.Equals("ItemNo") & !colName.Equals("SpecialInfoID") & !colName.Equals("LastUploadedDate") && !colName.Equals("CEL_ModuleDetailID") && !colName.Equals("M3_ModuleDetailID") && !colName.Equals("UnitModuleDetailID"))
                        {
                            // Only this catch-all branch brackets the column name. Surrogate ID
                            // columns and LastUploadedDate are left out of the copy.
                            insertInto.Append($"[{colName}], ");
                            values.Append($"@{colName}, ");
                            dbParams.Add(DataServices.CreateOleDbParameter("@" + colName, orderDataTable.Rows[i][colName]));
                        }
                    }

                    // The insert goes through orderConn when one is given, otherwise through the
                    // order database. Any row that inserts nothing throws, the same way as in
                    // ImportOrderTable.
                    if (DataServices.ExecuteNonQuery(insertInto.ToString().Trim().Trim(',') + values.ToString().Trim().Trim(',') + ")", dbParams, orderConn ?? OrderConnection) > 0)
                    {
                        Console.WriteLine("Order was updated.");
                    }
                    else
                    {
                        Console.WriteLine("Order was not updated.");
                        throw new InvalidDataException("Error importing order.");
                    }
                }
            }
        }

        /// <summary>
        ///Gets import file's data table and current order database's data table
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="importDataTable"></param>
        /// <param name="orderDataTable"></param>
        /// <param name="idKey"></param>
        private static void GetTables(string tableName, ref DataTable importDataTable, ref DataTable orderDataTable, OleDbConnection importFileConnection, int? idKey = null)
        {
            // The module and detail tables are read in ItemNo order from both sources. Only the
            // import-file query is narrowed to one item when idKey has a value.
            if (tableName.Equals("CEL_ModuleDetail") || tableName.Equals("M3_ModuleDetail") || tableName.Equals("OrderDetail"))
            {
                // The key is written straight into the SQL text, so idKey 12 gives " WHERE ItemNo
                // = 12 ".
                string strWhere = idKey.HasValue ? string.Format(" WHERE ItemNo = {0} ", idKey) : string.Empty;
                importDataTable = DataServices.CreateDataTable(string.Format("SELECT * FROM {0} {1} ORDER BY [ItemNo]", tableName, strWhere), importFileConnection);
                orderDataTable = DataServices.CreateDataTable(string.Format("SELECT * FROM {0} ORDER BY [ItemNo]", tableName), OrderConnection);
                return;
            }

            if (tableName.Equals("SpecialInfo"))
            {
                // SpecialInfo uses the same idKey, but as a UnitID filter and with no ordering.
                string strWhere = idKey.HasValue ? string.Format(" WHERE UnitID = {0} ", idKey) : string.Empty;
                importDataTable = DataServices.CreateDataTable(string.Format("SELECT * FROM {0} {1}", tableName, strWhere), importFileConnection);
                orderDataTable = DataServices.CreateDataTable(string.Format("SELECT * FROM {0}", tableName), OrderConnection);
                return;
            }

            if (tableName.Equals("OrderHeader"))
            {
                importDataTable = DataServices.CreateDataTable(string.Format("SELECT * FROM {0} ORDER BY [JobID]", tableName), importFileConnection);
                orderDataTable = DataServices.CreateDataTable(string.Format("SELECT * FROM {0} ORDER BY [JobID]", tableName), OrderConnection);
                return;
            }

            // Any other table is read whole from both files, unsorted.
            importDataTable = DataServices.CreateDataTable("SELECT * FROM " + tableName, importFileConnection);
            orderDataTable = DataServices.CreateDataTable("SELECT * FROM " + tableName, OrderConnection);
        }

        /// <summary>
        /// Executes DB statement that updates a new JobID of a given jobid
        /// </summary>
        /// <param name="tablename"></param>
        /// <param name="jobId"></param>
        /// <param name="newJobId"></param>
        /// <returns></returns>
        private static int UpdateJobId(string tablename, int jobId, long newJobId)
        {
            // Returns 0 when the table has no rows for the old JobID. It throws only when rows
            // exist but the UPDATE changes none.
            if (DataServices.CreateDataTable("SELECT * FROM " + tablename + " WHERE JobID = " + jobId.ToString(), OrderConnection).Rows.Count > 0)
            {
                int numOfRowsAffected = DataServices.ExecuteNonQuery("UPDATE " + tablename + " SET JobID = " + newJobId.ToString() + " WHERE JobID = " + jobId.ToString(), OrderConnection);

                if (numOfRowsAffected > 0)
                    return numOfRowsAffected;
                else
                    throw new InvalidDataException("Error importing order.");
            }

            return 0;
        }

        /// <summary>
        /// Executes DB statement that updates ItemNo of a given row in a table
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="itemNo"></param>
        /// <param name="newItemNo"></param>
        /// <returns></returns>
        private static int UpdateItemNo(string tableName, int itemNo, int newItemNo)
        {
            // The key column name depends on the table, as GetItemNoName decides: UnitID for
            // SpecialInfo and ItemNo for the detail tables.
            string colName = GetItemNoName(tableName);

            if (DataServices.CreateDataTable($"SELECT * FROM {tableName} WHERE {colName} = {itemNo}", OrderConnection).Rows.Count > 0)
            {
                // After the update no row has the old value unless itemNo equals newItemNo; in
                // that case the following delete is skipped.
                int numOfRowsAffected = DataServices.ExecuteNonQuery("UPDATE " + tableName + " SET " + GetItemNoName(tableName) + " = " + newItemNo.ToString() + " WHERE " + GetItemNoName(tableName) + " = " + itemNo.ToString(), OrderConnection);
                // The DELETE is built from the same column name and old value as the check above.
                if (itemNo != newItemNo)
                    DataServices.ExecuteNonQuery("DELETE * FROM " + tableName + " WHERE " + colName + " = " + itemNo.ToString(), OrderConnection);
                if (numOfRowsAffected > 0)
                    return numOfRowsAffected;
                else
                    throw new InvalidDataException("Error importing order.");
            }

            return 0;
        }

        /// <summary>
        /// Gets column name of Item No of a given table
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        private static string GetItemNoName(string tableName)
        {
            // Any table name not listed returns an empty string.
            switch (tableName)
            {
                case "OrderDetail":
                case "CEL_ModuleDetail":
                case "M3_ModuleDetail":
                    return "ItemNo";

                case "SpecialInfo":
                    return "UnitID";
            }

            return "";
        }

        public static DataTable[] GetOrderTables(long jobId)
        {
            // Builds one DataTable per order table in a fixed order, all filtered by the same
            // JobID. Each table is named after its source table, so callers can look tables up by
            // name.
            DataTable[] dataTables = new DataTable[]
            {
                GetOrderTable("OrderDetail", jobId),
                GetOrderTable("OrderDetailTag", jobId),
                GetOrderTable("OrderHeader", jobId),
                GetOrderTable("SpecialInfo", jobId),
                GetOrderTable("CEL_ModuleDetail", jobId),
                GetOrderTable("M3_ModuleDetail", jobId),
                GetOrderTable("Version", jobId),
                 GetOrderTable("CreditInfo", jobId),
                 GetOrderTable("OrderStatus", jobId)
            };

            return dataTables;
        }

        public static string GetOrderSql(string tableName)
        {
            string sql = "";
            switch (tableName.ToLower())
            {
                case "cel_moduledetail":
                case "m3_moduledetail":
                    // Only rows not flagged as deleted are returned. The module rows come in
                    // ItemNo order, and OrderDetail comes in priority order first and ItemNo order
                    // after that.
                    sql = string.Format("Select * From [{0}] Where IsDeleted = 0 And [JobID] = @JobID ORDER BY [ItemNo]", tableName);
                    break;

                case "orderdetail":
                    sql = string.Format("Select * From [{0}] Where IsDeleted = 0 And [JobID] = @JobID ORDER BY [PriorityIndex], [ItemNo]", tableName);
                    break;

                case "orderdetailtag":
                    // Tags carry no JobID of their own, so they are tied to the job through the
                    // OrderDetailGUID of their OrderDetail row.
                    sql = "SELECT OrderDetailTag.* FROM OrderDetailTag INNER JOIN OrderDetail ON OrderDetailTag.OrderDetailGUID = OrderDetail.OrderDetailGUID WHERE OrderDetailTag.IsDeleted = 0 AND [JobID] = @JobID ORDER BY OrderDetailTagID";
                    break;

                case "specialinfo":
                    // Besides the JobID filter, a SpecialInfo row is kept only if its UnitID
                    // matches the ItemNo of some non-deleted OrderDetail row with a positive
                    // JobID, in any job.
                    sql = @"Select * From [SpecialInfo]                
                        Where [JobID] = @JobID AND IsDeleted = 0 AND
                        [UnitID] IN (SELECT [ItemNo] FROM OrderDetail Where IsDeleted = 0 And JobID>0) 
                        ORDER BY SpecialInfoID";
                    break;

                case "version":
                    // Version has no JobID filter and yields a single row.
                    sql = string.Format("Select TOP 1 * From [{0}]", tableName);
                    break;

                default:
                    // OrderHeader, CreditInfo, OrderStatus and any other table return at most one
                    // row for the job.
                    sql = string.Format("Select TOP 1 * From [{0}] Where [JobID] = @JobID", tableName);
                    break;
            }

            return sql;
        }

        public static OleDbParameter GetJobIdParameter(long jobId)
        {
            // The JobID parameter is declared as VarChar although it holds a long value. Every
            // query from GetOrderSql gets this single parameter.
            return new OleDbParameter() { ParameterName = "@JobID", OleDbType = OleDbType.VarChar, Value = jobId };
        }

        public static DataTable GetOrderTable(string tableName, long jobId)
        {
            List<OleDbParameter> parameters = new List<OleDbParameter>() { GetJobIdParameter(jobId) };
            DataTable dt = DataServices.CreateDataTable(GetOrderSql(tableName), parameters, OrderConnection);
            // The table takes the name passed in, not its lower-cased form, so names in the data
            // set match those in GetOrderTables.
            dt.TableName = tableName;
            return dt;
        }

        public static DataSet GetOrderDataSet(long jobId)
        {
            DataSet dataSet = new DataSet();
            dataSet.Tables.AddRange(GetOrderTables(jobId));
            // The data set is fully loaded before every JobID in it is overwritten. Only the
            // in-memory copy changes; the database rows keep their real JobID.
            SetAefJobId(ref dataSet);
            return dataSet;
        }

        public static void SetAefJobId(ref DataSet ds)
        {
            // Every row of each table that has a JobID column is set to 1. Tables without that
            // column are left as they are.
            foreach (DataTable dt in ds.Tables)
            {
                if (dt.Columns.Contains("JobID"))
                {
                    foreach (DataRow schedRow in dt.Rows)
                    {
                        schedRow["JobID"] = 1;
                    }
                }
            }
        }

        public static void SetOrderStatusForAef(ref DataSet ds, int statusID)
        {
            // Works like SetAefJobId but on StatusID, giving every row in the data set the status
            // passed in.
            foreach (DataTable dt in ds.Tables)
            {
                if (dt.Columns.Contains("StatusID"))
                {
                    foreach (DataRow schedRow in dt.Rows)
                    {
                        schedRow["StatusID"] = statusID;
                    }
                }
            }
        }

        public static void ExportOrdersByDate(DateTime archiveDate, string destinationPath, bool deleterecycled)
        {
            // OrderHeader is exported first, and then its child tables. The target file must
            // already contain these tables with matching columns.
            List<string> exportTableNames = new List<string>();
            exportTableNames.Add("OrderHeader");
            exportTableNames.Add("OrderDetail");
            exportTableNames.Add("CEL_ModuleDetail");
            exportTableNames.Add("M3_ModuleDetail");
            exportTableNames.Add("CreditInfo");
            exportTableNames.Add("SpecialInfo");
            exportTableNames.Add("Version");

            foreach (string tableName in exportTableNames)
            {
                // Each table is copied with a single INSERT ... SELECT run on the order
                // connection, which writes straight into the file at destinationPath.
                DataServices.ExecuteNonQuery(GetExportSQLByActivityDate(tableName, destinationPath, archiveDate, deleterecycled).ToString(), ConnectionGroup.OrderConnection);
            }
        }

        public static string GetExportSQLByActivityDate(string tableName, string destinationPath, DateTime activityDate, bool deleterecycled)
        {
            StringBuilder sql = new StringBuilder();
            // GetExportSQL supplies the INSERT and SELECT ... FROM part, and this method adds the
            // join, the filter and the ordering.
            sql.Append(GetExportSQL(tableName, destinationPath));
            if (tableName != "OrderHeader")
            {
                // Child tables join to OrderHeader by JobID, so their rows are chosen by their
                // header's ActivityDate.
                sql.AppendFormat("INNER JOIN [OrderHeader] ON [{0}].[JobID] = [OrderHeader].[JobID] ", tableName);
            }
            // The date is formatted with the invariant culture in month-first order inside Access
            // # delimiters, which Access parses regardless of the machine's culture.
            sql.AppendFormat(CultureInfo.InvariantCulture, "WHERE [OrderHeader].[ActivityDate] <= #{0:MM/dd/yyyy HH:mm:ss}# ", activityDate);

            // When set, this clause drops any order whose JobNumber contains RECYCLED.
            // GetOrderCountByActivityDate uses the same filter when isChecked is true.
            if (deleterecycled)
            {
                sql.AppendFormat($"AND [OrderHeader].[JobNumber] NOT like '%RECYCLED%' ");
            }
            sql.AppendFormat("ORDER BY [OrderHeader].[JobID] ", activityDate);
            return sql.ToString();
        }

        public static string GetExportSQL(string tableName, string destinationPath)
        {
            StringBuilder sql = new StringBuilder();

            // The column list comes from the order database schema of this table. The target table
            // must accept every one of these columns.
            List<ColumnSchemaInfo> columns = DataServices.GetColumnSchemaInfo(ConnectionGroup.OrderConnection.ToOleDbConnection, tableName);
            string columnList1 = string.Join(", ", columns.Select(c => "[" + c.Name + "]"));
            // The selected columns are qualified with the table name, because the join added later
            // brings in OrderHeader, which also has a JobID column.
            string columnList2 = string.Join(", ", columns.Select(c => "[" + tableName + "].[" + c.Name + "]"));
            // Access reads [;DATABASE=path;].[table] as a table in another database file, so this
            // INSERT writes directly into the export file. For OrderDetail with columns JobID and
            // ItemNo, the result is INSERT INTO [;DATABASE=path;].[OrderDetail] ([JobID],
            // [ItemNo]) SELECT [OrderDetail].[JobID], [OrderDetail].[ItemNo] FROM [OrderDetail].
            sql.AppendFormat("INSERT INTO [;DATABASE={0};].[{1}] ", destinationPath, tableName);
            sql.AppendFormat("({0}) SELECT {1} FROM [{2}] ", columnList1, columnList2, tableName);

            return sql.ToString();
        }

        public static void DeleteOrdersByDate(DateTime activityDate)
        {
            try
            {
                // Child tables are cleared before OrderHeader, because each child DELETE finds its
                // JobIDs through a subquery on OrderHeader. Deleting the headers first would leave
                // no match for the children.
                List<string> deleteTableNames = new List<string>();
                deleteTableNames.Add("CEL_ModuleDetail");
                deleteTableNames.Add("M3_ModuleDetail");
                deleteTableNames.Add("CreditInfo");
                deleteTableNames.Add("SpecialInfo");
                deleteTableNames.Add("OrderStatus");
                deleteTableNames.Add("Version");
                deleteTableNames.Add("OrderDetail");
                List<OleDbParameter> parameters = new List<OleDbParameter>();

                foreach (string tableName in deleteTableNames)
                {
                    StringBuilder sql = new StringBuilder();
                    if (tableName != "OrderHeader")
                    {
                        sql.AppendFormat("DELETE FROM [{0}] where JobID in (Select JobID From OrderHeader", tableName);
                        // The cutoff date is formatted with the invariant culture in month-first
                        // order inside # delimiters, which matches the export filter.
                        sql.AppendFormat(CultureInfo.InvariantCulture, " WHERE [ActivityDate] <= #{0:MM/dd/yyyy HH:mm:ss}#)", activityDate);
                    }
                    DataServices.ExecuteNonQuery(sql.ToString(), ConnectionGroup.OrderConnection);
                }
                // Headers go last. Their cutoff is sent as a typed date parameter, not as text.
                parameters = new List<OleDbParameter>();
                string strSql = "DELETE FROM  ORDERHEADER WHERE activityDate <= @ActivityDate";
                parameters.Add(DataServices.CreateOleDbParameter("@ActivityDate", activityDate, OleDbType.Date));
                DataServices.ExecuteNonQuery(strSql, parameters, OrderConnection);
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user and then swallowed, so the caller gets no
                // error. Tables already cleared before the failure stay cleared.
                MessageBox.Show("Error deleting orders from current database failed: " + ex.Message);
            }
        }

        public static int GetOrderCountByActivityDate(DateTime activityDate, bool isChecked)
        {
            string strSql = string.Empty;
            List<OleDbParameter> parameters = new List<OleDbParameter>();
            // isChecked leaves out orders whose JobNumber contains RECYCLED. This matches the
            // deleterecycled option of the export, so the count can be shown before exporting.
            if (isChecked)
            {
                strSql = $"Select count(*) FROM  [OrderHeader] WHERE activityDate <= @ActivityDate AND [OrderHeader].[JobNumber] NOT like '%RECYCLED%' ";
            }
            else
            {
                strSql = "Select count(*) FROM  [OrderHeader] WHERE activityDate <= @ActivityDate";
            }
            parameters.Add(DataServices.CreateOleDbParameter("@ActivityDate", activityDate, OleDbType.Date));
            // The scalar result is cast directly to int.
            return (int)DataServices.ExecuteScalar(strSql, parameters, ConnectionGroup.OrderConnection);
        }

        public static int GetOrderCount()
        {
            return (int)DataServices.ExecuteScalar("Select count(*) FROM  [OrderHeader]", OrderConnection);
        }

        private static bool CheckOrderGuidExists(string Tablename, int JobID, Guid? OrderGuid = null)
        {
            // The table name is placed in the SQL text and the job is bound as a SmallInt
            // parameter. Only the first matching row's OrderGUID is read.
            string sql = @"SELECT OrderGUID from {0} WHERE JobId = @JobID";
            List<OleDbParameter> parameters = new List<OleDbParameter>() { DataServices.CreateOleDbParameter("@JobID", JobID, OleDbType.SmallInt) };
            string Result = Convert.ToString(DataServices.ExecuteScalar(String.Format(sql, Tablename), parameters, ConnectionGroup.OrderConnection));
            // Returns true when the row or its GUID is missing, meaning empty or all zeros, and
            // false when a real GUID is found.
            if (string.IsNullOrEmpty(Result) || Result == "00000000-0000-0000-0000-000000000000")
            {
                return true;
            }
            OrderGuid = new Guid(Result);
            return false;
        }
        public static bool CheckOwnerGuidExists(int JobID, IDbConnection connection)
        {
            string sql = @"SELECT Owner from OrderHeader WHERE JobId = @JobID";
            List<OleDbParameter> parameters = new List<OleDbParameter>() { DataServices.CreateOleDbParameter("@JobID", JobID) };
            string Result = Convert.ToString(DataServices.ExecuteScalar(sql, parameters, connection));
            // Unlike CheckOrderGuidExists, this method returns true only when the job's header has
            // a non-empty, non-zero Owner. A missing row gives false.
            if (string.IsNullOrEmpty(Result) || Result == "00000000-0000-0000-0000-000000000000")
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        #endregion Methods
    }
}
