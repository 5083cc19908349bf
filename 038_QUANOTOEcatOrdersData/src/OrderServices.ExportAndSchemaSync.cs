/*
 * Exports one job's order data into a fresh Access export file, and brings the orders database's
 * schema and reference data into line with the export database. It also holds a few order repair
 * and query helpers. ExportOrder first stamps order GUIDs through UpdateWithOrderGuid, then loads
 * the job's DataSet and optionally sets its status. It then copies the template file and lets
 * ExportOrderData insert row by row, closing with a single ExportInfo row. SyncUserDatabase
 * compares table lists and calls CreateOrderDataBackup when tables are missing. It creates missing
 * tables and columns through AddTable and AddColumnsToTable, then realigns mismatched columns
 * through UpdateBadColumns and AlterBadColumn, all mapping types via GetAccessDataTypeForColumn.
 * SyncTableData replaces whole reference tables inside a transaction on the orders connection.
 */
using QUANOTO.Connection;
using QUANOTO.Domain.Extension;
using QUANOTO.Ecat.Domain.Enums;
using QUANOTO.Setting;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using static QUANOTO.Utility.Objects.Objects.EcatWindowsBinder;

namespace QUANOTO.Ecat.Orders.Data
{
    public static partial class OrderServices
    {
        /// <summary>
        /// Writes one order GUID into the job's rows of OrderHeader and six detail tables, one
        /// UPDATE per table, each guarded by CheckOrderGuidExists for that table. The OrderHeader
        /// branch decides which GUID is used. When its check passes, the GUID is the argument or a
        /// new one. Otherwise it is the argument or whatever GetOrderGuid returns. Every later
        /// table then receives that same value.
        /// </summary>
        private static void UpdateWithOrderGuid(int jobId, Guid? orderGuid = null)
        {
            // The update targets rows of the job whose OrderGUID is null or holds the
            // empty GUID.
            string updateString = "UPDATE {0} SET OrderGUID = '{1}' WHERE JobId = {2} AND (OrderGUID IS NULL ";
            // Only the appended tail is formatted here, so the {0} table, {1} GUID and {2} JobId
            // placeholders above survive for the per-table Format calls. For example, CreditInfo
            // and job 42 yield "UPDATE CreditInfo SET OrderGUID = '<guid>' WHERE JobId = 42 AND
            // (OrderGUID IS NULL or OrderGUID ='<empty guid>')".
            updateString += string.Format(" or OrderGUID ='{0}')", Guid.Empty);
            // Only the OrderHeader check receives the caller's GUID; the checks for the later
            // tables are called with the job id alone.
            if (CheckOrderGuidExists("OrderHeader", jobId, orderGuid))
            {
                // From here on the caller's GUID, or a new one when none was passed, is the value
                // written, both to OrderHeader and to each later table in this method.
                orderGuid = orderGuid ?? Guid.NewGuid();
                DataServices.ExecuteNonQuery(string.Format(updateString, "OrderHeader", orderGuid, jobId), ConnectionGroup.OrderConnection);
            }
            else
            {
                // The header already holds a GUID, which the later tables take.
                orderGuid = orderGuid ?? GetOrderGuid(jobId);
            }
            // The remaining tables are updated independently. A table whose check fails is skipped
            // without affecting the others, and no transaction spans the seven statements.
            if (CheckOrderGuidExists("CEL_ModuleDetail", jobId))
            {
                DataServices.ExecuteNonQuery(string.Format(updateString, "CEL_ModuleDetail", orderGuid, jobId), ConnectionGroup.OrderConnection);
            }
            if (CheckOrderGuidExists("M3_ModuleDetail", jobId))
            {
                DataServices.ExecuteNonQuery(string.Format(updateString, "M3_ModuleDetail", orderGuid, jobId), ConnectionGroup.OrderConnection);
            }
            if (CheckOrderGuidExists("CreditInfo", jobId))
            {
                DataServices.ExecuteNonQuery(string.Format(updateString, "CreditInfo", orderGuid, jobId), ConnectionGroup.OrderConnection);
            }
            if (CheckOrderGuidExists("OrderDetail", jobId))
            {
                DataServices.ExecuteNonQuery(string.Format(updateString, "OrderDetail", orderGuid, jobId), ConnectionGroup.OrderConnection);
            }
            if (CheckOrderGuidExists("OrderStatus", jobId))
            {
                DataServices.ExecuteNonQuery(string.Format(updateString, "OrderStatus", orderGuid, jobId), ConnectionGroup.OrderConnection);
            }
            if (CheckOrderGuidExists("SpecialInfo", jobId))
            {
                DataServices.ExecuteNonQuery(string.Format(updateString, "SpecialInfo", orderGuid, jobId), ConnectionGroup.OrderConnection);
            }
        }

