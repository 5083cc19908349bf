/*
 * Reads and writes order data: schema checks that report whether an upgrade step is still needed,
 * change history records, credit info, unit and scenario lead times, and a full copy of an order.
 * Most public methods catch exceptions and return a DBResult with ResultCode -1, the exception in
 * Result and its message in Message; otherwise ResultCode is a row count, a row id or an
 * affected-row count. Methods that write take an optional transaction: when none is passed they
 * call BeginTransaction themselves and end with SaveChanges or RollbackChanges, and when one is
 * passed they leave both to the caller. A unit lead time write is followed by
 * UpdateLeadTimeForScenario, which stores the largest lead time among the scenario's non-recycled
 * details. CopyOrder saves the header with its details removed, then re-adds details, adders and
 * split records, translating old detail ids to new ones.
 */
using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.EcatCloud;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Extensions;
using QUANOTO.FeatureStrings;
using QUANOTO.Models.Ecat32Db;
using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;
using MassTransit;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Metrics;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;
using System.Text;

namespace QUANOTO.DataAccess.Repository.Sql
{
    public partial class SqlOrderRepository : SqlRepository, IOrderRepository
    {
        #region updates

        /// <summary>
        /// True only when the UnitDocument table exists but has no Document column; a missing table
        /// gives false, so nothing is reported for a schema that lacks the table.
        /// </summary>
        private bool RequiresUpdateRalritoD()
        {
            var ret = false;
            ret = TableExists(nameof(UnitDocument)) && !ColumnExists(nameof(UnitDocument), nameof(UnitDocument.Document));
            return ret;
        }

        /// <summary>
        /// True when the OrderDetail trigger with this name is missing.
        /// </summary>
        private bool RequiresUpdate364A()
        {
            var ret = false;
            ret = !TriggerExists(nameof(OrderDetail), "AUR_OrderDetail_LastModifiedDate");
            return ret;
        }

        /// <summary>
        /// True when this second, differently named OrderDetail trigger is missing; it is checked
        /// apart from the one above.
        /// </summary>
        private bool RequiresUpdate364B()
        {
            var ret = false;
            ret = !TriggerExists(nameof(OrderDetail), "AIR_OrderDetail_LastModifiedDate");
            return ret;
        }

        /// <summary>
        /// True when the OrderHeader trigger with this name is missing.
        /// </summary>
        private bool RequiresUpdate364C()
        {
            var ret = false;
            ret = !TriggerExists(nameof(OrderHeader), "AIR_OrderHeader_LastModifiedDate");
            return ret;
        }

        /// <summary>
        /// True only when the mapping table and both named indexes are all absent; if any one of
        /// the three exists the result is false.
        /// </summary>
        private bool RequiresUpdateJobSharingA()
        {
            var ret = false;
            ret = !TableExists(nameof(JobShareOrderMapping)) && !IndexExists("idxJobShareOrderMapping_JobId") && !IndexExists("unqJobShareOrderMapping_JobShareGuid");
            return ret;
        }

        /// <summary>
        /// True when the UnitPriceDetail table is missing, or when it exists and either named
        /// unique index is still there. For example, a table holding only
        /// UnqUnitPriceDetailDtlIdCat still gives true.
        /// </summary>
        private bool RequiresUnitPriceDetail()
        {
            var ret = !TableExists(nameof(UnitPriceDetail));
            if (!ret)
            {
                ret = (IndexExists("UnqUnitPriceDetailDtlIdOpt") || IndexExists("UnqUnitPriceDetailDtlIdCat"));
            }
            return ret;
        }

        #endregion updates

        /// <summary>
        /// Null or empty counts as a unit; any other value is a unit unless _nonUnits contains it.
        /// </summary>
        internal static bool IsUnit(string unitType)
        {
            return string.IsNullOrEmpty(unitType) || (!string.IsNullOrEmpty(unitType) && !_nonUnits.Contains(unitType));
        }

