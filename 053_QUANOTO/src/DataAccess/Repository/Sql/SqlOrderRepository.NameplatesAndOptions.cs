/*
 * Persists job scenarios, special-info records, unit nameplates, unit options and unit performance
 * values, and reads single records back by Id, GUID or order-detail Id. Every write method follows
 * one transaction pattern: when the caller passes no transaction, it begins its own and calls
 * SaveChanges itself, otherwise it joins the caller's transaction and leaves finishing it to the
 * caller. Failures are never rethrown to the caller; each catch stores the exception in Result,
 * sets ResultCode to -1 and copies the exception message into Message. Reads return ResultCode 1
 * when a record was found and 0 when none matched.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Extensions;

using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace QUANOTO.DataAccess.Repository.Sql
{
    public partial class SqlOrderRepository : SqlRepository, IOrderRepository
    {
        /// <summary>
        /// Renumbers a job's scenarios so their ScenarioNbr values run 1, 2, 3 and so on without
        /// gaps, keeping their current relative order. A jobId of zero or less skips all work and
        /// returns the initial result unchanged. On success ResultCode stays 0; it does not report
        /// how many rows were renumbered.
        /// </summary>
        public DBResult ReorderJobScenarios (long jobId, DbTransaction transaction = null)
        {
            var result = new DBResult (0, SUCCESS);
            bool local = transaction == null;

            if (jobId > 0)
            {
                try
                {
                    if (local) { transaction = BeginTransaction (); }

                    // One parameterized update command is built once and reused for every
                    // scenario; only the two parameter values change on each pass of the loop.
                    var cmd = _dbConn.CreateCommand ();
                    cmd.Transaction = transaction;
                    cmd.CommandText = "update JobScenario set ScenarioNbr = :newNbr where Id = :id";

                    var paramNewNbr = cmd.CreateParameter ();
                    paramNewNbr.ParameterName = "newNbr";
                    paramNewNbr.DbType = DbType.Int32;
                    cmd.Parameters.Add (paramNewNbr);

                    var paramId = cmd.CreateParameter ();
                    paramId.ParameterName = "id";
                    paramId.DbType = DbType.Int64;
                    cmd.Parameters.Add (paramId);

                    // Scenarios are read in ascending ScenarioNbr order, so the running counter
                    // gives each one its new position. For example, stored numbers 1, 3, 4 become
                    // 1, 2, 3, which issues two updates: 3 becomes 2 and 4 becomes 3.
                    int scenarioNbr = 1;
                    var jsList = GetEntities<JobScenario> ($"where JobId = {jobId} order by ScenarioNbr ASC");
                    foreach (var js in jsList)
                    {
                        // Rows already holding the right number are skipped, so a job with no gaps
                        // issues no update at all.
                        if (scenarioNbr != js.ScenarioNbr)
                        {
                            paramNewNbr.Value = scenarioNbr;
                            paramId.Value = js.Id;
                            cmd.ExecuteNonQuery ();
                        }
                        scenarioNbr++;
                    }

                    // Only a transaction this method began is committed here; a caller-supplied
                    // transaction is left open for the caller.
                    if (local) { SaveChanges (); }
                }
                catch (System.Exception e)
                {
                    // Any failure, including one while reading the scenarios, rolls back and
                    // reports -1 with the exception stored in Result.
                    RollbackChanges ();
                    result.Result = e;
                    result.ResultCode = -1;
                    result.Message = e.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Updates the job scenario parameters and details (adds, updates and does not delete).
        /// </summary>
        /// <param name="js">The js.</param>
        /// <param name="includeUnits">if set to <c>true</c> [include units].</param>
        /// <returns></returns>
        public DBResult UpdateJobScenario (JobScenario js, bool includeUnits = true, DbTransaction transaction = null)
        {
            // The result starts as 0 with SUCCESS and is overwritten by the scenario update's row
            // count, and later by each AddOrderDetail call.
            var result = new DBResult (0, SUCCESS);
            bool local = transaction == null;

            if (js != null)
            {
                try
                {
                    if (local) { transaction = BeginTransaction (); }

                    // The scenario row itself is written first, so the order details and splits
                    // below join the same transaction as that update.
                    DbCommand updateCmd = CreateUpdateCommand (js);
                    updateCmd.Transaction = transaction;
                    // From here on, result is replaced by each AddOrderDetail result. When new
                    // details are added, the value returned on success is the last add's result
                    // rather than the scenario row count.
                    result.ResultCode = updateCmd.ExecuteNonQuery ();
                    
                    // Details are handled only when includeUnits is set and the scenario has at
                    // least one detail. With includeUnits false, only the scenario row is written.
                    if (includeUnits && js.OrderDetails.Count > 0)
                    {
                        // A detail with an Id of zero or less counts as not yet stored. Each one
                        // is linked to this scenario and given a fresh GUID before insert.
                        var added = js.OrderDetails.Where (od => od.Id <= 0).ToList ();
                        if (added.Count > 0)
                        {
                            foreach (var od in added)
                            {
                                od.JobScenarioId = js.Id;
                                od.OrderDetailGUID = System.Guid.NewGuid ().ToString ();
                                // The caller's or local transaction is passed down so that every
                                // added detail commits or rolls back together with the scenario
                                // update.
                                result = AddOrderDetail (new OrderDetailAdderPair (od), false, transaction);
                                // A failed add is turned back into an exception so that the catch
                                // below rolls back the whole scenario update.
                                if (result.Result is System.Exception) { throw result.Result as System.Exception; }
                            }

                            // The split-unit details of the newly added lines are collected, with
                            // duplicate references removed by Distinct, before they are grouped by
                            // their current SplitSysId.
                            List<SplitUnitDetail> splits = added.Where (d => d.SplitUnitDetail != null)
                                .Select (d => d.SplitUnitDetail).Distinct ().ToList ();
                            // The groups are materialized with ToList, so removing items from
                            // splits inside the loop does not disturb the enumeration.
                            var groups = splits.GroupBy (s => s.SplitSysId).ToList ();
                            foreach (var group in groups)
                            {
                                // Each group is merged into one record that takes the first
                                // positive AHUId and the first positive CUId among its members. If
                                // a group has no member with a positive value, First throws and
                                // the catch rolls everything back.
                                var ahuId = group.First (ahu => ahu.AHUId > 0).AHUId;
                                var cuId = group.First (cu => cu.CUId > 0).CUId;
                                var id = group.Key;
                                // The unit type comes from the group's first member, whichever one
                                // that is.
                                var suType = (SplitUnitType)group.First ().SplitUnitTypeId;

                                // All members of the group are replaced by the single merged
                                // record. For example, one split carrying AHUId 7 and another
                                // carrying CUId 9, both with SplitSysId 5, become one record (7,
                                // 9, 5).
                                splits.RemoveAll (s => s.SplitSysId == id);
                                splits.Add (new SplitUnitDetail (ahuId, cuId, id, suType));
                            }

                            if (splits != null && splits.Count > 0)
                            {
                                // Split ids are assigned sequentially, starting at GetNextSplitId.
                                // For example, if it returns 12, three merged splits are stored as
                                // 12, 13 and 14, replacing the SplitSysId each group had before.
                                int splitId = GetNextSplitId ();
                                foreach (var split in splits)
                                {
                                    if (split != null)
                                    {
                                        split.SplitSysId = splitId++;
                                        AddSplitUnitDetail (split, transaction);
                                    }
                                }
                            }
                        }
                        // This filter runs after the add loop, so it sees whatever Id values that
                        // loop left on the details. Every detail with a nonzero Id is sent to
                        // UpdateOrderDetails, and no detail is deleted.
                        var existing = js.OrderDetails.Where (od => od.Id != 0).ToList ();
                        if (existing.Count > 0)
                        {
                            DBResult detailsResult = UpdateOrderDetails (existing, false, transaction);
                            // As with adds, a failed bulk update is rethrown so that the scenario
                            // change is rolled back as a whole.
                            if (detailsResult.Result is System.Exception exc) { throw exc; }
                        }
                    }

                    if (local) { SaveChanges (); }
                }
                catch (System.Exception e)
                {
                    // The rollback runs whether or not this method began the transaction.
                    RollbackChanges ();
                    result.Result = e;
                    result.ResultCode = -1;
                    result.Message = e.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Inserts each special-info record and writes its new database Id back onto the object. A
        /// null or empty sequence returns 0 with SUCCESS and touches no data.
        /// </summary>
        public DBResult AddSpecialInfo (IEnumerable<SpecialInfo> specInfoRecs, DbTransaction transaction = null)
        {
            var result = new DBResult (0, SUCCESS);
            bool local = transaction == null;
            // Count() enumerates the sequence once for this check, and the loop below enumerates
            // it again.
            if (specInfoRecs != null && specInfoRecs.Count() > 0)
            {
                try
                {
                    if (local) { transaction = BeginTransaction (); }
                    foreach (var si in specInfoRecs)
                    {
                        DbCommand cmd = CreateInsertCommand (_dbConn, si);
                        cmd.Transaction = transaction;
                        // The insert command returns the new key as a scalar, which ToLong
                        // converts and stores on the record.
                        si.Id = cmd.ExecuteScalar ().ToLong ();
                    }

                    if (local) { SaveChanges (); }
                    // ResultCode becomes 1 on success regardless of how many records were
                    // inserted; the record count is not reported.
                    result.ResultCode = 1;
                }
                catch (System.Exception e)
                {
                    // Only a transaction begun here is rolled back. Records inserted before the
                    // failure keep the Ids already assigned to them.
                    if (local) { RollbackChanges (); }
                    result.Result = e;
                    result.ResultCode = -1;
                    result.Message = e.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes special-info rows by Id and reports the total number of rows removed. A null or
        /// empty list returns 0 without opening a transaction.
        /// </summary>
        public DBResult DeleteSpecialInfo (IEnumerable<long> idList, DbTransaction transaction = null)
        {
            var result = new DBResult (0, SUCCESS);
            bool local = transaction == null;
            int rowsDeleted = 0;
            if (idList != null && idList.Count() > 0)
            {
                try
                {
                    if (local) { transaction = BeginTransaction (); }
                    DbCommand cmd = _dbConn.CreateCommand ();

                    cmd.Transaction = transaction;

                    // A single prepared delete is reused for every Id, with only the parameter
                    // value changing on each pass.
                    cmd.CommandText = "delete from SpecialInfo where Id = :p0";
                    DbParameter param0 = cmd.CreateParameter ();
                    param0.ParameterName = "p0";
                    param0.DbType = DbType.Int64;
                    param0.Direction = ParameterDirection.Input;
                    cmd.Parameters.Add (param0);

                    foreach (var id in idList)
                    {
                        param0.Value = id;
                        // Ids that match no row add 0, so the total can be lower than the list
                        // length. A duplicated Id counts only once, because its second delete
                        // finds no row.
                        rowsDeleted += cmd.ExecuteNonQuery ();
                    }

                    if (local) { SaveChanges (); }
                    result.ResultCode = rowsDeleted;

                }
                catch (System.Exception e)
                {
                    if (local) { RollbackChanges (); }
                    result.Result = e;
                    result.ResultCode = -1;
                    result.Message = e.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Updates every special-info record in the sequence and reports the summed affected-row
        /// count.
        /// </summary>
        public DBResult UpdateSpecialInfo (IEnumerable<SpecialInfo> specInfoRecs, DbTransaction transaction = null)
        {
            var result = new DBResult (0, SUCCESS);
            bool local = transaction == null;
            int count = 0;
            int rowsUpdated = 0;

            if (specInfoRecs != null && specInfoRecs.Count() > 0)
            {
                DbCommand cmd = null;
                try
                {
                    if (local) { transaction = BeginTransaction (); }

                    foreach (var si in specInfoRecs)
                    {
                        // The command is built once from the first record. Later records only
                        // rebind its parameters through UpdateCommandParams, so every record must
                        // share the first record's column layout.
                        if (count == 0)
                        {
                            // specInfoRecs.First() and the foreach enumerate the sequence
                            // separately, which assumes both passes yield the same first item.
                            cmd = CreateUpdateCommand (specInfoRecs.First ());
                            cmd.Transaction = transaction;
                        }
                        else
                        {
                            UpdateCommandParams (cmd, si);
                        }

                        // Records whose key matches no row add 0 to rowsUpdated rather than
                        // failing.
                        rowsUpdated += cmd.ExecuteNonQuery ();
                        count++;
                    }

                    if (local) { SaveChanges (); }
                    result.ResultCode = rowsUpdated;
                    result.Message = SUCCESS;
                }
                catch (System.Exception e)
                {
                    if (local) { RollbackChanges (); }
                    result.Result = e;
                    result.ResultCode = -1;
                    result.Message = e.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Inserts a unit nameplate, stores the generated Id on it, and returns both the object and
        /// its Id.
        /// </summary>
        public DBResult AddUnitNameplate (UnitNameplate unp, DbTransaction transaction = null)
        {
            // The default constructor is used here, so a null nameplate returns that untouched
            // default result.
            var result = new DBResult ();
            bool local = transaction == null;
            if (unp != null)
            {
                try
                {
                    if (local) { transaction = BeginTransaction (); }
                    DbCommand cmd = CreateInsertCommand (_dbConn, unp);
                    cmd.Transaction = transaction;
                    unp.Id = cmd.ExecuteScalar ().ToLong ();
                    if (local) { SaveChanges (); }
                    // On success ResultCode carries the new row Id, not a row count.
                    result.ResultCode = unp.Id;
                    result.Result = unp;
                    result.Message = SUCCESS;
                }
                catch (System.Exception e)
                {
                    if (local) { RollbackChanges (); }
                    result.ResultCode = -1;
                    result.Message = e.Message;
                    result.Result = e;
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes one nameplate by Id. An Id of zero or less returns 0 with SUCCESS and does
        /// nothing.
        /// </summary>
        public DBResult DeleteUnitNameplate (long id, DbTransaction transaction = null)
        {
            var result = new DBResult (0, SUCCESS);
            bool local = transaction == null;

            if (id > 0)
            {
                try
                {
                    if (local) { transaction = BeginTransaction (); }
                    DbCommand cmd = _dbConn.CreateCommand ();
                    cmd.Transaction = transaction;
                    cmd.CommandText = "delete from UnitNameplate where Id = :pId";
                    DbParameter paramId = cmd.CreateParameter ();
                    paramId.ParameterName = "pId";
                    paramId.DbType = DbType.Int64;
                    paramId.Direction = ParameterDirection.Input;
                    paramId.Value = id;
                    cmd.Parameters.Add (paramId);

                    // ResultCode is the number of rows deleted, which is 0 when no nameplate has
                    // that Id.
                    result.ResultCode = cmd.ExecuteNonQuery ();

                    if (local) { SaveChanges (); }
                }
                catch (System.Exception e)
                {
                    if (local) { RollbackChanges (); }
                    result.Result = e;
                    result.ResultCode = -1;
                    result.Message = e.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Reads a nameplate by numeric Id without a transaction. The Id is formatted into the
        /// where clause, and there is no range check on it.
        /// </summary>
        public DBResult GetUnitNameplate (long id)
        {
            var result = new DBResult (0, SUCCESS);

            try
            {
                result.Result = GetEntity<UnitNameplate> ($"where Id = {id}");
                // A missing record leaves ResultCode at 0 and Message at SUCCESS, so callers must
                // check ResultCode or Result rather than Message to tell found from not found.
                if (result.Result != null)
                {
                    result.ResultCode = 1;
                }
            }
            catch (System.Exception e)
            {
                result.ResultCode = -1;
                result.Result = e;
                result.Message = e.Message;
            }

            return result;
        }

        /// <summary>
        /// Gets a unit nameplate record using the record GUID (NameplateGUID) value
        /// as the record selector sent in the guid param.
        /// </summary>
        /// <param name="guid">The record GUID (NameplateGUID) as string.</param>
        /// <returns></returns>
        public DBResult GetUnitNameplate (string guid)
        {
            var result = new DBResult (0, SUCCESS);

            // A null or empty GUID returns 0 with SUCCESS and runs no query.
            if (!string.IsNullOrEmpty (guid))
            {
                try
                {
                    // Single quotes are doubled so that the value stays inside the SQL string
                    // literal. For example, the input ab'c becomes 'ab''c'.
                    result.Result = GetEntity<UnitNameplate> ($"where NameplateGUID = '{guid.Replace ("'", "''")}'");
                    if (result.Result != null)
                    {
                        result.ResultCode = 1;
                    }
                }
                catch (System.Exception e)
                {
                    result.ResultCode = -1;
                    result.Result = e;
                    result.Message = e.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets unit nameplate for order detail line.
        /// </summary>
        /// <param name="ordDtlId">The order detail Id.</param>
        /// <returns></returns>
        public DBResult GetUnitNameplateForOrderDetail (long ordDtlId)
        {
            var result = new DBResult (0, SUCCESS);

            try
            {
                // Returns whichever single record GetEntity yields for the order detail. The same
                // ResultCode rule applies: 1 when found, 0 otherwise.
                result.Result = GetEntity<UnitNameplate> ($"where OrderDetailId = {ordDtlId}");
                if (result.Result != null)
                {
                    result.ResultCode = 1;
                }
            }
            catch (System.Exception e)
            {
                result.ResultCode = -1;
                result.Result = e;
                result.Message = e.Message;
            }

            return result;
        }

        /// <summary>
        /// Writes the nameplate's current field values through the generated update command.
        /// </summary>
        public DBResult UpdateUnitNameplate (UnitNameplate unp, DbTransaction transaction = null)
        {
            var result = new DBResult ();
            bool local = transaction == null;
            if (unp != null)
            {
                try
                {
                    if (local) { transaction = BeginTransaction (); }
                    DbCommand cmd = CreateUpdateCommand (unp);
                    cmd.Transaction = transaction;
                    // ResultCode is the affected-row count, which is 0 when no row has the
                    // nameplate's Id.
                    result.ResultCode = cmd.ExecuteNonQuery ();
                    if (local) { SaveChanges (); }
                    result.Result = unp;
                    result.Message = SUCCESS;
                }
                catch (System.Exception e)
                {
                    if (local) { RollbackChanges (); }
                    result.ResultCode = -1;
                    result.Message = e.Message;
                    result.Result = e;
                }
            }

            return result;
        }

        /// <summary>
        /// Mirrors AddUnitNameplate for unit options: insert, store the new Id, and return it as
        /// ResultCode. A null option returns the default result.
        /// </summary>
        public DBResult AddUnitOption (UnitOption uo, DbTransaction transaction = null)
        {
            var result = new DBResult ();
            bool local = transaction == null;
            if (uo != null)
            {
                try
                {
                    if (local) { transaction = BeginTransaction (); }
                    DbCommand cmd = CreateInsertCommand (_dbConn, uo);
                    cmd.Transaction = transaction;
                    uo.Id = cmd.ExecuteScalar ().ToLong ();
                    if (local) { SaveChanges (); }
                    result.ResultCode = uo.Id;
                    result.Result = uo;
                    result.Message = SUCCESS;
                }
                catch (System.Exception e)
                {
                    if (local) { RollbackChanges (); }
                    result.ResultCode = -1;
                    result.Message = e.Message;
                    result.Result = e;
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes one unit option by Id. An Id of zero or less is a no-op that still reports
        /// success.
        /// </summary>
        public DBResult DeleteUnitOption (long id, DbTransaction transaction = null)
        {
            var result = new DBResult (0, SUCCESS);
            bool local = transaction == null;

            if (id > 0)
            {
                try
                {
                    if (local) { transaction = BeginTransaction (); }
                    DbCommand cmd = _dbConn.CreateCommand ();
                    cmd.Transaction = transaction;
                    cmd.CommandText = "delete from UnitOption where Id = :pId";
                    DbParameter paramId = cmd.CreateParameter ();
                    paramId.ParameterName = "pId";
                    paramId.DbType = DbType.Int64;
                    paramId.Direction = ParameterDirection.Input;
                    paramId.Value = id;
                    cmd.Parameters.Add (paramId);

                    // ResultCode counts the rows deleted: 1 when the option existed, 0 when it did
                    // not.
                    result.ResultCode = cmd.ExecuteNonQuery ();

                    if (local) { SaveChanges (); }
                }
                catch (System.Exception e)
                {
                    if (local) { RollbackChanges (); }
                    result.Result = e;
                    result.ResultCode = -1;
                    result.Message = e.Message;
                }
            }

            return result;
        }

        public DBResult GetUnitOption (long id)
        {
            var result = new DBResult (0, SUCCESS);

            try
            {
                // The lookup uses the same found/not-found rule as the nameplate reads: ResultCode
                // 1 when GetEntity returns a record, otherwise 0.
                result.Result = GetEntity<UnitOption> ($"where Id = {id}");
                if (result.Result != null)
                {
                    result.ResultCode = 1;
                }
            }
            catch (System.Exception e)
            {
                result.ResultCode = -1;
                result.Result = e;
                result.Message = e.Message;
            }

            return result;
        }

        /// <summary>
        /// Gets a unit option object using the record GUID (UnitOptionGUID) value
        /// as the record selector sent in the guid param.
        /// </summary>
        /// <param name="guid">The object GUID (UnitOptionGUID) as string.</param>
        /// <returns></returns>
        public DBResult GetUnitOption (string guid)
        {
            var result = new DBResult (0, SUCCESS);

            if (!string.IsNullOrEmpty (guid))
            {
                try
                {
                    // The GUID is embedded as a quoted literal with its single quotes doubled, as
                    // in the nameplate GUID lookup.
                    result.Result = GetEntity<UnitOption> ($"where UnitOptionGUID = '{guid.Replace ("'", "''")}'");
                    if (result.Result != null)
                    {
                        result.ResultCode = 1;
                    }
                }
                catch (System.Exception e)
                {
                    result.ResultCode = -1;
                    result.Result = e;
                    result.Message = e.Message;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets unit option for order detail line.
        /// </summary>
        /// <param name="ordDtlId">The order detail Id.</param>
        /// <returns></returns>
        public DBResult GetUnitOptionForOrderDetail (long ordDtlId)
        {
            var result = new DBResult (0, SUCCESS);

            try
            {
                // Looks up the option linked to an order detail. The numeric Id is formatted
                // straight into the where clause.
                result.Result = GetEntity<UnitOption> ($"where OrderDetailId = {ordDtlId}");
                if (result.Result != null)
                {
                    result.ResultCode = 1;
                }
            }
            catch (System.Exception e)
            {
                result.ResultCode = -1;
                result.Result = e;
                result.Message = e.Message;
            }

            return result;
        }

        /// <summary>
        /// Updates a unit option. Message keeps its initial SUCCESS value, and ResultCode holds the
        /// affected-row count.
        /// </summary>
        public DBResult UpdateUnitOption (UnitOption uo, DbTransaction transaction = null)
        {
            var result = new DBResult (0, SUCCESS);
            bool local = transaction == null;

            if (uo != null)
            {
                try
                {
                    if (local) { transaction = BeginTransaction (); }
                    DbCommand cmd = CreateUpdateCommand (uo);
                    cmd.Transaction = transaction;
                    result.ResultCode = cmd.ExecuteNonQuery ();
                    if (local) { SaveChanges (); }
                    result.Result = uo;
                }
                catch (System.Exception e)
                {
                    if (local) { RollbackChanges (); }
                    result.ResultCode = -1;
                    result.Message = e.Message;
                    result.Result = e;
                }
            }

            return result;
        }

        /// <summary>
        /// Inserts a performance-values row using hand-written SQL and returns the new Id as
        /// ResultCode. A null argument skips everything and returns the default result.
        /// </summary>
        public DBResult AddUnitPerformanceValues (UnitPerformanceValues upv, DbTransaction transaction = null)
        {
            var result = new DBResult ();
            bool local = transaction == null;
            var sb = new StringBuilder ();
            sb.AppendLine ("insert into UnitPerformanceValues");
            sb.AppendLine ("(OrderDetailID, PerformanceValues, UnitPerformanceValuesGUID, OrderDetailGUID, HeatStaging, PreheatStaging)");
            // Placeholders p0 to p5 map in order to the six listed columns. Each parameter below
            // is bound by name, so a column added here needs a matching parameter.
            sb.AppendLine ("values(:p0, :p1, :p2, :p3, :p4, :p5);");
            // The insert and last_insert_rowid() run as one command text, so ExecuteScalar returns
            // the rowid of the row just inserted on this connection.
            sb.Append ("select last_insert_rowid();");
            try
            {
                if (upv != null)
                {
                    // The transaction is begun inside the null check, so a null argument never
                    // opens one.
                    if (local) { transaction = BeginTransaction (); }
                    DbCommand cmd = _dbConn.CreateCommand ();
                    cmd.Transaction = transaction;
                    cmd.CommandText = sb.ToString ();

                    var orderDetailIdParam = cmd.CreateParameter ();
                    orderDetailIdParam.ParameterName = "p0";
                    orderDetailIdParam.DbType = DbType.Int64;
                    orderDetailIdParam.Value = upv.OrderDetailID;
                    cmd.Parameters.Add (orderDetailIdParam);

                    var performanceValuesParam = cmd.CreateParameter ();
                    performanceValuesParam.ParameterName = "p1";
                    performanceValuesParam.DbType = DbType.String;
                    // A null PerformanceValues is sent explicitly as DBNull, while the remaining
                    // string columns go through CheckNull.
                    performanceValuesParam.Value = (upv.PerformanceValues != null) ? upv.PerformanceValues : System.DBNull.Value;
                    cmd.Parameters.Add (performanceValuesParam);

                    var guidParam = cmd.CreateParameter ();
                    guidParam.ParameterName = "p2";
                    guidParam.DbType = DbType.String;
                    guidParam.Value = CheckNull (upv.UnitPerformanceValuesGUID);
                    cmd.Parameters.Add (guidParam);

                    var orderDetailGuidParam = cmd.CreateParameter ();
                    orderDetailGuidParam.ParameterName = "p3";
                    orderDetailGuidParam.DbType = DbType.String;
                    orderDetailGuidParam.Value = CheckNull (upv.OrderDetailGUID);
                    cmd.Parameters.Add (orderDetailGuidParam);

                    var heatStagingParam = cmd.CreateParameter ();
                    heatStagingParam.ParameterName = "p4";
                    heatStagingParam.DbType = DbType.String;
                    heatStagingParam.Value = CheckNull (upv.HeatStaging);
                    cmd.Parameters.Add (heatStagingParam);

                    var preheatStagingParam = cmd.CreateParameter ();
                    preheatStagingParam.ParameterName = "p5";
                    preheatStagingParam.DbType = DbType.String;
                    preheatStagingParam.Value = CheckNull (upv.PreheatStaging);
                    cmd.Parameters.Add (preheatStagingParam);

                    upv.Id = cmd.ExecuteScalar ().ToLong ();
                    if (local) { SaveChanges (); }
                    result.Result = upv;
                    result.ResultCode = upv.Id;
                    result.Message = SUCCESS;
                }
            }
            catch (System.Exception e)
            {
                if (local) { RollbackChanges (); }
                result.Result = e;
                result.ResultCode = -1;
                result.Message = e.Message;
            }

            return result;
        }

        /// <summary>
        /// Overwrites all six stored columns of the row whose Id equals upv.Id, using the same
        /// parameter layout as the insert.
        /// </summary>
        public DBResult UpdateUnitPerformanceValues (UnitPerformanceValues upv, DbTransaction transaction = null)
        {
            var result = new DBResult (0, SUCCESS);
            bool local = transaction == null;

            if (upv != null)
            {
                try
                {
                    if (local) { transaction = BeginTransaction (); }
                    var sb = new StringBuilder ();
                    sb.AppendLine ("update UnitPerformanceValues ");
                    sb.AppendLine ("set OrderDetailID=:p0, PerformanceValues=:p1, UnitPerformanceValuesGUID=:p2, OrderDetailGUID=:p3, ");
                    sb.AppendLine ("HeatStaging=:p4, PreheatStaging=:p5");
                    sb.AppendLine ("where Id = :p6");

                    DbCommand cmd = _dbConn.CreateCommand ();
                    cmd.CommandText = sb.ToString ();
                    cmd.Transaction = transaction;

                    var orderDetailIdParam = cmd.CreateParameter ();
                    orderDetailIdParam.ParameterName = "p0";
                    orderDetailIdParam.Value = upv.OrderDetailID;
                    orderDetailIdParam.DbType = DbType.Int64;
                    cmd.Parameters.Add (orderDetailIdParam);

                    var performanceValuesParam = cmd.CreateParameter ();
                    performanceValuesParam.ParameterName = "p1";
                    performanceValuesParam.Value = (upv.PerformanceValues != null) ? upv.PerformanceValues : System.DBNull.Value;
                    performanceValuesParam.DbType = DbType.String;
                    cmd.Parameters.Add (performanceValuesParam);

                    var guidParam = cmd.CreateParameter ();
                    guidParam.ParameterName = "p2";
                    guidParam.Value = CheckNull (upv.UnitPerformanceValuesGUID);
                    guidParam.DbType = DbType.String;
                    cmd.Parameters.Add (guidParam);

                    var orderDetailGuidParam = cmd.CreateParameter ();
                    orderDetailGuidParam.ParameterName = "p3";
                    orderDetailGuidParam.Value = CheckNull (upv.OrderDetailGUID);
                    orderDetailGuidParam.DbType = DbType.String;
                    cmd.Parameters.Add (orderDetailGuidParam);

                    var heatStagingParam = cmd.CreateParameter ();
                    heatStagingParam.ParameterName = "p4";
                    heatStagingParam.DbType = DbType.String;
                    heatStagingParam.Value = CheckNull (upv.HeatStaging);
                    cmd.Parameters.Add (heatStagingParam);

                    var preheatStagingParam = cmd.CreateParameter ();
                    preheatStagingParam.ParameterName = "p5";
                    preheatStagingParam.DbType = DbType.String;
                    preheatStagingParam.Value = CheckNull (upv.PreheatStaging);
                    cmd.Parameters.Add (preheatStagingParam);

                    // The p6 parameter binds the row key in the where clause. An Id that matches
                    // no row yields ResultCode 0 rather than an error.
                    var idParam = cmd.CreateParameter ();
                    idParam.ParameterName = "p6";
                    idParam.Value = upv.Id;
                    idParam.DbType = DbType.Int64;
                    cmd.Parameters.Add (idParam);

                    result.ResultCode = cmd.ExecuteNonQuery ();
                    if (local) { SaveChanges (); }
                    result.Result = upv;
                    result.Message = SUCCESS;
                }
                catch (System.Exception e)
                {
                    if (local) { RollbackChanges (); }
                    result.ResultCode = -1;
                    result.Message = e.Message;
                    result.Result = e;
                }
            }

            return result;
        }

        /// <summary>
        /// Loads every customer-job relation and reports how many were read through ResultCode.
        /// </summary>
        public DBResult GetCustJobRel ()
        {
            var result = new DBResult (0, SUCCESS);

            try
            {
                result.Result = GetEntities<CustomerJobRelation> ();
                // The count is taken from the loaded list, so an empty table gives ResultCode 0
                // with SUCCESS.
                result.ResultCode = (result.Result as List<CustomerJobRelation>).Count ();
            }
            catch (System.Exception e)
            {
                result.Result = e;
                result.ResultCode = -1;
                result.Message = e.Message;
            }

            return result;
        }
    }
}