        /// <summary>
        /// Export orders to aon.
        /// </summary>
        /// <param name="jobId">Selected jobId for export.</param>
        /// <param name="aefPath">Export file path.</param>
        public static void ExportOrder(int jobId, string aefPath, bool setToOrderStatus)
        {
            // Any earlier export at the target path is removed before anything else, so a failure
            // later in this method leaves no file behind (the catch below also deletes a partial
            // copy).
            if (File.Exists(aefPath)) { File.Delete(aefPath); }

            //Update orderGuid if necessary
            UpdateWithOrderGuid(jobId);

            // The DataSet is loaded outside the try, so an exception from loading or status
            // setting reaches the caller instead of the error message below.
            DataSet ds = GetOrderDataSet(jobId);
            if (setToOrderStatus)
            {
                // The status is written into the in-memory DataSet only, as the integer value of
                // OrderStatusEnum.Created, before the rows are copied out.
                SetOrderStatusForAef(ref ds, Convert.ToInt32(OrderStatusEnum.Created));
            }
            try
            {
                // The export file starts as an overwrite copy of the template "aaonexp.aon" from
                // the Ecat4 location. ExportOrderData relies on the template's tables, because it
                // only fills tables that already exist in the file.
                var sourcepath = Path.Combine(SettingHelper.GetEcat4Location(), "aaonexp.aon");
                System.IO.File.Copy(sourcepath, aefPath, true);

                // The Access connection is opened with the workgroup location and disposed by the
                // using block once all rows and the ExportInfo row are written.
                using (IDbConnection aefConnection = DataServices.CreateAccessConnection(aefPath, SettingHelper.GetWorkgroupLocation()))
                {
                    aefConnection.Open();
                    ExportOrderData(ds, aefConnection);
                }

            }
            catch (Exception ex)
            {
                // Any failure, including the InvalidDataException thrown by ExportOrderData when
                // an insert affects no rows, deletes the partial file. The message is then shown
                // rather than rethrown, so callers see no exception.
                if (File.Exists(aefPath))
                {
                    File.Delete(aefPath);
                }

                ErrorHandler.PresentMessage("Export failed: " + ex.Message);
            }
        }