        /// <summary>
        /// A null record is ignored. No value is returned and errors are only logged, so a caller
        /// cannot tell whether the insert succeeded.
        /// </summary>
        public void AddChangeHistory(OrderChangeHistory chgHist)
        {
            if (chgHist != null)
            {
                // Only a record with no user id gets _appUserId.
                chgHist.UserId ??= _appUserId;
                try
                {
                    var trans = BeginTransaction();

                    DbCommand cmd = CreateInsertCommand(_dbConn, chgHist, false);
                    cmd.Transaction = trans;
                    cmd.ExecuteNonQuery();

                    // A second command bound to the same transaction, so the history row and the
                    // order's LastUpdateId commit or roll back together.
                    cmd = _dbConn.CreateCommand();
                    cmd.Transaction = trans;
                    var userIdParam = cmd.CreateParameter();
                    userIdParam.ParameterName = "@LastUpdateId";
                    // ADO.NET needs DBNull.Value rather than null to send SQL NULL.
                    userIdParam.Value = (object?)chgHist.UserId ?? DBNull.Value;
                    cmd.Parameters.Add(userIdParam);
                    // Every UserOrdHdrConfig row with this JobID is updated; when none exists zero
                    // rows change and no error follows. GetLastOrderChangeId reads this column
                    // back.
                    cmd.CommandText = $"update UserOrdHdrConfig set LastUpdateId = @LastUpdateId where JobID = {chgHist.OrderId}";
                    cmd.ExecuteNonQuery();

                    SaveChanges();
                }
                catch (Exception ex)
                {
                    // The failure is logged and swallowed here rather than thrown.
                    RollbackChanges();
                    _logger?.LogError(ex, "[DataAccess.AddChangeHistory]");
                }
            }
        }

        /// <summary>
        /// ResultCode is the number of history rows, so an order with no history gives 0 with an
        /// empty list and Message SUCCESS.
        /// </summary>
        public DBResult GetChangeHistory(long orderId)
        {
            var ret = new DBResult(0, SUCCESS, null!);

            try
            {
                var chList = GetEntities<OrderChangeHistory>($"where OrderId = {orderId}", null!);
                ret.Result = chList;
                ret.ResultCode = chList.Count;
            }
            catch (Exception ex)
            {
                ret.Result = ex;
                ret.ResultCode = -1;
                ret.Message = ex.Message;
                _logger?.LogError(ex, "[DataAccess.GetChangeHistory]");
            }

            return ret;
        }

        /// <summary>
        /// ResultCode is 1 even when the order has no UserOrdHdrConfig row; Result is then null, so
        /// callers must check Result rather than ResultCode.
        /// </summary>
        public DBResult GetLastOrderChangeId(long orderId)
        {
            var ret = new DBResult();

            try
            {
                var lastUpdId = GetEntity<UserOrdHdrConfig>($"where JobID = {orderId}", null!);
                ret.Result = lastUpdId?.LastUpdateId;

                ret.ResultCode = 1;
                ret.Message = SUCCESS;
            }
            catch (Exception ex)
            {
                ret.Result = ex;
                ret.ResultCode = -1;
                ret.Message = ex.Message;
                _logger?.LogError(ex, "[GetLastOrderChangeId]");
            }

            return ret;
        }

        /// <summary>
        /// The filter orders by Id descending so the highest Id comes first. With no history a
        /// placeholder with Id 0 is returned, making ResultCode 0 and keeping Result non-null.
        /// </summary>
        public DBResult GetLastOrderHistoryChange(long orderId)
        {
            var ret = new DBResult(0, SUCCESS, null!);

            try
            {
                var hist = GetEntity<OrderChangeHistory>($"where OrderId = {orderId} order by Id desc", null!);
                if (hist == null)
                    hist = new OrderChangeHistory() { Id = 0 };
                ret.Result = hist;
                ret.ResultCode = hist.Id;
            }
            catch (Exception ex)
            {
                ret.Result = ex;
                ret.ResultCode = -1;
                ret.Message = ex.Message;
                _logger?.LogError(ex, "[DataAccess.GetLastChange]");
            }

            return ret;
        }

        /// <summary>
        /// A null ci leaves the default DBResult untouched. Failures are not logged here.
        /// </summary>
        public DBResult AddCreditInfo(CreditInfo ci, DbTransaction? transaction = null)
        {
            var ret = new DBResult();
            var owns = (transaction == null);
            if (ci != null)
            {
                try
                {
                    if (owns)
                    { transaction = BeginTransaction(); }

                    DbCommand comm = CreateInsertCommand(_dbConn, ci, false);
                    comm.Transaction = transaction;
                    // The insert command's scalar result is converted with ToLong and written back
                    // onto ci as its new id, which also becomes ResultCode.
                    ci.Id = comm.ExecuteScalar().ToLong();
                    if (owns)
                    { SaveChanges(); }

                    ret.ResultCode = ci.Id;
                    ret.Result = ci;
                    ret.Message = SUCCESS;
                }
                catch (Exception ex)
                {
                    if (owns)
                    { RollbackChanges(); }

                    ret.ResultCode = -1;
                    ret.Message = ex.Message;
                    ret.Result = ex;
                }
            }

            return ret;
        }

