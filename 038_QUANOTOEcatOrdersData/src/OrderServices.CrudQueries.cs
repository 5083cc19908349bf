/*
 * Writes downloaded order data into the local order database as inserts or updates, and packs a
 * whole order transfer into a DataSet. CrudOrderInfo picks a branch from the runtime type of its
 * argument and asks IsGuidExisting whether the row's GUID is already stored. It then builds an
 * UPDATE or INSERT with GetUpdateQuery or GetInsertQuery, which match the table's column names to
 * the object's property names by reflection. Child-row inserts read JobID from OrderHeader and
 * ItemNo from OrderDetail by GUID, so the header must be written before details, and details
 * before tags, special infos and module details. Wide OrderDetail updates are cut into two
 * statements by GetSplittedQuery, and a negative result from any statement is logged with its
 * generated text while processing carries on.
 */
using QUANOTO.Utility.Objects.Objects;
using QUANOTO.Connection;
using QUANOTO.Domain.Extension;
using QUANOTO.Utility.Objects;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Reflection;
using System.Text;

namespace QUANOTO.Ecat.Orders.Data
{
    public static partial class OrderServices
    {
        /// <summary>
        /// Writes one header, status or credit object, or an array of details, tags, special infos
        /// or module details, each row as an update when its GUID is found and an insert otherwise.
        /// Null and objects of any other type do nothing. Statements run on orderConn, while the
        /// column lists for the queries are read through ConnectionGroup.OrderConnection.
        /// </summary>
        private static void CrudOrderInfo(object orderInfo, QuanotoDbConnection orderConn)
        {
            // These locals are shared by every branch and captured by the ForEach lambdas; each
            // row sets them before reading them, so no value carries over from one row to the
            // next.
            int execRslt;
            string whereCondition;
            List<OleDbParameter> whereParas;
            KeyValuePair<string, List<OleDbParameter>> kvQuery;
            string generatedQuery;
            if (orderInfo == null)
            {
                return;
            }

            if (orderInfo is OrderService.OrderHeader)
            {
                var orderHeader = (OrderService.OrderHeader)orderInfo;
                // The GUID goes into the literal after quote doubling by EscapeSqlLiteral, because
                // IsGuidExisting takes a finished where clause rather than parameters.
                if (IsGuidExisting("OrderHeader", string.Format("Where [OrderGUID]='{0}'", EscapeSqlLiteral(orderHeader.OrderGUID)), orderConn))
                {
                    whereCondition = " WHERE [OrderGUID]=@OrderGUID";
                    whereParas = new List<OleDbParameter>()
                    {
                        DataServices.CreateOleDbParameter("@OrderGUID", orderHeader.OrderGUID),
                    };
                    // JobID is kept out of the SET list, so an update never changes the JobID
                    // already stored for the header.
                    kvQuery = GetUpdateQuery("OrderHeader", orderHeader, whereCondition, whereParas, "JobID");

                    // A negative return counts as failure: the statement text rebuilt with its
                    // parameters is logged under the download queue error category, and nothing is
                    // retried.
                    execRslt = DataServices.ExecuteNonQuery(kvQuery.Key, kvQuery.Value, orderConn);
                    if (execRslt < 0)
                    {
                        generatedQuery = DataServices.GetGeneratedQuery(kvQuery.Key, kvQuery.Value);
                        EcatWindowsBinder.ErrorHandler.LogError(new Exception(generatedQuery), "Download order queue error", "DonwloadQueueError");
                    }
                }
                else
                {
                    // JobID is left out of the insert, so the downloaded value is not written;
                    // later child inserts read the stored JobID back by OrderGUID.
                    kvQuery = GetInsertQuery("OrderHeader", orderHeader, "JobID");
                    execRslt = DataServices.ExecuteNonQuery(kvQuery.Key, kvQuery.Value, orderConn);
                    if (execRslt < 0)
                    {
                        generatedQuery = DataServices.GetGeneratedQuery(kvQuery.Key, kvQuery.Value);
                        EcatWindowsBinder.ErrorHandler.LogError(new Exception(generatedQuery), "Download order queue error", "DonwloadQueueError");
                    }
                }
            }
            else if (orderInfo.IsGenericList<OrderService.OrderDetail>())
            {
                // Details are written in ItemNo then SplitSysID order, each row checked and
                // written before the next one starts.
                var ods = (orderInfo as OrderService.OrderDetail[]).OrderBy(od => od.ItemNo).ThenBy(od => od.SplitSysID).ToList();
                foreach (var orderDetail in ods)
                {
                    // Existence is checked on OrderDetailGUID alone, while the update below
                    // matches on both OrderGUID and OrderDetailGUID.
                    if (IsGuidExisting("OrderDetail", string.Format("Where [OrderDetailGUID]='{0}'", EscapeSqlLiteral(orderDetail.OrderDetailGUID)), orderConn))
                    {
                        whereCondition = " WHERE [OrderGUID]=@OrderGUID and [OrderDetailGUID]=@OrderDetailGUID ";
                        whereParas = new List<OleDbParameter>()
                        {
                            DataServices.CreateOleDbParameter("@OrderGUID", orderDetail.OrderGUID, OleDbType.VarWChar),
                            DataServices.CreateOleDbParameter("@OrderDetailGUID", orderDetail.OrderDetailGUID, OleDbType.VarWChar),
                        };
                        // JobID and ItemNo are excluded so an update keeps the stored values,
                        // which later tag, special info and module inserts read by GUID.
                        kvQuery = GetUpdateQuery("OrderDetail", orderDetail, whereCondition, whereParas, "JobID", "ItemNo", "OrderGUID", "OrderDetailGUID");

                        // The update runs as two statements that together set the same columns;
                        // GetSplittedQuery describes how columns and parameters are divided. Each
                        // statement's failure is logged on its own.
                        List<KeyValuePair<string, List<OleDbParameter>>> queries = GetSplittedQuery(kvQuery);

                        queries.ForEach(query =>
                        {
                            execRslt = DataServices.ExecuteNonQuery(query.Key, query.Value, orderConn);
                            if (execRslt < 0)
                            {
                                generatedQuery = DataServices.GetGeneratedQuery(query.Key, query.Value);
                                EcatWindowsBinder.ErrorHandler.LogError(new Exception(generatedQuery), "Download order queue error", "DonwloadQueueError");
                            }
                        });
                    }
                    else
                    {
                        // The detail takes the header's local JobID, looked up by OrderGUID, so
                        // the header of this order must already be in OrderHeader.
                        int jobId = GetLocalJobId(string.Format("Where OrderGuid = '{0}'", EscapeSqlLiteral(orderDetail.OrderGUID)), orderConn);
                        orderDetail.JobID = jobId;
                        // ItemNo is left out of the insert, so the value on the downloaded object
                        // is not written; tag, special info and module inserts later read the
                        // stored ItemNo by OrderDetailGUID.
                        kvQuery = GetInsertQuery("OrderDetail", orderDetail, "ItemNo");

                        execRslt = DataServices.ExecuteNonQuery(kvQuery.Key, kvQuery.Value, orderConn);
                        if (execRslt < 0)
                        {
                            generatedQuery = DataServices.GetGeneratedQuery(kvQuery.Key, kvQuery.Value);
                            EcatWindowsBinder.ErrorHandler.LogError(new Exception(generatedQuery), "Download order queue error", "DonwloadQueueError");
                        }
                    }
                }
            }
            else if (orderInfo.IsGenericList<OrderService.OrderDetailTag>())
            {
                (orderInfo as OrderService.OrderDetailTag[]).ToList().ForEach(x =>
                {
                    if (IsGuidExisting("OrderDetailTag", string.Format("Where [OrderDetailTagGUID]='{0}'", EscapeSqlLiteral(x.OrderDetailTagGUID)), orderConn))
                    {
                        whereCondition = " WHERE [OrderDetailGUID]=@OrderDetailGUID and [OrderDetailTagGUID]=@OrderDetailTagGUID ";
                        whereParas = new List<OleDbParameter>()
                        {
                            DataServices.CreateOleDbParameter("@OrderDetailGUID", x.OrderDetailGUID),
                            DataServices.CreateOleDbParameter("@OrderDetailTagGUID", x.OrderDetailTagGUID),
                        };
                        // Only ItemNo is kept out of the SET list, so the tag's stored link to its
                        // detail row's ItemNo stays as it was inserted.
                        kvQuery = GetUpdateQuery("OrderDetailTag", x, whereCondition, whereParas, "ItemNo");
                        execRslt = DataServices.ExecuteNonQuery(kvQuery.Key, kvQuery.Value, orderConn);
                        if (execRslt < 0)
                        {
                            generatedQuery = DataServices.GetGeneratedQuery(kvQuery.Key, kvQuery.Value);
                            EcatWindowsBinder.ErrorHandler.LogError(new Exception(generatedQuery), "Download order queue error", "DonwloadQueueError");
                        }
                    }
                    else
                    {
                        // The tag's ItemNo comes from the stored OrderDetail row with the same
                        // OrderDetailGUID, so that detail must be written first.
                        int itemNo = GetLocalItemNo(string.Format("Where [OrderDetailGUID] = '{0}'", EscapeSqlLiteral(x.OrderDetailGUID)), orderConn);
                        x.ItemNo = itemNo;
                        kvQuery = GetInsertQuery("OrderDetailTag", x);
                        execRslt = DataServices.ExecuteNonQuery(kvQuery.Key, kvQuery.Value, orderConn);
                        if (execRslt < 0)
                        {
                            generatedQuery = DataServices.GetGeneratedQuery(kvQuery.Key, kvQuery.Value);
                            EcatWindowsBinder.ErrorHandler.LogError(new Exception(generatedQuery), "Download order queue error", "DonwloadQueueError");
                        }
                    }
                });
            }
            else if (orderInfo is OrderService.OrderStatus)
            {
                var orderStatus = (OrderService.OrderStatus)orderInfo;
                // Status rows are found and updated by OrderGUID alone, so an update touches every
                // status row of that order.
                if (IsGuidExisting("OrderStatus", string.Format("Where [OrderGuid]='{0}'", EscapeSqlLiteral(orderStatus.OrderGUID)), orderConn))
                {
                    whereCondition = " WHERE [OrderGUID]=@OrderGUID";
                    whereParas = new List<OleDbParameter>()
                    {
                        DataServices.CreateOleDbParameter("@OrderGUID", orderStatus.OrderGUID),
                    };
                    kvQuery = GetUpdateQuery("OrderStatus", orderStatus, whereCondition, whereParas, "JobID");
                    execRslt = DataServices.ExecuteNonQuery(kvQuery.Key, kvQuery.Value, orderConn);
                    if (execRslt < 0)
                    {
                        generatedQuery = DataServices.GetGeneratedQuery(kvQuery.Key, kvQuery.Value);
                        EcatWindowsBinder.ErrorHandler.LogError(new Exception(generatedQuery), "Download order queue error", "DonwloadQueueError");
                    }
                }
                else
                {
                    int jobId = GetLocalJobId(string.Format("Where OrderGuid = '{0}'", EscapeSqlLiteral(orderStatus.OrderGUID)), orderConn);
                    orderStatus.JobID = jobId;
                    // OrderStatusID is left out of the insert, and the fixed exclusion list in
                    // GetUpdateQuery keeps it out of updates too.
                    kvQuery = GetInsertQuery("OrderStatus", orderStatus, "OrderStatusID");
                    execRslt = DataServices.ExecuteNonQuery(kvQuery.Key, kvQuery.Value, orderConn);
                    if (execRslt < 0)
                    {
                        generatedQuery = DataServices.GetGeneratedQuery(kvQuery.Key, kvQuery.Value);
                        EcatWindowsBinder.ErrorHandler.LogError(new Exception(generatedQuery), "Download order queue error", "DonwloadQueueError");
                    }
                }
            }
            else if (orderInfo is OrderService.CreditInfo)
            {
                var creditInfo = (OrderService.CreditInfo)orderInfo;
                // A credit row with no CustJobRelID (null or 0) and at least one party flag set
                // raises MigrationServices.MigrateCreditInfo; this method only sets the flag and
                // never clears it.
                if ((creditInfo.CustJobRelID == null || creditInfo.CustJobRelID == 0) && (creditInfo.Owner || creditInfo.GeneralContractor || creditInfo.Subcontractor || creditInfo.Supplier))
                {
                    MigrationServices.MigrateCreditInfo = true;
                }

                if (IsGuidExisting("CreditInfo", string.Format("Where [CreditInfoGUID]='{0}'", EscapeSqlLiteral(creditInfo.CreditInfoGUID)), orderConn))
                {
                    whereCondition = " WHERE [OrderGUID]=@OrderGUID and [CreditInfoGUID]=@CreditInfoGUID ";
                    whereParas = new List<OleDbParameter>()
                    {
                        DataServices.CreateOleDbParameter("@OrderGUID", creditInfo.OrderGUID),
                        DataServices.CreateOleDbParameter("@CreditInfoGUID", creditInfo.CreditInfoGUID),
                    };
                    // JobID and CreditInfoID are kept out of the SET list, so the local keys stay
                    // as inserted.
                    kvQuery = GetUpdateQuery("CreditInfo", creditInfo, whereCondition, whereParas, "JobID", "CreditInfoID");
                    execRslt = DataServices.ExecuteNonQuery(kvQuery.Key, kvQuery.Value, orderConn);
                    if (execRslt < 0)
                    {
                        generatedQuery = DataServices.GetGeneratedQuery(kvQuery.Key, kvQuery.Value);
                        EcatWindowsBinder.ErrorHandler.LogError(new Exception(generatedQuery), "Download order queue error", "DonwloadQueueError");
                    }
                }
                else
                {
                    int jobId = GetLocalJobId(string.Format("Where OrderGuid = '{0}'", EscapeSqlLiteral(creditInfo.OrderGUID)), orderConn);
                    creditInfo.JobID = jobId;
                    kvQuery = GetInsertQuery("CreditInfo", creditInfo, "CreditInfoID");
                    execRslt = DataServices.ExecuteNonQuery(kvQuery.Key, kvQuery.Value, orderConn);
                    if (execRslt < 0)
                    {
                        generatedQuery = DataServices.GetGeneratedQuery(kvQuery.Key, kvQuery.Value);
                        EcatWindowsBinder.ErrorHandler.LogError(new Exception(generatedQuery), "Download order queue error", "DonwloadQueueError");
                    }
                }
            }
            else if (orderInfo.IsGenericList<OrderService.SpecialInfo>())
            {
                (orderInfo as OrderService.SpecialInfo[]).ToList().ForEach(x =>
                {
                    if (IsGuidExisting("SpecialInfo", string.Format("Where [SpecialInfoGUID]='{0}'", EscapeSqlLiteral(x.SpecialInfoGUID)), orderConn))
                    {
                        whereCondition = " WHERE [OrderGUID]=@OrderGUID and [SpecialInfoGUID]=@SpecialInfoGUID ";
                        whereParas = new List<OleDbParameter>()
                        {
                            DataServices.CreateOleDbParameter("@OrderGUID", x.OrderGUID),
                            DataServices.CreateOleDbParameter("@SpecialInfoGUID", x.SpecialInfoGUID),
                        };
                        // JobID and UnitID keep the values set at insert time.
                        kvQuery = GetUpdateQuery("SpecialInfo", x, whereCondition, whereParas, "JobID", "UnitID");
                        execRslt = DataServices.ExecuteNonQuery(kvQuery.Key, kvQuery.Value, orderConn);
                        if (execRslt < 0)
                        {
                            generatedQuery = DataServices.GetGeneratedQuery(kvQuery.Key, kvQuery.Value);
                            EcatWindowsBinder.ErrorHandler.LogError(new Exception(generatedQuery), "Download order queue error", "DonwloadQueueError");
                        }
                    }
                    else
                    {
                        int jobId = GetLocalJobId(string.Format("Where OrderGuid = '{0}'", EscapeSqlLiteral(x.OrderGUID)), orderConn);
                        x.JobID = jobId;
                        // UnitID is filled with the ItemNo of the stored OrderDetail that has this
                        // row's OrderDetailGUID.
                        x.UnitID = GetLocalItemNo(string.Format("Where OrderDetailGUID = '{0}'", EscapeSqlLiteral(x.OrderDetailGUID)), orderConn);
                        kvQuery = GetInsertQuery("SpecialInfo", x);
                        execRslt = DataServices.ExecuteNonQuery(kvQuery.Key, kvQuery.Value, orderConn);
                        if (execRslt < 0)
                        {
                            generatedQuery = DataServices.GetGeneratedQuery(kvQuery.Key, kvQuery.Value);
                            EcatWindowsBinder.ErrorHandler.LogError(new Exception(generatedQuery), "Download order queue error", "DonwloadQueueError");
                        }
                    }
                });
            }
            else if (orderInfo.IsGenericList<OrderService.UnitModuleDetail>())
            {
                (orderInfo as OrderService.UnitModuleDetail[]).ToList().ForEach(x =>
                {
                    // The table name comes from the row's ModuleType, so one array can hold rows
                    // for several tables; QuoteTableName brackets the name before it is put into
                    // SQL.
                    if (IsGuidExisting(x.ModuleType, string.Format("Where [UnitModuleDetailGUID]='{0}'", EscapeSqlLiteral(x.UnitModuleDetailGUID)), orderConn))
                    {
                        whereCondition = " WHERE [OrderGUID]=@OrderGUID and [UnitModuleDetailGUID]=@UnitModuleDetailGUID ";
                        whereParas = new List<OleDbParameter>()
                        {
                            DataServices.CreateOleDbParameter("@OrderGUID", x.OrderGUID),
                            DataServices.CreateOleDbParameter("@UnitModuleDetailGUID", x.UnitModuleDetailGUID),
                        };

                        // JobID and ItemNo keep their insert-time values, and the fixed list in
                        // GetUpdateQuery also keeps both module-detail ID columns out.
                        var skipColumns = new List<string> { "JobID", "ItemNo" };
                        kvQuery = GetUpdateQuery(x.ModuleType, x, whereCondition, whereParas, skipColumns.ToArray());
                        execRslt = DataServices.ExecuteNonQuery(kvQuery.Key, kvQuery.Value, orderConn);
                        if (execRslt < 0)
                        {
                            generatedQuery = DataServices.GetGeneratedQuery(kvQuery.Key, kvQuery.Value);
                            EcatWindowsBinder.ErrorHandler.LogError(new Exception(generatedQuery), "Download order queue error", "DonwloadQueueError");
                        }
                    }
                    else
                    {
                        // JobID comes from OrderHeader and ItemNo from OrderDetail, so the header
                        // and the detail must be stored before the module row.
                        int jobId = GetLocalJobId(string.Format("Where OrderGUID = '{0}'", EscapeSqlLiteral(x.OrderGUID)), orderConn);
                        x.JobID = jobId;
                        x.ItemNo = GetLocalItemNo(string.Format("Where OrderDetailGUID = '{0}'", EscapeSqlLiteral(x.OrderDetailGUID)), orderConn);
                        kvQuery = GetInsertQuery(x.ModuleType, x);
                        execRslt = DataServices.ExecuteNonQuery(kvQuery.Key, kvQuery.Value, orderConn);
                        if (execRslt < 0)
                        {
                            generatedQuery = DataServices.GetGeneratedQuery(kvQuery.Key, kvQuery.Value);
                            EcatWindowsBinder.ErrorHandler.LogError(new Exception(generatedQuery), "Download order queue error", "DonwloadQueueError");
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Fits a value inside a single-quoted SQL literal by doubling each quote, so it's becomes
        /// it''s. A null value becomes an empty string through Convert.ToString.
        /// </summary>
        private static string EscapeSqlLiteral(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Cuts an UPDATE built by GetUpdateQuery into two UPDATE statements at its commas. This
        /// relies on segment i holding SET pair i, which lines up with parameter i, and on the
        /// WHERE text at the end of the last segment having no commas. Example with 150 segments:
        /// the first statement sets pairs 0 to 100 plus 149, which carries the WHERE clause; the
        /// second sets pair 0 again plus 101 to 149.
        /// </summary>
        private static List<KeyValuePair<string, List<OleDbParameter>>> GetSplittedQuery(KeyValuePair<string, List<OleDbParameter>> kvQuery)
        {
            // Segment 0 holds "UPDATE [table]  SET" and the first pair; the last segment holds the
            // last pair followed by the WHERE clause.
            string[] segments = kvQuery.Key.Split(',');
            string firstQuery = segments[0];
            string lastQuery = segments[segments.Length - 1];
            // firstHalf takes segments 1 to 100, capped at the last segment.
            string firstHalf = string.Join(",", segments.Select((t, i) => new { t, i }).Where(ti => (ti.i > 0 && ti.i < segments.Length) && !(ti.i > 100)).Select(ti => ti.t));
            // secondHalf takes segment 101 through the last, so it ends with the WHERE clause; it
            // is empty when there are 101 segments or fewer.
            string secondHalf = string.Join(",", segments.Select((t, i) => new { t, i }).Where(ti => ti.i > 100 && ti.i < segments.Length).Select(ti => ti.t));

            // Parameter positions for the first statement follow its text: 0, then 1 to 100, then
            // the last segment's index.
            List<int> firstIndexes = new List<int> { 0 };
            firstIndexes.AddRange(Enumerable.Range(0, segments.Length).Where(i => i > 0 && i <= 100));
            firstIndexes.Add(segments.Length - 1);
            // The second statement repeats segment 0, so its parameter list also starts with
            // parameter 0, followed by 101 onward.
            List<int> secondIndexes = new List<int> { 0 };
            secondIndexes.AddRange(Enumerable.Range(0, segments.Length).Where(i => i > 100));

            // OleDb binds parameters by position, so each list is built in the order of the
            // placeholders in its text. Each parameter is cloned so the two statements never share
            // a parameter object with each other or with kvQuery.
            Func<List<int>, List<OleDbParameter>> collectParas = indexes =>
            {
                List<OleDbParameter> paras = new List<OleDbParameter>();
                foreach (int i in indexes)
                {
                    // An index with no parameter at that position adds nothing.
                    if (i < kvQuery.Value.Count)
                    {
                        paras.Add((OleDbParameter)((ICloneable)kvQuery.Value[i]).Clone());
                    }
                    // When the segment carrying the WHERE clause is reached, the WHERE parameters,
                    // stored after one parameter per segment, are appended right after that
                    // segment's own parameter.
                    if (i == segments.Length - 1)
                    {
                        paras.AddRange(kvQuery.Value.Skip(segments.Length).Select(p => (OleDbParameter)((ICloneable)p).Clone()));
                    }
                }
                return paras;
            };

            List<KeyValuePair<string, List<OleDbParameter>>> queries = new List<KeyValuePair<string, List<OleDbParameter>>>();
            // First statement: segment 0, firstHalf, then the last segment, so it also ends with
            // the WHERE clause.
            queries.Add(new KeyValuePair<string, List<OleDbParameter>>(firstQuery + "," + firstHalf + "," + lastQuery, collectParas(firstIndexes)));
            // Second statement: segment 0 again, then secondHalf, whose final segment already
            // holds the WHERE clause.
            queries.Add(new KeyValuePair<string, List<OleDbParameter>>(firstQuery + "," + secondHalf, collectParas(secondIndexes)));
            return queries;
        }

        /// <summary>
        /// Brackets a table name for use as an identifier and doubles any closing bracket inside
        /// it, so a]b becomes [a]]b].
        /// </summary>
        private static string QuoteTableName(string tableName)
        {
            return "[" + Convert.ToString(tableName).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Returns JobID from the OrderHeader row matched by whereCondition, which the caller
        /// passes as a full Where clause with its literal already escaped; To&lt;int&gt; converts
        /// the scalar.
        /// </summary>
        private static int GetLocalJobId(string whereCondition, QuanotoDbConnection orderConn)
        {
            return DataServices.ExecuteScalar("Select JobID From OrderHeader " + whereCondition, orderConn).To<int>(null);
        }

        /// <summary>
        /// Returns ItemNo from the OrderDetail row matched by whereCondition, built the same way as
        /// for GetLocalJobId.
        /// </summary>
        private static int GetLocalItemNo(string whereCondition, QuanotoDbConnection orderConn)
        {
            return DataServices.ExecuteScalar("Select ItemNo From OrderDetail " + whereCondition, orderConn).To<int>(null);
        }

        /// <summary>
        /// Counts rows of tblName matching whereCondition; any count above zero makes the caller
        /// update instead of insert.
        /// </summary>
        private static bool IsGuidExisting(string tblName, string whereCondition, QuanotoDbConnection orderConn)
        {
            return DataServices.ExecuteScalar("Select count(*) From " + QuoteTableName(tblName) + " " + whereCondition, orderConn).To<int>(null) > 0;
        }

        /// <summary>
        /// Insert with no skipped columns.
        /// </summary>
        private static KeyValuePair<string, List<OleDbParameter>> GetInsertQuery(string tableName, object myObject)
        {
            return GetInsertQuery(tableName, myObject, new string[0]);
        }

        private static KeyValuePair<string, List<OleDbParameter>> GetInsertQuery(string tableName, object myObject, params string[] skipColumns)
        {
            PropertyInfo[] properties = myObject.GetType().GetProperties();
            StringBuilder paras = new StringBuilder();
            StringBuilder values = new StringBuilder();
            List<OleDbParameter> oledbParas = new List<OleDbParameter>();

            paras.Append("INSERT INTO " + QuoteTableName(tableName) + "(");
            values.Append(") VALUES (");

            // Column names are read through ConnectionGroup.OrderConnection, not the connection
            // that later runs the statement.
            DataServices.GetColumnNames(ConnectionGroup.OrderConnection.ToOleDbConnection, tableName)
                            .Where(c => !c.IsEquals(skipColumns)).ToList()
                            .ForEach(c =>
                            {
                                // String == is a case-sensitive ordinal match, so a property that
                                // differs from its column only in case is skipped.
                                PropertyInfo pInfo = properties.FirstOrDefault(p => p.Name == c);
                                if (pInfo != null)
                                {
                                    object propertyValue = pInfo.GetValue(myObject);
                                    paras.Append("[" + c + "],");
                                    values.Append("@" + c + ",");
                                    oledbParas.Add(DataServices.CreateOleDbParameter("@" + c, propertyValue));
                                }
                            });

            // Trimming drops the trailing comma after the last column and after the last
            // placeholder.
            return new KeyValuePair<string, List<OleDbParameter>>(paras.ToString().Trim(',') + values.ToString().Trim(',') + ")", oledbParas);
        }

        /// <summary>
        /// Update with no extra skipped columns; the fixed key exclusions in the full overload
        /// still apply.
        /// </summary>
        private static KeyValuePair<string, List<OleDbParameter>> GetUpdateQuery(string tableName, object myObject, string whereCondition, IEnumerable<OleDbParameter> whereOleDbParameters)
        {
            return GetUpdateQuery(tableName, myObject, whereCondition, whereOleDbParameters, new string[0]);
        }

        private static KeyValuePair<string, List<OleDbParameter>> GetUpdateQuery(string tableName, object myObject, string whereCondition, IEnumerable<OleDbParameter> whereOleDbParameters, params string[] skipColumns)
        {
            PropertyInfo[] properties = myObject.GetType().GetProperties();
            StringBuilder paras = new StringBuilder();
            StringBuilder values = new StringBuilder();
            List<OleDbParameter> oledbParas = new List<OleDbParameter>();

            paras.Append("UPDATE " + QuoteTableName(tableName) + " ");
            values.Append(" SET ");

            // The GUID and ID key columns of the order tables are never updated, whatever
            // skipColumns holds; callers match on them in the where clause instead.
            DataServices.GetColumnNames(ConnectionGroup.OrderConnection.ToOleDbConnection, tableName)
                            .Where(c => !c.IsEquals("OrderGUID", "OrderDetailGUID", "OrderDetailTagID", "OrderDetailTagGUID", "OrderStatusID", "OrderStatusGUID", "SpecialInfoGUID", "M3_ModuleDetailID", "CEL_ModuleDetailID", "UnitModuleDetailGUID"))
                            .Where(c => !c.IsEquals(skipColumns)).ToList()
                            .ForEach(c =>
                            {
                                PropertyInfo pInfo = properties.FirstOrDefault(p => p.Name == c);
                                if (pInfo != null)
                                {
                                    object propertyValue = pInfo.GetValue(myObject);
                                    values.Append("[" + c + "]=@" + c + ",");
                                    oledbParas.Add(DataServices.CreateOleDbParameter("@" + c, propertyValue));
                                }
                            });
            // Removes the trailing comma after the last SET pair.
            values = values.Remove(values.Length - 1, 1);
            values.Append(" " + whereCondition);
            // Where parameters follow the SET parameters because their placeholders come after the
            // SET list in the text.
            oledbParas.AddRange(whereOleDbParameters);

            return new KeyValuePair<string, List<OleDbParameter>>(paras.ToString().Trim(',') + values.ToString().Trim(','), oledbParas);
        }

        /// <summary>
        /// Builds DELETE FROM [T] plus whereCondition, with the where parameters copied into a list
        /// of its own.
        /// </summary>
        private static KeyValuePair<string, List<OleDbParameter>> GetDeleteQuery(string tableName, string whereCondition, List<OleDbParameter> whereOleDbParameters)
        {
            StringBuilder paras = new StringBuilder();
            List<OleDbParameter> oledbParas = new List<OleDbParameter>();
            oledbParas.AddRange(whereOleDbParameters);

            paras.Append("DELETE FROM " + QuoteTableName(tableName) + " ");
            paras.Append(whereCondition);

            return new KeyValuePair<string, List<OleDbParameter>>(paras.ToString(), oledbParas);
        }

        /// <summary>
        /// Packs an order transfer into a DataSet with one table for each order table, each named
        /// after the local table it mirrors.
        /// </summary>
        public static DataSet ConvertOrderTransfer(OrderService.OrderTransfer orderInfo)
        {
            DataSet ds = new DataSet();
            // Details are de-duplicated on the pair JobID and ItemNo before conversion, keeping
            // the first row for each pair.
            ds.Tables.AddRange(new DataTable[]{
                orderInfo.OrderHeader.ToDataTable("OrderHeader"),
                orderInfo.OrderDetails.DistinctBy(od=> new { od.JobID, od.ItemNo} ).ToList().ToDataTable("OrderDetail"),
                orderInfo.SpecialInfos.ToDataTable("SpecialInfo"),
                orderInfo.CelModuleDetails.ToDataTable("CEL_ModuleDetail"),
                orderInfo.M3ModuleDetails.ToDataTable("M3_ModuleDetail"),
                orderInfo.CreditInfo.ToDataTable("CreditInfo"),
                orderInfo.OrderStatus.ToDataTable("OrderStatus") });
            return ds;
        }
    }
}