        /// <summary>
        /// Copies each DataSet table into the export file's table of the same name,
        /// case-insensitively, and returns the total number of inserted rows. Tables present only
        /// in the DataSet are ignored. Version and ExportInfo in the file are never filled from the
        /// DataSet.
        /// </summary>
        public static int ExportOrderData(DataSet ds, IDbConnection aefConnection)
        {
            int result = 0;
            // The IDbConnection must actually be an OleDbConnection, or this cast throws.
            IList<string> tableNames = DataServices.ListTableNames((OleDbConnection)aefConnection);
            bool isRecycle = false;

            DataTable orderHeaderTable = ds.Tables["OrderHeader"];
            foreach (string tableName in tableNames.Where(x => !x.IsEquals("Version", "ExportInfo")))
            {
                foreach (DataTable exportTable in ds.Tables)
                {
                    if (tableName.Equals(exportTable.TableName, StringComparison.OrdinalIgnoreCase))
                    {
                        // The whole target table is read just to learn its columns. DataSet
                        // columns missing from the export file are left out of the INSERT.
                        DataTable exportTableColumns = DataServices.CreateDataTable($"SELECT * FROM {tableName}", aefConnection);
                        if (exportTable.Rows.Count > 0)
                        {
                            for (int r = 0; r < exportTable.Rows.Count; r++)
                            {
                                // CEL_ModuleDetail rows with no Det4 value are not exported; a
                                // DBNull also converts to an empty string here and is skipped.
                                if (exportTable.TableName == "CEL_ModuleDetail" && exportTable.Rows[r]["Det4"].ToString() == "")
                                    continue;

                                isRecycle = false;
                                // OrderDetail rows are checked through Tag and OrderHeader rows
                                // through JobNumber. A value ending in "*RECYCLED*" keeps the row
                                // out of the file.
                                if (exportTable.TableName == "OrderDetail" || exportTable.TableName == "OrderHeader")
                                {
                                    string tag = exportTable.TableName == "OrderDetail" ? "Tag" : "JobNumber";
                                    string value = (exportTable.Rows[r] != null && exportTable.Rows[r][tag] != null) ? exportTable.Rows[r][tag].ToString() : string.Empty;
                                    isRecycle = value.EndsWith("*RECYCLED*");
                                }

                                bool IsDeleted = false;
                                // OrderDetail rows whose IsRecycled value converts to true are
                                // skipped as well, in addition to the suffix check above.
                                if (exportTable.TableName == "OrderDetail" && Convert.ToBoolean(exportTable.Rows[r]["IsRecycled"]))
                                    IsDeleted = true;

                                if (isRecycle || IsDeleted)
                                    continue;
                                StringBuilder sqlButLast = new StringBuilder();
                                StringBuilder lastPart = new StringBuilder();
                                // Concatenating the DataTable uses its string form, which is the
                                // table name when no display expression is set.
                                sqlButLast.Append("INSERT INTO " + exportTable + " (");
                                lastPart.Append(") VALUES (");


                                List<OleDbParameter> para = new List<OleDbParameter>();

                                for (var i = 0; i <= exportTable.Columns.Count - 1; i++)
                                {
                                    string columnName = exportTable.Columns[i].ColumnName;
                                    if (exportTableColumns.Columns.Contains(columnName))
                                    {
                                        // ActivityDate and Date are not copied from the row; every
                                        // exported row gets the current time in those columns.
                                        if (columnName.Equals("ActivityDate") || columnName.Equals("Date"))
                                        {
                                            sqlButLast.Append("[" + columnName + "], ");
                                            lastPart.Append("@" + columnName + ", ");
                                            para.Add(DataServices.CreateOleDbParameter("@" + columnName, DateTime.Now, OleDbType.Date));
                                        }

                                        else if (columnName.Equals("Unit_ShipDate"))
                                        {
                                            sqlButLast.Append("[" + columnName + "], ");
                                            lastPart.Append("@" + columnName + ", ");
                                            // Unit_ShipDate keeps the row's value but is always
                                            // bound as an OLE DB Date, whatever the DataSet column
                                            // type.
                                            para.Add(DataServices.CreateOleDbParameter("@" + columnName, exportTable.Rows[r][columnName], OleDbType.Date));
                                        }
                                        else
                                        {
                                            // All other columns are bound with the type that
                                            // DataServices maps from the DataSet column.
                                            sqlButLast.Append("[" + columnName + "], ");
                                            lastPart.Append("@" + columnName + ", ");
                                            para.Add(DataServices.CreateOleDbParameter("@" + columnName, exportTable.Rows[r][columnName],
                                                DataServices.GetOleDbDataType(exportTable.Columns[columnName])));
                                        }
                                    }
                                }

                                // Trim removes the trailing space and Trim(',') the trailing comma
                                // of both halves. For example, columns JobID and Status give
                                // "INSERT INTO OrderStatus ([JobID], [Status]) VALUES (@JobID,
                                // @Status)". OleDb binds parameters by position, and the parameter
                                // list was filled in the same column order.
                                var excute = DataServices.ExecuteNonQuery(
                                                sqlButLast.ToString().Trim().Trim(',')
                                                + lastPart.ToString().Trim().Trim(',') + ")", para, aefConnection);
                                // An insert reporting zero or fewer affected rows aborts the whole
                                // export with an exception, which ExportOrder turns into a deleted
                                // file and a message.
                                if (excute > 0)
                                {
                                    Console.WriteLine("Order was updated.");
                                }
                                else
                                {
                                    Console.WriteLine("Order was not updated.");
                                    throw new InvalidDataException("Error exporting order.");
                                }
                                result += excute;
                            }
                        }
                    }
                }
            }
            // After all tables, one ExportInfo row records the version, export time, user ID and
            // serial number. Every value is passed as formatted text, and the row is written even
            // when no data rows were exported.
            List<OleDbParameter> exportInfoParas = new List<OleDbParameter>
            {
                DataServices.CreateOleDbParameter("@EcatVersion", $"{SettingHelper.EcatVersion}"),
                DataServices.CreateOleDbParameter("@ExportDate", $"{DateTime.Now}"),
                DataServices.CreateOleDbParameter("@UserID", $"{SettingHelper.Ivp}"),
                DataServices.CreateOleDbParameter("@SerialNumber", $"{SettingHelper.SerialNumber}")
            };
            DataServices.ExecuteNonQuery("Insert into ExportInfo(EcatVersion, ExportDate, UserID, SerialNumber) Values(@EcatVersion, @ExportDate, @UserID, @SerialNumber)", exportInfoParas, aefConnection);
            return result;
        }


        public static void CreateIndexForOrderDetailIfNotExist()
        {
            // The Indexes restriction array is catalog, schema, index name, type and table, so
            // this asks only for an index named idx_JobID on OrderDetail.
            DataTable dt = ConnectionGroup.OrderConnection.ToOleDbConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Indexes, new object[] { null, null, "idx_JobID", null, "OrderDetail" });
            if (dt != null && dt.Rows.Count < 1)
            {
                // WITH IGNORE NULL leaves rows with a null JobID out of the index.
                DataServices.ExecuteNonQuery("CREATE INDEX [idx_JobID] ON OrderDetail([JobID]) WITH IGNORE NULL", OrderConnection);
            }
        }