        /// <summary>
        /// ResultCode is the number of affected rows, so 0 means no row matched even though Message
        /// is SUCCESS. A null ci returns the default DBResult.
        /// </summary>
        public DBResult UpdateCreditInfo(CreditInfo ci, DbTransaction? transaction = null)
        {
            var ret = new DBResult();

            if (ci != null)
            {
                var owns = (transaction == null);

                try
                {
                    if (owns)
                    { transaction = BeginTransaction(); }
                    DbCommand command = CreateUpdateCommand(ci);
                    command.Transaction = transaction;
                    ret.ResultCode = command.ExecuteNonQuery();
                    if (owns)
                    { SaveChanges(); }

                    ret.Result = ci;
                    ret.Message = SUCCESS;
                }
                catch (Exception ex)
                {
                    if (owns)
                    { RollbackChanges(); }

                    ret.ResultCode = -1;
                    ret.Message = ex.Message;
                    ret.Result = ex;
                }
            }

            return ret;
        }

        #region JobScenarioLeadTime methods

        /// <summary>
        /// Lookup by primary key; ResultCode is the row id, or stays 0 when nothing is found.
        /// </summary>
        public DBResult GetJobScenarioLeadTime(long id)
        {
            var ret = new DBResult(0, SUCCESS, null!);

            try
            {
                ret.Result = GetEntity<JobScenarioLeadTime>(id);

                if (ret.Result != null)
                {
                    ret.ResultCode = ((JobScenarioLeadTime)ret.Result).Id;
                }
            }
            catch (Exception ex)
            {
                ret.Result = ex;
                ret.Message = ex.Message;
                ret.ResultCode = -1;
            }

            return ret;
        }

        /// <summary>
        /// Returns every stored scenario lead time; ResultCode is the count.
        /// </summary>
        public DBResult GetJobScenarioLeadTimes()
        {
            var ret = new DBResult(0, SUCCESS, null!);

            try
            {
                ret.Result = GetEntities<JobScenarioLeadTime>();

                if (ret.Result != null)
                {
                    ret.ResultCode = ((List<JobScenarioLeadTime>)ret.Result).Count;
                }
            }
            catch (Exception ex)
            {
                ret.Result = ex;
                ret.Message = ex.Message;
                ret.ResultCode = -1;
            }

            return ret;
        }

        /// <summary>
        /// Lead times are reached through their scenario and that scenario's order header, so the
        /// job id filter sits in the join rather than a where clause.
        /// </summary>
        public DBResult GetJobScenarioLeadTimeForJob(long jobId, bool primaryOnly = false)
        {
            var ret = new DBResult(0, SUCCESS, null!);

            try
            {
                var crit = new StringBuilder();
                crit.AppendLine($"join JobScenario js on js.Id = JobScenarioLeadTime.JobScenarioId");
                if (primaryOnly)
                {
                    // Appended to the JobScenario join, so only scenario number 1 of the job
                    // matches.
                    crit.AppendLine($" and js.ScenarioNbr = 1");
                }
                crit.AppendLine($"join OrderHeader oh on oh.Id = js.JobId and oh.Id = {jobId}");

                ret.Result = GetEntities<JobScenarioLeadTime>(crit.ToString());

                if (ret.Result != null)
                {
                    ret.ResultCode = ((List<JobScenarioLeadTime>)ret.Result).Count;
                }
            }
            catch (Exception ex)
            {
                ret.Result = ex;
                ret.Message = ex.Message;
                ret.ResultCode = -1;
            }

            return ret;
        }

        /// <summary>
        /// One lead time row for one scenario; ResultCode is its id, or 0 when the scenario has
        /// none.
        /// </summary>
        public DBResult GetJobScenarioLeadTimeForScenario(long jsId)
        {
            var ret = new DBResult(0, SUCCESS, null!);

            try
            {
                var crit = $"join JobScenario js on js.Id = JobScenarioLeadTime.JobScenarioId and js.Id = {jsId}";

                ret.Result = GetEntity<JobScenarioLeadTime>(crit);

                if (ret.Result != null)
                {
                    ret.ResultCode = ((JobScenarioLeadTime)ret.Result).Id;
                }
            }
            catch (Exception ex)
            {
                ret.Result = ex;
                ret.Message = ex.Message;
                ret.ResultCode = -1;
            }

            return ret;
        }

        /// <summary>
        /// Builds an unsaved lead time (Id 0) for the scenario from the largest unit lead time
        /// among its non-recycled details. For units at 10, 14 and 7 days the result is 14.
        /// </summary>
        public DBResult GetUnitLeadTimeSummaryForScenario(long id)
        {
            var ret = new DBResult(0, SUCCESS, null!);

            try
            {
                var sql = new StringBuilder();
                sql.AppendLine($"select max(LeadTime)");
                sql.AppendLine($"from UnitLeadTime");
                sql.AppendLine($"    where UnitLeadTime.UnitId in (");
                sql.AppendLine($"    select Id");
                sql.AppendLine($"    from OrderDetail od");
                sql.AppendLine($"   where od.JobScenarioId = {id} and od.IsRecycled = 0");
                sql.AppendLine($")");

                // Runs on _dbConn without setting a transaction on the command.
                using (var comm = _dbConn.CreateCommand())
                {
                    comm.CommandText = sql.ToString();
                    using (var reader = comm.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // max() over no matching rows yields one NULL row, so a scenario
                            // without unit lead times ends here with ResultCode 0 and an
                            // explanatory message.
                            if (!reader.IsDBNull(0))
                            {
                                var result = new JobScenarioLeadTime()
                                {
                                    Id = 0,
                                    LeadTime = reader.GetInt32(0),
                                    JobScenarioId = id
                                };

                                ret.Result = result;
                                ret.ResultCode = 1;
                            }
                            else
                            {
                                ret.Message = "missing unit lead time data";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ret.Result = ex;
                ret.Message = ex.Message;
                ret.ResultCode = -1;
            }

            return ret;
        }

        #endregion JobScenarioLeadTime methods

        #region UnitLeadTime methods

        /// <summary>
        /// The id is matched against UnitId, not the lead time row id; ResultCode is the row id
        /// found, or 0.
        /// </summary>
        public DBResult GetUnitLeadTime(long id)
        {
            var ret = new DBResult(0, SUCCESS, null!);

            try
            {
                ret.Result = GetEntity<UnitLeadTime>($"where UnitId = {id}", null!);

                if (ret.Result != null)
                {
                    ret.ResultCode = ((UnitLeadTime)ret.Result).Id;
                }
            }
            catch (Exception ex)
            {
                ret.Result = ex;
                ret.Message = ex.Message;
                ret.ResultCode = -1;
            }

            return ret;
        }

        /// <summary>
        /// All unit lead times whose unit is a non-recycled detail of the scenario; ResultCode is
        /// the count.
        /// </summary>
        public DBResult GetUnitLeadTimesForScenario(long jsId)
        {
            var ret = new DBResult(0, SUCCESS, null!);

            try
            {
                var sql = new StringBuilder();
                sql.AppendLine($"where UnitLeadTime.UnitId in (");
                sql.AppendLine($"    select Id");
                sql.AppendLine($"    from OrderDetail od");
                sql.AppendLine($"   where od.JobScenarioId = {jsId} and od.IsRecycled = 0");
                sql.AppendLine($")");

                ret.Result = GetEntities<UnitLeadTime>(sql.ToString());

                if (ret.Result != null)
                {
                    ret.ResultCode = ((List<UnitLeadTime>)ret.Result).Count;
                }
            }
            catch (Exception ex)
            {
                ret.Result = ex;
                ret.Message = ex.Message;
                ret.ResultCode = -1;
            }

            return ret;
        }

        /// <summary>
        /// Same filter as GetUnitLeadTime, with the column qualified by table name.
        /// </summary>
        public DBResult GetUnitLeadTimeForUnit(long odId)
        {
            var ret = new DBResult(0, SUCCESS, null!);

            try
            {
                ret.Result = GetEntity<UnitLeadTime>($"where UnitLeadTime.UnitId = {odId}", null!);

                if (ret.Result != null)
                {
                    ret.ResultCode = ((UnitLeadTime)ret.Result).Id;
                }
            }
            catch (Exception ex)
            {
                ret.Result = ex;
                ret.Message = ex.Message;
                ret.ResultCode = -1;
            }

            return ret;
        }

        #endregion UnitLeadTime methods

        #region lead time mgmt

        /// <summary>
        /// No try/catch here, so exceptions from Delete reach the caller. ResultCode is what Delete
        /// returns, or 0 when leadTime is null.
        /// </summary>
        public DBResult RemoveLeadTimeForScenario(JobScenarioLeadTime leadTime, DbTransaction? transaction = null)
        {
            var ret = new DBResult(0, SUCCESS, null!);

            if (leadTime != null)
            {
                ret.ResultCode = Delete(leadTime, transaction);
            }

            return ret;
        }

        /// <summary>
        /// ResultCode from the lookup is the row id, so a positive value means a lead time exists;
        /// with 0 or -1 the lookup result is returned unchanged and nothing is deleted.
        /// </summary>
        public DBResult RemoveAllLeadTimesForScenario(long jsId, DbTransaction? transaction = null)
        {
            var ret = GetJobScenarioLeadTimeForScenario(jsId);
            if (ret.ResultCode > 0)
            {
                var owns = (transaction == null);
                if (owns)
                    transaction = BeginTransaction();

                try
                {
                    var lts = ret.Data<JobScenarioLeadTime>();
                    ret.ResultCode = Delete(lts, transaction);
                    if (owns)
                    {
                        SaveChanges();
                    }
                }
                catch
                {
                    if (owns)
                        RollbackChanges();
                    // After rolling back an owned transaction the exception is rethrown, unlike
                    // most methods here.
                    throw;
                }
                finally
                {
                    // Only a transaction begun here is disposed; a caller's transaction is left
                    // open for the caller.
                    if (owns)
                        transaction?.Dispose();
                }
            }

            return ret;
        }

        /// <summary>
        /// Brings the stored scenario lead time in line with GetUnitLeadTimeSummaryForScenario:
        /// updates when both exist and differ, inserts when only the summary exists, and changes
        /// nothing when the scenario has no unit data, leaving any stored row as it was.
        /// </summary>
        public DBResult UpdateLeadTimeForScenario(long jsId, DbTransaction? transaction = null)
        {
            var ret = new DBResult(0, SUCCESS, null!);

            var needUpdate = false;
            var owns = (transaction == null);

            if (owns)
                transaction = BeginTransaction();

            try
            {
                var jsRes = GetJobScenarioLeadTimeForScenario(jsId);

                JobScenarioLeadTime? jsLeadTime = null;
                // A positive ResultCode is the existing row's id, which marks this as an update.
                if (jsRes.ResultCode > 0)
                {
                    jsLeadTime = jsRes.Data<JobScenarioLeadTime>();
                    needUpdate = true;
                }

                jsRes = GetUnitLeadTimeSummaryForScenario(jsId);
                if (jsRes.ResultCode > 0)
                {
                    var sumData = jsRes.Data<JobScenarioLeadTime>();

                    if (needUpdate && (jsLeadTime != null))
                    {
                        //update
                        if (!jsLeadTime.IsLeadTimeEqualTo(sumData))
                        {
                            // The summary is built with Id 0, so it takes the stored row's id
                            // before UpdateEntity targets that row.
                            sumData.Id = jsLeadTime.Id;
                            UpdateEntity(sumData, transaction);
                        }
                    }
                    else
                    {
                        //add
                        if (sumData != null)
                        {
                            InsertEntity(sumData, transaction, false);
                        }
                    }
                }

                if (owns)
                    SaveChanges();
            }
            catch (Exception ex)
            {
                ret.Result = ex;
                ret.Message = ex.Message;
                ret.ResultCode = -1;

                if (owns)
                    RollbackChanges();
            }

            return ret;
        }

        /// <summary>
        /// Stores a unit's total lead time, then recomputes its scenario's lead time in the same
        /// transaction. A transaction is begun only when something will be written, so an unchanged
        /// lead time costs no transaction. A null ltRes gives ResultCode 0 and a message.
        /// </summary>
        public DBResult UpdateLeadTimeForUnit(long unitId, long jsId, LeadTimeResult ltRes, DbTransaction? transaction = null)
        {
            var ret = new DBResult(0, SUCCESS, null!);

            var needUpdate = false;
            var owns = (transaction == null);

            try
            {
                var unitRes = GetUnitLeadTime(unitId);

                UnitLeadTime? unitLT = null;

                // GetUnitLeadTime returns the row id as ResultCode, so a positive value means the
                // unit already has a row.
                if (unitRes.ResultCode > 0)
                {
                    unitLT = unitRes.Data<UnitLeadTime>();
                    needUpdate = true;
                }

                if (ltRes != null)
                {
                    if (needUpdate && unitLT != null)
                    {
                        //update
                        if (!unitLT.IsLeadTimeEqualTo(ltRes))
                        {
                            if (owns)
                                transaction = BeginTransaction();

                            // Only TotalLeadTime is stored from the result.
                            unitLT.LeadTime = ltRes.TotalLeadTime;
                            UpdateEntity(unitLT, transaction);

                            // The scenario value is the maximum over its units. For example,
                            // raising this unit from 14 to 20 while the others stay at or below 14
                            // moves the scenario to 20.
                            var scRes = UpdateLeadTimeForScenario(jsId, transaction);
                            // UpdateLeadTimeForScenario returns its errors instead of throwing;
                            // rethrowing sends control to the catch so an owned transaction rolls
                            // back the unit write as well.
                            if (scRes.ResultCode < 0 && scRes.Result is Exception scEx)
                                throw scEx;

                            if (owns)
                                SaveChanges();
                        }
                    }
                    else
                    {
                        //insert
                        if (owns)
                            transaction = BeginTransaction();

                        // New row for a unit that had none.
                        unitLT = new UnitLeadTime()
                        {
                            LeadTime = ltRes.TotalLeadTime,
                            UnitId = unitId
                        };

                        InsertEntity(unitLT, transaction, false);

                        var scInsRes = UpdateLeadTimeForScenario(jsId, transaction);
                        if (scInsRes.ResultCode < 0 && scInsRes.Result is Exception scInsEx)
                            throw scInsEx;

                        if (owns)
                            SaveChanges();
                    }
                }
                else
                {
                    ret.Message = "missing lead time result data";
                }
            }
            catch (Exception ex)
            {
                ret.Result = ex;
                ret.Message = ex.Message;
                ret.ResultCode = -1;

                if (owns)
                    RollbackChanges();
            }

            return ret;
        }

        #endregion lead time mgmt

        /// <summary>
        /// Copies an order inside one transaction, all or nothing. The loaded header is changed in
        /// memory, its details are set aside and removed, and the header is saved with its
        /// scenarios. Each new scenario is matched to its source by ScenarioNbr, and its details,
        /// adders and split systems are re-added with old detail ids translated through oldNewUD.
        /// </summary>
        public DBResult CopyOrder(long jobId)
        {
            var ret = new DBResult();

            DbTransaction? trans = null;

            OrderHeader? orig = null;

            try
            {
                trans = BeginTransaction();

                // A missing header throws, so the catch rolls back and reports it.
                orig = GetOrderHeader(jobId, null).Data<OrderHeader>() ?? throw new Exception("[Copy Order] Missing or invalid order");
                orig.JobName += "-Copy";
                orig.OrderGUID = Guid.NewGuid().ToString();
                // Forecast links are not carried to the copy.
                orig.ForecastableOHs.Clear();

                //loop through scenarios
                var updList = new List<CopyUnitInput>();
                // Each scenario's details are kept as the keys of the Adders pairs, with null
                // values; they are then removed so AddOrderHeader saves the header and scenarios
                // without details.
                foreach (var sn in orig.JobScenarios)
                {
                    var cui = new CopyUnitInput()
                    {
                        FromJobScenario = sn,
                        IsNewOrder = false,
                        UpdateUnitTag = false
                    };
                    sn.OrderDetails.ForEach(od => cui.Adders.Add(new KeyValuePair<OrderDetail, List<UnitLineItemAdder>?>(od, null)));
                    updList.Add(cui);

                    // Must come after the details are captured above; clearing first would lose
                    // them.
                    sn.OrderDetails.Clear();
                }

                //save with no details
                ret = AddOrderHeader(orig, false, trans);

                // Maps each source detail id to its new id; it spans all scenarios and is used to
                // rebuild adders and split systems.
                var oldNewUD = new Dictionary<long, long>();
                if (ret.ResultCode > 0)
                {
                    var newOrder = ret.Data<OrderHeader>(); //copy with new info

                    //add new scenarios
                    foreach (var scenario in newOrder.JobScenarios)
                    {
                        //find old data
                        CopyUnitInput ci = updList.First(c => c.FromJobScenario.ScenarioNbr == scenario.ScenarioNbr);
                        // First throws when no source scenario has this ScenarioNbr, which aborts
                        // and rolls back the copy.
                        long oldJsId = ci.FromJobScenario.Id;

                        var unitDetails = ci.Adders.Select(kvp => kvp.Key).ToList();

                        foreach (var kvp in ci.Adders)
                        {
                            var od = kvp.Key;
                            // The source id is read before the same object goes to AddOrderDetail
                            // with a new scenario id and GUID.
                            long origUdid = od.Id;

                            od.JobScenarioId = scenario.Id;
                            od.OrderDetailGUID = Guid.NewGuid().ToString();
                            ret = AddOrderDetail(new OrderDetailAdderPair(od, null), false, trans);

                            if (ret.ResultCode > 0)
                            {
                                // The new detail returned by the insert is attached to the new
                                // scenario.
                                scenario.OrderDetails.Add(ret.Data<OrderDetail>()!);

                                // Dictionary.Add throws on a repeated source id, which would roll
                                // back the copy.
                                oldNewUD.Add(origUdid, ret.ResultCode);
                            }
                            else
                            {
                                // A failed insert that did not carry an exception is passed over
                                // and the loop goes on.
                                if (ret.Result is Exception eX)
                                    throw eX;
                            }
                        }

                        //adders - must have all unit detail ids
                        var oldAdders = GetOrderDetailAddersForScenario(oldJsId);
                        // First throws when an adder refers to a detail missing from the map,
                        // rolling back the whole copy; that is why every detail is inserted first.
                        foreach (var adder in oldAdders)
                        {
                            var newUdId = oldNewUD.First(d => d.Key == adder.UnitDetailId).Value;
                            var newAdderId = oldNewUD.First(d => d.Key == adder.AdderDetailId).Value;

                            // Both detail ids and the order id are the new ones; AdderId is copied
                            // unchanged.
                            var odA = new OrderDetailAdder(newUdId, newAdderId, newOrder.Id, adder.AdderId);
                            ret = AddOrderDetailAdder(odA, trans);

                            if (ret.ResultCode <= 0)
                            {
                                if (ret.Result is Exception eX)
                                    throw eX;
                            }
                        }

                        //check for splits
                        var uSplits = unitDetails.Where(d => d.SplitUnitDetail != null).Select(d => d.SplitUnitDetail!).Distinct().ToList();
                        // Details of one split system share a SplitSysId, so each group is one
                        // system. For example, an AHU and a CU that both point to split 5 form one
                        // group and produce one new split record.
                        var grp = uSplits.GroupBy(s => s.SplitSysId).ToList();
                        if (grp.Count > 0)
                        {
                            // Read once per scenario and then increased locally: with 40 returned
                            // and two groups, the copies get 40 and 41.
                            var splitId = GetNextSplitId();

                            foreach (var spl in grp)
                            {
                                // The split record is reloaded from the database by its source
                                // SplitSysId, and one that is not found is skipped.
                                var sud = GetEntity<SplitUnitDetail>($"where SplitSysId = {spl.Key}");
                                if (sud != null)
                                {
                                    //AHU, CU
                                    sud.AHUId = oldNewUD.First(d => d.Key == sud.AHUId).Value;
                                    // Both the AHU and the CU ids are translated; First throws
                                    // when either unit was not copied.
                                    sud.CUId = oldNewUD.First(d => d.Key == sud.CUId).Value;
                                    sud.SplitSysId = splitId++;
                                    AddSplitUnitDetail(sud, trans);
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (ret.Result is Exception eX)
                        throw eX;
                }

                // The single commit for header, details, adders and splits.
                SaveChanges();

                // Result and ResultCode are taken from orig, the header loaded and altered in
                // memory above.
                ret.Result = orig;
                ret.ResultCode = orig.Id;
            }
            catch (Exception ex)
            {
                // Any failure at any step, including errors rethrown from inner results, undoes
                // everything written so far.
                RollbackChanges();
                ret.ResultCode = -1;
                ret.Message = ex.Message;
                ret.Result = ex;
            }

            return ret;
        }
    }
}