        private static void CreatePrimaryKey(string specificTable, string key)
        {
            // The Primary_Keys restrictions are catalog, schema and table, so an empty result
            // means the table has no primary key at all.
            DataTable dt = ConnectionGroup.OrderConnection.ToOleDbConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Primary_Keys, new object[] { null, null, specificTable });
            if (dt != null && dt.Rows.Count < 1)
            {
                // The key column is dropped and re-added as an AUTOINCREMENT primary key. Any
                // values previously in that column are lost and replaced by fresh numbering.
                DataServices.ExecuteNonQuery(string.Format("ALTER TABLE [{0}] DROP COLUMN [{1}]", specificTable, key), OrderConnection);
                DataServices.ExecuteNonQuery(string.Format("ALTER TABLE [{0}] ADD COLUMN [{1}] AUTOINCREMENT PRIMARY KEY", specificTable, key), OrderConnection);
            }
        }

        /// <summary>
        /// Treats the export database as the schema source and the orders database as the target.
        /// Missing tables are created, missing columns added, and differing column types, sizes or
        /// auto-increment flags altered, in that order.
        /// </summary>
        public static void SyncUserDatabase()
        {
            using (var exportConnection = ConnectionGroup.ExportConnection)
            {
                using (var ordersConnection = ConnectionGroup.CreateConnection(ConnectionType.Order))
                {
                    //Automated column changes
                    OleDbConnection ordersConn = ordersConnection.ToOleDbConnection;
                    OleDbConnection exportConn = exportConnection.ToOleDbConnection;

                    List<string> sourceTableNames = GetAccessTableList(exportConn);
                    // ExportInfo is removed from the source list, so it is never created in,
                    // compared with or altered in the orders database.
                    sourceTableNames.Remove("ExportInfo");
                    List<string> targetTableNames = GetAccessTableList(ordersConn);

                    // Except and Intersect compare table names with exact, case-sensitive string
                    // equality.
                    List<string> missingTableNames = sourceTableNames.Except(targetTableNames).ToList();
                    IEnumerable<string> commonTableNames = sourceTableNames.Intersect(targetTableNames);

                    // The backup is taken once, before the first missing table is created, and
                    // only when at least one table is missing.
                    if (missingTableNames.Any())
                    {
                        var backUpfile = SettingHelper.GetJobDatabaseBackupFileLocation;
                        CreateOrderDataBackup(backUpfile);
                    }

                    foreach (string missingTableName in missingTableNames)
                    {
                        if (missingTableName != "ExportInfo")
                        {
                            List<ColumnSchemaInfo> columnsToAdd = DataServices.GetColumnSchemaInfo(exportConn, missingTableName);
                            AddTable(ordersConn, missingTableName, columnsToAdd);
                            // Creating CustomerJobRelation sets
                            // MigrationServices.MigrateCreditInfo, leaving a flag for a later
                            // credit-info migration step.
                            if (missingTableName == "CustomerJobRelation")
                            {
                                MigrationServices.MigrateCreditInfo = true;
                            }
                        }

                    }

                    foreach (string tableName in commonTableNames)
                    {
                        List<ColumnSchemaInfo> sourceColumns = DataServices.GetColumnSchemaInfo(exportConn, tableName);
                        List<ColumnSchemaInfo> targetColumns = DataServices.GetColumnSchemaInfo(ordersConn, tableName);
                        List<ColumnSchemaInfo> missingColumns = GetMissingTargetColumns(sourceColumns, targetColumns);
                        if (missingColumns.Any())
                        {
                            try
                            {
                                // When the export table's key column is among the missing ones,
                                // the target's current key is removed first. Its primary index is
                                // dropped, then the column is dropped only if DROP INDEX returned
                                // a non-negative count.
                                if (missingColumns.Any(c => c.IsKey))
                                {
                                    ColumnSchemaInfo oldKey = targetColumns.FirstOrDefault(c => c.IsKey);
                                    if (oldKey != null)
                                    {
                                        var ind = DataServices.GetIndexKeyOfPrimary(ordersConnection, tableName);
                                        var r = ordersConnection.ExecuteNonQuery($"DROP INDEX {ind} ON {tableName}");
                                        if (r > -1)
                                            ordersConnection.ExecuteNonQuery($"ALTER TABLE {tableName} DROP COLUMN {oldKey.Name}");
                                    }
                                }
                                // The missing columns are added; a key column also gets a unique
                                // index inside AddColumnsToTable.
                                AddColumnsToTable(ordersConn, tableName, missingColumns);
                            }
                            catch (Exception)
                            {
                                //Do nothing
                            }

                        }
                    }

                    // Type and size realignment runs last, over the source table list without
                    // ExportInfo, so columns added just above are also compared.
                    UpdateBadColumns(sourceTableNames, exportConn, ordersConn);
                }
            }
        }

        /// <summary>
        /// For each named table, empties the orders copy and refills it with every row of the
        /// export copy inside one transaction on the orders connection.
        /// </summary>
        private static void SyncTableData(params string[] tableNames)
        {
            using (var exportConnection = ConnectionGroup.ExportConnection)
            {
                foreach (var eachTable in tableNames)
                {
                    // OrderGridSetting is left untouched once the orders database has any rows in
                    // it. SyncReferenceTables does not pass that table, so the guard only matters
                    // for other callers.
                    if (eachTable == "OrderGridSetting" && Convert.ToInt32(DataServices.ExecuteScalar($"Select count(*) from {eachTable}", ConnectionGroup.OrderConnection)) > 0)
                        continue;

                    using (var oredrsConnection = ConnectionGroup.OrderConnection)
                    {
                        oredrsConnection.BeginTransaction();
                        string syncQuery = "Delete from " + eachTable;
                        var result = oredrsConnection.ExecuteNonQuery(syncQuery);
                        // Rows are copied only when the DELETE reports a non-negative count.
                        if (result >= 0)
                        {
                            // The column and parameter lists are built from the export table's
                            // column names on the first row only. Every later row reuses the same
                            // SQL with freshly bound parameters in the same order.
                            bool startSqlString = true;
                            List<OleDbParameter> oledbParas = new List<OleDbParameter>();
                            syncQuery = $"SELECT * FROM {eachTable}";
                            try
                            {
                                string sql = $"Insert into " + eachTable + @" ";
                                string names = "(";
                                string values = "VALUES (";
                                List<string> lstColumn = (DataServices.GetColumnNames(exportConnection, eachTable)).ToList();
                                exportConnection.CreateDataTable(syncQuery).Rows.Cast<DataRow>().ToList().ForEach(row =>
                                  {

                                      oledbParas = new List<OleDbParameter>();
                                      foreach (string s in lstColumn)
                                      {
                                          if (startSqlString)
                                          {
                                              names = names + s + ",";
                                              values = values + "@" + s + ",";

                                          }
                                          // Each row gets a new parameter list, one parameter per
                                          // column in lstColumn order, which matches the
                                          // positional placeholders in the SQL.
                                          oledbParas.Add(DataServices.CreateOleDbParameter("@" + s, row[s]));
                                      }
                                      if (startSqlString)
                                      {
                                          names = names.TrimEnd(',') + ")";
                                          values = values.TrimEnd(',') + ")";

                                          sql = sql + " " + names + " " + values;
                                          startSqlString = false;
                                      }
                                      var ret = oredrsConnection.ExecuteNonQuery(sql, oledbParas);
                                      // A negative result for one row is only logged with the
                                      // SELECT text; the loop goes on and the transaction is not
                                      // rolled back here.
                                      if (ret < 0)
                                      {

                                          var e = new Exception(syncQuery);

                                          ErrorHandler.LogError(e, "SyncTableData Error");
                                      }
                                  });
                            }
                            catch (Exception ex)
                            {
                                // An exception rolls back this table's transaction and shows a
                                // critical error dialog; the loop then moves on to the next table.
                                oredrsConnection.RollbackTransaction();
                                ErrorHandler.LogAndPresentError(ex,
                                    "A critical error has occured while running the application.",
                                    title: "Critical Error");
                            }
                        }
                        oredrsConnection.CommitTransaction();
                    }
                }
            }
        }

        public static void SyncReferenceTables()
        {
            // Refreshes CustomerJobRelation and then JobType, each fully replaced from the export
            // database.
            SyncTableData("CustomerJobRelation", "JobType");
        }

        /// <summary>
        /// Aligns columns present in both databases whose data type, size or auto-increment flag
        /// differ. The export column is used as the template for each ALTER.
        /// </summary>
        private static void UpdateBadColumns(List<string> tableNames, OleDbConnection exportConnection, OleDbConnection ordersConnection)
        {
            IEnumerable<string> sourceTableNames = tableNames.Except(new List<string> { "ExportInfo", "Version" });
            foreach (string sourceTableName in sourceTableNames)
            {
                List<ColumnSchemaInfo> exportColumns = DataServices.GetColumnSchemaInfo(exportConnection, sourceTableName);
                List<ColumnSchemaInfo> ordersColumns = DataServices.GetColumnSchemaInfo(ordersConnection, sourceTableName);
                // Columns are matched by exact name. For example, a column that is Text(50) in the
                // orders database but size 100 in the export gets altered to Text(100).
                var differenceColumns = (from tc in exportColumns
                                         join oc in ordersColumns
                                         on tc.Name equals oc.Name
                                         where tc.DataType != oc.DataType ||
                                         tc.Size != oc.Size ||
                                         tc.IsAutoIncrement != oc.IsAutoIncrement
                                         select tc);
                foreach (var column in differenceColumns)
                {
                    try
                    {

                        // Each ALTER is attempted on its own and failures are ignored, so one
                        // column that cannot be changed does not stop the rest.
                        AlterBadColumn(ordersConnection, sourceTableName, column);
                    }
                    catch (Exception)
                    {
                        //nothing              
                    }
                }
            }
        }

        /// <summary>
        /// Gets table names from an access database.
        /// </summary>
        /// <param name="conn"></param>
        private static List<string> GetAccessTableList(OleDbConnection conn)
        {
            // Restrictions are catalog, schema, table name and table type. "TABLE" limits the list
            // to user tables, leaving out system tables and views.
            object[] restrictions = { null, null, null, "TABLE" };
            return conn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, restrictions).AsEnumerable().Select(r => r.Field<string>("Table_Name")).ToList();
        }

        private static List<ColumnSchemaInfo> GetMissingTargetColumns(List<ColumnSchemaInfo> sourceColumns, List<ColumnSchemaInfo> targetColumns)
        {
            // Returns the source columns whose name does not appear among the target columns,
            // compared by exact name.
            return sourceColumns.Where(sc => !targetColumns.Select(tc => tc.Name).Contains(sc.Name)).ToList();
        }

        /// <summary>
        /// Creates a table with columns.
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="tableName"></param>
        /// <param name="columnsToAdd"></param>
        public static void AddTable(OleDbConnection conn, string tableName, List<ColumnSchemaInfo> columnsToAdd)
        {
            // The first column in columnsToAdd always becomes the AUTOINCREMENT primary key,
            // whatever its own type. All other columns go through AddColumnsToTable.
            if (!CheckTableExists(conn, tableName))
            {
                string commandString = string.Empty;
                //Create the first column of the table.
                //All access tables need their first column to be a primary key auto-increment int.
                //Additional columns need to be added later on.
                commandString = $"CREATE TABLE  [{tableName}] ([" + columnsToAdd[0].Name + "] AUTOINCREMENT NOT NULL PRIMARY KEY )";

                if (!CheckTableExists(conn, tableName))
                    DataServices.ExecuteNonQuery(commandString, conn);

                //Create a copy of "columnsToAdd"
                List<ColumnSchemaInfo> _columnsToAdd = new List<ColumnSchemaInfo>();
                // Index 0 is skipped because that column was already created with the table;
                // adding it again would fail.
                for (int i = 0; i <= columnsToAdd.Count - 1; i++)
                {
                    if (!(i == 0))
                    {
                        _columnsToAdd.Add(columnsToAdd[i]);
                    }
                }

                AddColumnsToTable(conn, tableName, _columnsToAdd);
            }
        }

        public static bool CheckTableExists(OleDbConnection conn, string table)
        {
            bool doesExist = false;
            // MsysObjects type 1 marks local tables. COUNT(*) returns one row, and only a count of
            // exactly "1" sets the result to true.
            foreach (DataRow row in DataServices.CreateDataTable(conn, "SELECT COUNT(*) as DoesExist from MsysObjects WHERE type = 1 AND name = @name", DataServices.CreateOleDbParameter("@name", table)).Rows)
            {
                if ("1" == row["DoesExist"].ToString())
                {
                    doesExist = true;
                }
                else
                {
                    doesExist = false;
                }
            }

            return doesExist;
        }

        /// <summary>
        /// Adds columns to a table.
        /// </summary>
        /// <param name="conn"></param>
        /// <param name="tableName"></param>
        /// <param name="columnsToAdd"></param>
        public static void AddColumnsToTable(OleDbConnection conn, string tableName, List<ColumnSchemaInfo> columnsToAdd)
        {
            foreach (ColumnSchemaInfo column in columnsToAdd)
            {
                string commandString = string.Empty;
                // Each column is added with the type from GetAccessDataTypeForColumn.
                commandString = $"ALTER TABLE [{tableName}] ADD COLUMN [{column.Name}] {GetAccessDataTypeForColumn(column)}";
                // When the first attempt reports a negative result, DateTime and YesNo are retried
                // with the Access spellings Date/Time and Yes/No. Any other type reruns the same
                // command.
                if(DataServices.ExecuteNonQuery(commandString, conn) < 0)
                {
                    string _dataType = GetAccessDataTypeForColumn(column);
                    if (_dataType == "DateTime")
                    {
                            commandString = $"ALTER TABLE [{tableName}] ADD COLUMN [{column.Name}] Date/Time";
                    }
                    else if (_dataType == "YesNo")
                    {
                        commandString = $"ALTER TABLE [{tableName}] ADD COLUMN [{column.Name}] Yes/No";
                    }

                    DataServices.ExecuteNonQuery(commandString, conn);
                }

                // Key columns get a unique index named idx_<column>; WITH IGNORE NULL allows
                // several rows with a null key.
                if (column.IsKey)
                {
                    commandString = $"CREATE UNIQUE INDEX idx_{column.Name} ON {tableName}({column.Name}) WITH IGNORE NULL";
                    DataServices.ExecuteNonQuery(commandString, conn);
                }
            }
        }

        /// <summary>
        /// Gets the data type from the ecat-design database. Converts it to a valid type for access.
        /// </summary>
        /// <param name="column"></param>
        private static string GetAccessDataTypeForColumn(ColumnSchemaInfo column)
        {
            // Maps the column's .NET type name to Access DDL type text. AutoIncrement takes
            // precedence over every other type.
            string accessDataType = string.Empty;
            //Autoincrement ignores any other type specified the field.
            if (column.IsAutoIncrement)
            {
                accessDataType = "AutoIncrement";
            }
            else
            {
                switch (column.DataType)
                {
                    case "System.Int16":
                        accessDataType = "Integer";
                        break;
                    case "System.Int32":
                        accessDataType = "Long";
                        break;
                    case "System.Single":
                        accessDataType = "Single";
                        break;
                    case "System.Double":
                        accessDataType = "Double";
                        break;
                    case "System.Decimal":
                        accessDataType = "Currency";
                        break;
                    case "System.DateTime":
                        accessDataType = "DateTime";
                        break;
                    case "System.Boolean":
                        accessDataType = "YesNo";
                        break;
                    case "System.String":
                        // Strings up to 256 stay Text of the column's size, and longer ones become
                        // Memo. For example, size 255 gives Text(255) while size 300 gives Memo.
                        if (column.Size > 256)
                            accessDataType = string.Format("Memo");
                        else
                            accessDataType = string.Format("Text({0})", column.Size);
                        break;
                    default:
                        // Any type not listed, such as System.Byte or System.Guid, falls back to
                        // Text with the column's size.
                        accessDataType = string.Format("Text({0})", column.Size);
                        break;
                }
            }

            return accessDataType;
        }


        internal static int UpdateOrder(long jobID, string stockOrderID, string reserveStatus = "Pending")
        {
            // Sets the stock order ID, the reserve status (default "Pending") and the current time
            // on the job's header row, and returns the affected row count.
            return DataServices.ExecuteNonQuery(OrderConnection, "Update OrderHeader Set StockOrderID = @stockOrderID, ReserveStatus = @reserveStatus, LastModifiedDate = @LastModifiedDate Where JobID = @jobID",
                new OleDbParameter[] { DataServices.CreateOleDbParameter("@jobID", jobID), DataServices.CreateOleDbParameter("@stockOrderID", stockOrderID), DataServices.CreateOleDbParameter("@reserveStatus", reserveStatus)
            , DataServices.CreateOleDbParameter("@LastModifiedDate", DateTime.Now)});
        }



        /// <summary>
        /// Repairs order extended units sharing a splitsysid by giving them new splitsysids.
        /// </summary>
        public static void RepairSplitSystemIDDuplication()
        {
            // Selects jobs with non-deleted detail rows whose non-empty SplitSysID occurs more
            // than twice across all jobs. For example, "S1" used twice in job 7 and once in job 9
            // counts 3, so both jobs qualify.
            string sql = "SELECT DISTINCT JobID From OrderDetail WHERE IsDeleted = 0 And SplitSysID IN (SELECT SplitSysID From OrderDetail WHERE IsDeleted = 0 And SplitSysID <> '' GROUP BY SplitSysID HAVING COUNT(*) > 2) ";
            foreach (DataRow row in DataServices.CreateDataTable(sql, ConnectionGroup.OrderConnection).Rows)
            {
                sql = "SELECT DISTINCT SplitSysID From OrderDetail WHERE IsDeleted = 0 And JobID = @JobID AND SplitSysID <> '' ORDER BY SplitSysID";
                // Within each selected job, every distinct non-empty SplitSysID is replaced, not
                // only the duplicated one. In the example, job 7 and job 9 each get a separate new
                // ID for their S1 rows.
                foreach (DataRow orderDetailRow in DataServices.CreateDataTable(OrderConnection, sql, DataServices.CreateOleDbParameter("@JobID", row["JobID"])).Rows)
                {
                    string newSplitSysID = GetNextSplitNumber();

                    sql = "UPDATE OrderDetail SET SplitSysID = @NewSplitSysID WHERE JobID = @JobID AND SplitSysID = @SplitSysID";
                    // The UPDATE does not filter on IsDeleted, so deleted rows carrying the old ID
                    // are renumbered along with the live ones.
                    DataServices.ExecuteNonQuery(OrderConnection, sql,
                        DataServices.CreateOleDbParameter("@NewSplitSysID", newSplitSysID),
                        DataServices.CreateOleDbParameter("@JobID", row["JobID"]),
                        DataServices.CreateOleDbParameter("@SplitSysID", orderDetailRow["SplitSysID"]));
                }
            }
        }

        /// <summary>
        /// Updates An Orders OrderDetails with a new SplitSysID if they still have the old one.
        /// </summary>
        /// <param name="jobID">Selected OrderID</param>
        /// <param name="splitSysID">Current splitSysID</param>
        public static void UpdateSplitIDsOnCopyOrderDetail(long jobID, string splitSysID, IDbConnection orderConn = null)
        {
            // One new ID replaces the given SplitSysID on all of the job's detail rows. The
            // caller's connection is used when supplied, and OrderConnection otherwise.
            string newSplitSysID = GetNextSplitNumber();

            DataServices.ExecuteNonQuery(orderConn != null ? orderConn : OrderConnection, "Update OrderDetail Set [SplitSysID] = @NewSplitSysID where JobID = @JobID and SplitSysID = @SplitSysID",
                DataServices.CreateOleDbParameter("@NewSplitSysID", newSplitSysID),
                DataServices.CreateOleDbParameter("@JobID", jobID),
                DataServices.CreateOleDbParameter("@SplitSysID", splitSysID));
        }


        public static string GetDatabasePathFromConnection(IDbConnection connection)
        {
            OleDbConnectionStringBuilder oleConnString = new OleDbConnectionStringBuilder(connection.ConnectionString);
            // Returns the folder of the data source rather than the file. For example, a data
            // source of Data\Orders.mdb gives Data.
            return Path.GetDirectoryName(oleConnString.DataSource);
        }

        public static void AlterBadColumn(OleDbConnection targetConnection, string tableName, ColumnSchemaInfo templateColumn)
        {
            // JobID columns are skipped, compared case-insensitively. Every other column is
            // altered to the template's mapped Access type, which is AutoIncrement for
            // auto-increment templates.
            if (templateColumn.Name.ToLower() != "jobid")
            {
                DataServices.ExecuteNonQuery(string.Format("ALTER TABLE [{0}] ALTER COLUMN [{1}] {2}", tableName, templateColumn.Name, GetAccessDataTypeForColumn(templateColumn)), targetConnection);
            }
        }

        private static int ToAccessBoolean(bool isTrue)
        {
            // Converts a boolean into the 1 or 0 integer form.
            return isTrue ? 1 : 0;
        }

        /// <summary>
        /// Selects a list of OrderHeader with no Status
        /// </summary>
        /// <returns></returns>
        public static DataTable GetOrdersWithoutStatus()
        {
            // The left join keeps every header, and the null test on orderstatus.jobid keeps only
            // jobs that have no status row.
            return DataServices.CreateDataTable("SELECT orderheader.OrderGUID, orderheader.JobID,JobName,JobNumber,JobDescription,ActivityDate " +
                "FROM orderheader LEFT OUTER JOIN orderstatus on orderheader.jobid = orderstatus.jobid WHERE orderstatus.jobid is NULL",
                OrderConnection);
        }

        /// <summary>
        /// Selects a list of OrderHeader with no Status
        /// </summary>
        /// <returns></returns>
        public static DataTable GetOrdersWithoutStatus(string archivedate)
        {
            // Adds a filter to headers whose ActivityDate is strictly after the given date.
            // Access's CDate converts the text, so it must be a date string Access can parse.
            return DataServices.CreateDataTable(OrderConnection, "SELECT orderheader.OrderGUID, orderheader.JobID,JobName,JobNumber,JobDescription,ActivityDate " +
                "FROM orderheader LEFT OUTER JOIN orderstatus on orderheader.jobid = orderstatus.jobid WHERE orderstatus.jobid is NULL and orderheader.ActivityDate > cdate(@archivedate) ",
                DataServices.CreateOleDbParameter("@archivedate", archivedate));
        }
    }
}
