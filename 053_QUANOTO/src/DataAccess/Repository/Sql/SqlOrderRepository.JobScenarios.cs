/*
 * Manages job scenarios, which are numbered variants of an order that each own a set of order
 * detail rows. Writes follow one pattern: when no transaction is passed in, the method opens its
 * own with BeginTransaction and ends it with SaveChanges or RollbackChanges; when a transaction is
 * passed in, the caller decides whether to commit. Results come back in a DBResult: ResultCode -1
 * with the exception in Result and its text in Message on failure, otherwise a count, an Id or 1/0
 * for found/not found. Deleting, recycling and moving scenarios all renumber the sibling scenarios
 * of the same job. BuildJobScenarios fills in missing scenario 1 rows by calling AddJobScenario
 * for each one inside a single transaction.
 */
#region Imports

using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Domain.Delegates;
using QUANOTO.Domain.Enums;
using QUANOTO.Extensions;
using QUANOTO.FeatureStrings;
using QUANOTO.Models.Ecat32Db;
using System;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace QUANOTO.DataAccess.Repository.Sql
{
    public partial class SqlOrderRepository : SqlRepository, IOrderRepository
    {
        #region Methods

        /// <summary>
        /// Add JobScenario
        /// </summary>
        /// <param name="js"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public DBResult AddJobScenario(JobScenario js, DbTransaction? transaction = null)
        {
            // On success ResultCode ends up as the new scenario Id and Result as the scenario
            // itself; a null js returns this initial result with code 0 and nothing written.
            DBResult dbResult = new (0, SUCCESS);
            // A null transaction means this call owns the transaction and must commit or roll it
            // back itself; otherwise the caller does.
            bool stateless = transaction == null;
            if (js != null)
            {
                try
                {
                    if (stateless) transaction = BeginTransaction();
                    DbCommand insertCommand = CreateInsertCommand(_dbConn, js);
                    insertCommand.Transaction = transaction;
                    // The new key must be on js before the detail loop below, because each detail
                    // copies it into JobScenarioId.
                    js.Id = (insertCommand.ExecuteScalar()).ToLong();

                    // Add Order Details
                    if (js.OrderDetails.Count > 0)
                    {
                        int count = 1;
                        foreach (OrderDetail od in js.OrderDetails)
                        {
                            od.JobScenarioId = js.Id;
                            od.OrderDetailGUID = Guid.NewGuid().ToString();
                            // Adders sort after every other unit: with three details where the
                            // third is an Adder, they get indexes 1, 2 and 1003.
                            od.PriorityIndex = od.Unit_Type == "Adder" ? count + 1000 : count;
                            dbResult = AddOrderDetail(new OrderDetailAdderPair(od), false, transaction);
                            // Rethrowing sends control to the catch, so a failed detail marks the
                            // whole scenario as failed and, when this call owns the transaction,
                            // undoes it.
                            if (dbResult.Result is Exception) throw dbResult.Result as Exception;
                            ++count;
                        }

                        // Process split unit info

                        // Get a list of distinct split unit details
                        List<SplitUnitDetail> suDetails = js.OrderDetails
                            .Where(d => d.SplitUnitDetail != null)
                            .Select(d => d.SplitUnitDetail)
                            .Distinct()
                            .ToList();

                        // Group the split unit details by their SplitSysId
                        List<IGrouping<long,SplitUnitDetail>> suGlist = suDetails
                            .GroupBy(s => s.SplitSysId)
                            .ToList();

                        // Replace each group with a single SplitUnitDetail built from the
                        // air handler and condenser rows of that group
                        foreach (IGrouping<long, SplitUnitDetail> g in suGlist)
                        {
                            // First throws InvalidOperationException when a group has no row with
                            // an AHUId (or, on the next line, a CUId) above zero; the catch then
                            // reports the failure.
                            long ahuId = g.First(ahu => ahu.AHUId > 0).AHUId;
                            long cuId = g.First(cu => cu.CUId > 0).CUId;
                            long sid = g.Key; // split unit id
                            SplitUnitType sutId = (SplitUnitType)g.First().SplitUnitTypeId;
                            // suGlist was materialized with ToList, so removing from suDetails
                            // here does not change the groups being iterated.
                            suDetails.RemoveAll(s => s.SplitSysId == sid);
                            // After this, suDetails holds one merged entry for each distinct
                            // SplitSysId, carrying both the air handler and condenser ids.
                            suDetails.Add(new SplitUnitDetail(ahuId,cuId,sid, sutId));
                        }


                        if (suDetails != null && suDetails.Count > 0)
                        {
                            // The old SplitSysId values only served as grouping keys; each merged
                            // entry gets a fresh consecutive id, so two groups with a next id of
                            // 40 become 40 and 41.
                            int nextSplitId = GetNextSplitId();
                            foreach (SplitUnitDetail sud in suDetails)
                            {
                                if (sud != null)
                                {
                                    sud.SplitSysId = nextSplitId++;
                                    // The split row is written inside the same transaction as the
                                    // scenario and its details.
                                    AddSplitUnitDetail(sud, transaction);
                                }
                            }
                        }
                    }
                    // Committed only when this call opened the transaction; under a caller's
                    // transaction nothing is final until the caller saves.
                    if (stateless) SaveChanges();
                    dbResult.ResultCode = js.Id;
                    dbResult.Result = js;
                }
                catch (Exception ex)
                {
                    // Only a transaction opened here is rolled back; a caller's transaction is
                    // left for the caller to roll back after seeing the -1 result.
                    if (stateless) RollbackChanges();
                    dbResult.ResultCode = -1;
                    dbResult.Message = ex.Message;
                    dbResult.Result = ex;
                }
            }
            return dbResult;
        }

        /// <summary>
        /// Creates Job Scenario 1 for any orders not having one
        /// </summary>
        /// <returns></returns>
        public DBResult BuildJobScenarios(ProcessNotificationDelegate callback)
        {
            StringBuilder sb = new();
            DbCommand? command = null;
            DBResult dbResult = new(0, SUCCESS);
            ProgressUpdateInfo progressUpdate = new()
            {
                Title = "Internal E6 Update",
                Process = "Build job scenario 1"
            };

            try
            {
                // If the JobScenario table is absent, nothing runs, no callback fires, and the
                // initial success result with code 0 is returned.
                if (TableExists("JobScenario"))
                {
                    // The first callback announces the process before any percentage is set.
                    callback?.Invoke(progressUpdate);

                    command = _dbConn.CreateCommand();
                    // Counts OrderHeader rows that have no scenario number 1. The left outer join
                    // leaves JobId null for exactly those orders.
                    sb.AppendLine("select count(*)");
                    sb.AppendLine("from  (");
                    sb.AppendLine("    select oh.Id, js.JobId");
                    sb.AppendLine("    from OrderHeader oh");
                    sb.AppendLine("    left outer join JobScenario js on js.JobId = oh.Id and js.ScenarioNbr = 1");
                    sb.AppendLine(")");
                    sb.AppendLine("where JobId is null");
                    command.CommandText = sb.ToString();
                    long threshold = 0;
                    int pct = 0;
                    long recordCount = 0;
                    using (DbDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // Progress is reported every tenth of the work. For example, 250
                            // missing scenarios give a threshold of 25, so a callback fires after
                            // every 25 inserts, at 10%, 20% and so on up to 100%.
                            threshold = reader.GetInt64(0) / 10;
                        }
                        // The count reader is closed because the same command is run again below
                        // for the list of ids.
                        reader.Close();

                        sb.Clear();
                        sb.AppendLine("select Id");
                        sb.AppendLine("from  (");
                        sb.AppendLine("    select oh.Id, js.JobId");
                        sb.AppendLine("    from OrderHeader oh");
                        sb.AppendLine("    left outer join JobScenario js on js.JobId = oh.Id and js.ScenarioNbr = 1");
                        sb.AppendLine(")");
                        sb.AppendLine("where JobId is null");
                        command.CommandText = sb.ToString();
                        // A single transaction covers every insert, so the whole backfill either
                        // commits or rolls back as one unit.
                        DbTransaction transaction = BeginTransaction();
                        command.Transaction = transaction;
                        using (DbDataReader idReader = command.ExecuteReader())
                        {
                            while (idReader.Read())
                            {
                                // The id is read as a 32-bit value and widened to long for the new
                                // scenario.
                                long jobId = idReader.GetInt32(0);
                                JobScenario js = new(jobId, "Scenario 1", 1);
                                // Passing the transaction keeps AddJobScenario from committing
                                // each scenario on its own.
                                DBResult scenarioResult = AddJobScenario(js, transaction);
                                if (scenarioResult.Result is Exception ex)
                                {
                                    // Throwing here sends control to the outer catch, which rolls
                                    // back every scenario added so far in this run.
                                    throw ex;
                                }
                                dbResult.ResultCode += scenarioResult.ResultCode;
                                recordCount++;
                                // When fewer than ten orders need a scenario, the threshold is 0.
                                // recordCount is at least 1 by this point, so it never matches,
                                // and only the final 100% callback below fires.
                                if (recordCount == threshold)
                                {
                                    dbResult.ResultCode += recordCount;
                                    pct += 10;
                                    recordCount = 0;
                                    progressUpdate.PctComplete = pct;
                                    callback?.Invoke(progressUpdate);
                                }
                            }

                            SaveChanges();

                            // The final callback is skipped when the ten threshold steps already
                            // reached 100%, so 100% is not reported twice; with zero orders to
                            // fix, it still fires once.
                            if (pct != 100)
                            {
                                progressUpdate.PctComplete = 100;
                                callback?.Invoke(progressUpdate);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                RollbackChanges();
                dbResult.ResultCode = -1;
                dbResult.Message = ex.Message;
                dbResult.Result = ex;
            }
            finally
            {
                command?.Dispose();
            }
            return dbResult;
        }

        /// <summary>
        /// Deletes a JobScenario and resets the scenario numbering
        /// </summary>
        /// <param name="js"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public DBResult DeleteJobScenario(JobScenario js, DbTransaction? transaction = null)
        {
            DBResult dbResult = new(0, SUCCESS);
            bool stateless = transaction == null;
            // Scenario 1 is the primary one and is never deleted; a null js or scenario 1 falls
            // through to the else branch, and no command runs.
            if (js != null && js.ScenarioNbr > 1)
            {
                try
                {
                    if (stateless) transaction = BeginTransaction();
                    using DbCommand command = _dbConn.CreateCommand();
                    command.Transaction = transaction;
                    // delete order details and adders will cascade from here.
                    command.CommandText = $"delete from JobScenario where Id = {js.Id}";
                    // ResultCode holds the number of rows deleted; renumbering runs only if a row
                    // was actually removed.
                    dbResult.ResultCode = command.ExecuteNonQuery();
                    if (dbResult.ResultCode > 0)
                    {
                        // The remaining scenarios of the job are renumbered inside the same
                        // transaction, so the delete and the renumbering commit together.
                        ReorderJobScenarios(js.JobId, transaction);
                    }
                    if (stateless) SaveChanges();
                }
                catch (Exception ex)
                {
                    if (stateless) RollbackChanges();
                    dbResult.Result = ex;
                    dbResult.ResultCode = -1;
                    dbResult.Message = ex.Message;
                }
            }
            else
            {
                // A null js leaves the result as plain success with code 0 and no message.
                if (js?.ScenarioNbr == 1)
                {
                    dbResult.Message = "The primary job scenario can't be deleted";
                }
            }
            return dbResult;
        }

        /// <summary>
        /// Gets the default (Primary) scenario for a job
        /// </summary>
        /// <param name="jobId"></param>
        /// <returns></returns>
        public DBResult GetDefaultJobScenario(long jobId)
        {
            // Scenario number 1 is treated as the primary scenario throughout this class.
            return GetJobScenario(jobId, 1);
        }

        /// <summary>
        /// Gets the Id of the default scenario ofr a job
        /// </summary>
        /// <param name="jobId"></param>
        /// <returns></returns>
        public long GetDefaultJobScenarioId(long jobId)
        {
            // If no scenario object comes back, the ?. yields null and the cast to long throws
            // InvalidOperationException to the caller; nothing here catches it.
            return (long)(GetJobScenario(jobId, 1).Data<JobScenario>()?.Id);
        }

        /// <summary>
        /// Gets the id of the default scenario for a given unit
        /// </summary>
        /// <param name="dtlId"></param>
        /// <returns></returns>
        public long GetDefaultJobScenarioIdForUnit(long dtlId)
        {
            StringBuilder sb = new();
            sb.AppendLine("select Id");
            sb.AppendLine("from JobScenario js");
            sb.AppendLine("join (");
            sb.AppendLine("    select JobId");
            sb.AppendLine("    from JobScenario");
            // The inner query finds the job that owns the detail's scenario, and the join then
            // picks that job's scenario number 1. For example, detail 55 in scenario 12 of job 7
            // gives the Id of job 7's scenario 1.
            sb.AppendLine($"    where Id = (select JobScenarioId from OrderDetail where Id = {dtlId})");
            sb.AppendLine(") dtlJs on dtlJs.JobId = js.JobId and js.ScenarioNbr = 1");
            // As in GetDefaultJobScenarioId, a missing row makes this cast throw rather than
            // return 0.
            return (long)(GetEntity<JobScenario>(sb.ToString())?.Id);
        }

        /// <summary>
        /// Gets a jobScenario by id
        /// </summary>
        /// <param name="scenarioId"></param>
        /// <returns></returns>
        public DBResult GetJobScenario(long scenarioId, bool includeChildren = true, List<long>? unitSource = null)
        {
            DBResult dbResult = new (0, SUCCESS);
            try
            {
                // ResultCode stays 0 with a null Result when no scenario has this Id; it becomes 1
                // when one is found.
                dbResult.Result = GetEntity<JobScenario>($"where Id = {scenarioId}");
                if (dbResult.Result is JobScenario js)
                {
                    dbResult.ResultCode = 1;
                    if (includeChildren)
                    {
                        // includeChildren is passed on to the order detail load, and unitSource is
                        // passed through unchanged.
                        js.OrderDetails = GetOrderDetailsForScenario(js, includeChildren, unitSource);
                        foreach (OrderDetail od in js.OrderDetails)
                        {
                            // Once one side of a split pair is linked, its partner also has
                            // SplitUnitDetail set, so the partner is skipped when the loop reaches
                            // it and the split row is looked up once per pair.
                            if (od.SplitUnitDetail == null)
                            {
                                // A detail may be either the air handler or the condenser of a
                                // split system, so both columns are matched.
                                SplitUnitDetail? sud = GetEntity<SplitUnitDetail>($"where AHUId = {od.Id} or CUId = {od.Id}");
                                if (sud != null)
                                {
                                    // Both halves must be in the loaded detail list; if either is
                                    // missing, First throws, and the catch returns ResultCode -1.
                                    OrderDetail ahu = js.OrderDetails.First(d  => d.Id == sud.AHUId);
                                    ahu.SplitUnitDetail = sud;
                                    sud.AirHandler = ahu;
                                    OrderDetail cu = js.OrderDetails.First(d => d.Id == sud.CUId);
                                    cu.SplitUnitDetail = sud;
                                    sud.Condenser = cu;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                dbResult.Result = ex;
                dbResult.ResultCode = -1;
                dbResult.Message = ex.Message;
            }
            return dbResult;
        }

        /// <summary>
        /// Gets a JobScenario object by job id and number
        /// </summary>
        /// <param name="jobId"></param>
        /// <param name="scenarioNbr"></param>
        /// <returns></returns>
        public DBResult GetJobScenario(long jobId, int scenarioNbr)
        {
            DBResult dbResult = new(0, SUCCESS);
            try
            {
                // ResultCode is 1 when the job has a scenario with this number, 0 when it has
                // none, and -1 on error.
                dbResult.Result = GetEntity<JobScenario>($"where JobId = {jobId} and ScenarioNbr = {scenarioNbr}");
                if (dbResult.Result is JobScenario)
                {
                    dbResult.ResultCode = 1;
                }
            }
            catch (Exception ex)
            {
                dbResult.Result = ex;
                dbResult.ResultCode = -1;
                dbResult.Message = ex.Message;
            }
            return dbResult;
        }

        /// <summary>
        /// Gets all the scenarios for an order
        /// </summary>
        /// <param name="job"></param>
        /// <returns></returns>
        public DBResult GetJobScenariosForJob(OrderHeader job, List<long>? unitSource = null)
        {
            DBResult dbResult = new(0, SUCCESS);
            try
            {
                // Scenarios come back in ascending ScenarioNbr order, so the primary scenario is
                // first.
                List<JobScenario> sList = GetEntities<JobScenario>($"where JobId = {job.Id} order by ScenarioNbr ASC", job);
                foreach (JobScenario js in sList)
                {
                    // Each scenario gets its details and split unit pairing the same way as in
                    // GetJobScenario by Id, including the First lookups that throw when a partner
                    // is missing.
                    js.OrderDetails = GetOrderDetailsForScenario(js, true, unitSource);
                    foreach (OrderDetail od in js.OrderDetails)
                    {
                        if (od.SplitUnitDetail == null)
                        {
                            SplitUnitDetail? sud = GetEntity<SplitUnitDetail>($"where AHUId = {od.Id} or CUId = {od.Id}");
                            if (sud != null)
                            {
                                OrderDetail ahu = js.OrderDetails.First(d => d.Id == sud.AHUId);
                                ahu.SplitUnitDetail = sud;
                                sud.AirHandler = ahu;
                                OrderDetail cu = js.OrderDetails.First(d => d.Id == sud.CUId);
                                cu.SplitUnitDetail = sud;
                                sud.Condenser = cu;
                            }
                        }
                    }
                }
                dbResult.Result = sList;
                // ResultCode is the number of scenarios found, 0 for a job with none.
                dbResult.ResultCode = sList.Count;
            }
            catch (Exception ex)
            {
                dbResult.Result = ex;
                dbResult.ResultCode = -1;
                dbResult.Message = ex.Message;
            }
            return dbResult;
        }

        /// <summary>
        /// Moves a job scenario to a new position relative to its siblings
        /// </summary>
        /// <param name="jobScenario"></param>
        /// <param name="newPosition"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public DBResult MoveJobScenario(JobScenario jobScenario, int newPosition, DbTransaction? transaction = null)
        {
            DBResult dbResult = new(0, SUCCESS);
            // A position of zero or below, or the scenario's current position, leaves the result
            // as success with code 0 and makes no database change.
            if (newPosition > 0 && jobScenario?.ScenarioNbr != newPosition)
            {
                bool stateless = transaction == null;
                // Moving to a smaller number shifts the scenarios in between up by one (+1);
                // moving to a larger number shifts them down (-1).
                int direction = newPosition < jobScenario.ScenarioNbr ? 1 : -1;
                int currentPosition = jobScenario.ScenarioNbr;
                try
                {
                    if (stateless) transaction = BeginTransaction();
                    DbCommand command = _dbConn.CreateCommand();
                    command.CommandText = "update JobScenario set ScenarioNbr = :pScenarioNbr where Id = :pId";
                    command.Transaction = transaction;
                    DbParameter pScenarioNbr = command.CreateParameter();
                    pScenarioNbr.ParameterName = "pScenarioNbr";
                    pScenarioNbr.DbType = DbType.Int32;
                    command.Parameters.Add(pScenarioNbr);
                    DbParameter pId = command.CreateParameter();
                    pId.ParameterName = "pId";
                    pId.DbType = DbType.Int64;
                    command.Parameters.Add(pId);

                    // The job's scenarios are read fresh from the database; the last one gives the
                    // highest valid position.
                    List <JobScenario> scenarios = GetEntities<JobScenario>($"where JobId = {jobScenario.JobId} order by ScenarioNbr");
                    // A position beyond the highest existing number throws; the catch below rolls
                    // back and restores the in-memory number.
                    if (newPosition > scenarios.Last().ScenarioNbr)
                    {
                        throw new ArgumentOutOfRangeException($"[MoveJobScenario] new position {newPosition} is out of range");
                    }

                    List<JobScenario> neighbors = new();
                    if (newPosition < jobScenario.ScenarioNbr)
                    {
                        // When moving to a smaller number, rows are processed from highest to
                        // lowest, so each row moves into the number just freed above it. Moving 4
                        // to 2 gives the order 4, 3, 2: 4 is parked at 9999, 3 becomes 4 and 2
                        // becomes 3.
                        neighbors = scenarios.Where(js => js.ScenarioNbr >= newPosition && js.ScenarioNbr <= jobScenario.ScenarioNbr)
                            .OrderByDescending(js => js.ScenarioNbr)
                            .ToList();
                    }
                    else
                    {
                        // When moving to a larger number, rows are processed lowest first, so each
                        // row moves down into the number just freed below it.
                        neighbors = scenarios.Where(js => js.ScenarioNbr >= jobScenario.ScenarioNbr && js.ScenarioNbr <= newPosition)
                            .OrderBy(js => js.ScenarioNbr)
                        .ToList();
                    }
                    // Set when a recycled scenario is skipped, so the next live scenario moves two
                    // places and jumps over the recycled scenario's fixed number.
                    bool shiftedForRecycled = false;
                    foreach (JobScenario js in neighbors)
                    {
                        if (js.ScenarioNbr == jobScenario.ScenarioNbr)
                        {
                            // The moving scenario is parked at 9999 first, freeing its number so
                            // no two rows in the range share a number while the others shift.
                            pScenarioNbr.Value = 9999;
                            pId.Value = jobScenario.Id;
                            command.ExecuteNonQuery();
                        }
                        else
                        {
                            // ignore recycled scenarios
                            if (js.IsRecycled != 1)
                            {
                                // Shift a second time when moving up over recycled bin
                                if (shiftedForRecycled) pScenarioNbr.Value = js.ScenarioNbr + direction * 2;
                                else pScenarioNbr.Value = js.ScenarioNbr + direction;
                                // Example: moving 5 to 2 while 3 is recycled. 4 becomes 5, 3 is
                                // skipped, and 2 becomes 2 + 1 × 2 = 4, leaving 3 in place for the
                                // recycled scenario.
                                pId.Value = js.Id;
                                command.ExecuteNonQuery();
                                // The double shift applies only to the first live scenario after a
                                // recycled one.
                                shiftedForRecycled = false;
                            }
                            else shiftedForRecycled = true;
                        }
                    }
                    // Move the target scenario
                    jobScenario.ScenarioNbr = newPosition;
                    // This last update takes the target out of 9999 into its new number, which the
                    // shifts above have freed.
                    pScenarioNbr.Value = newPosition;
                    pId.Value = jobScenario.Id;
                    command.ExecuteNonQuery();
                    if (stateless) SaveChanges();
                    // The count includes the target scenario itself, since it falls inside the
                    // selected range.
                    dbResult.ResultCode = neighbors.Count;
                    dbResult.Result = jobScenario;
                }
                catch (Exception ex)
                {
                    if (stateless) RollbackChanges();
                    // The in-memory number was changed before the last update, so it is put back
                    // to match the rolled-back database state.
                    jobScenario.ScenarioNbr = currentPosition;
                    dbResult.Result = ex;
                    dbResult.ResultCode = -1;
                    dbResult.Message = ex.Message;
                }
            }
            return dbResult;
        }

        /// <summary>
        /// Recyles a JobScenario by setting the IsRecycled flag to 1 and moving up the ScenarioNbr to reset ordering for non recycled scenarios
        /// </summary>
        /// <param name="jobScenario"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public DBResult RecycleJobScenario(JobScenario jobScenario, DbTransaction? transaction = null)
        {
            DBResult dbResult = new(0, SUCCESS);
            if (jobScenario != null)
            {
                bool stateless = transaction == null;
                // Move the scenario number up to reset numbering after the recycle
                int scenarioNbr = jobScenario.ScenarioNbr == 1 ? 9999 : jobScenario.ScenarioNbr;
                // Scenario 1 is moved to 9999 when recycled so the primary number is freed; other
                // scenarios keep their number, and ReorderJobScenarios is then asked to renumber
                // the job.
                try
                {
                    if (stateless) transaction = BeginTransaction();
                    DbCommand command = _dbConn.CreateCommand();
                    // The recycled flag and the new number are set in one statement.
                    command.CommandText = $"update JobScenario set IsRecycled = 1, ScenarioNbr = {scenarioNbr} where Id = {jobScenario.Id}";
                    command.Transaction = transaction;
                    dbResult.ResultCode = command.ExecuteNonQuery();
                    if (dbResult.ResultCode > 0)
                    {
                        // Renumbering runs only if the update matched a row, and it runs in the
                        // same transaction as the recycle.
                        ReorderJobScenarios(jobScenario.JobId, transaction);
                    }
                    if (stateless) SaveChanges();
                    // The row is reloaded after the commit, so Result shows the number as it
                    // stands after the renumbering.
                    dbResult.Result = GetEntity<JobScenario>(jobScenario.Id);
                }
                catch (Exception ex)
                {
                    if (stateless) RollbackChanges();
                    dbResult.Result = ex;
                    dbResult.ResultCode = -1;
                    dbResult.Message = ex.Message;
                }
            }
            return dbResult;
        }

        /// <summary>
        /// Makes the selected scenario the primary scenario
        /// </summary>
        /// <param name="jobScenario"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public DBResult ResetPrimaryScenario(JobScenario jobScenario, DbTransaction? transaction = null)
        {
            DBResult dbResult = new(0, SUCCESS);
            if (jobScenario  != null)
            {
                bool stateless = transaction == null;
                try
                {
                    if (stateless) transaction = BeginTransaction();
                    DbCommand command = _dbConn.CreateCommand();
                    command.CommandText = "update JobScenario set ScenarioNbr = :pScenarioNbr where Id = :pId";
                    command.Transaction = transaction;
                    DbParameter pScenarioNbr = command.CreateParameter();
                    pScenarioNbr.ParameterName = "pScenarioNbr";
                    pScenarioNbr.DbType = DbType.Int32;
                    command.Parameters.Add(pScenarioNbr);
                    DbParameter pId = command.CreateParameter();
                    pId.ParameterName = "pId";
                    pId.DbType = DbType.Int64;
                    command.Parameters.Add(pId);

                    // The job's scenarios are loaded in number order, and the renumbering below is
                    // first worked out in memory on these objects.
                    List<JobScenario> jobScenarios = GetEntities<JobScenario>($"where JobId = {jobScenario.JobId} order by ScenarioNbr");

                    // Scenarios numbered below the target move down one place, the target becomes
                    // 1, and those above it keep their numbers. With the target at 3 among 1–4:
                    // 1→2, 2→3, 3→1, and 4 stays 4.
                    jobScenarios.ForEach(js =>
                    {
                        if (js.ScenarioNbr < jobScenario.ScenarioNbr)
                        {
                            ++js.ScenarioNbr;
                        }
                        else
                        {
                            if (js.ScenarioNbr == jobScenario.ScenarioNbr)
                            {
                                js.ScenarioNbr = 1;
                            }
                        }
                    });
                    // Writing from the highest number down means each update targets a number that
                    // an earlier write has already freed.
                    jobScenarios = jobScenarios.OrderByDescending(js => js.ScenarioNbr).ToList(); // Make sure they're sorted in the correct order
                    foreach (JobScenario js in jobScenarios)
                    {
                        // This comparison relies on jobScenario still holding its old number. In
                        // the example, the row now numbered 3 is reached when the target's old
                        // slot 3 is about to be reused, so the target is parked at 9999 just
                        // before that row takes 3; the target then gets 1 on its own turn last.
                        if (js.ScenarioNbr == jobScenario.ScenarioNbr)
                        {
                            pScenarioNbr.Value = 9999; // avoid primary scenario collision
                            pId.Value = jobScenario.Id;
                            command.ExecuteNonQuery();
                        }
                        // Each scenario's new number is written, including 4 in the example, which
                        // is rewritten with the same value.
                        pScenarioNbr.Value = js.ScenarioNbr;
                        pId.Value = js.Id;
                        command.ExecuteNonQuery();
                    }

                    // Update header list total to reflect new current scenario's value
                    UpdateOrderHeaderListTotal(jobScenario.Id, jobScenario.JobId, transaction);
                    // The header total update and the renumbering are committed together when this
                    // call owns the transaction.
                    if (stateless) SaveChanges();
                    dbResult.ResultCode = jobScenarios.Count;
                    // Result is the scenario from the reloaded list, whose ScenarioNbr is now 1,
                    // not the object passed in.
                    dbResult.Result = jobScenarios.First(js => js.Id == jobScenario.Id);
                }
                catch (Exception ex)
                {
                    if (stateless) RollbackChanges();
                    dbResult.Result = ex;
                    dbResult.ResultCode = -1;
                    dbResult.Message = ex.Message;
                }
            }
            return dbResult;
        }

        /// <summary>
        /// Restores a JobScenario by setting the IsRecycled flag to 0
        /// </summary>
        /// <param name="jobScenario"></param>
        /// <param name="transaction"></param>
        /// <returns></returns>
        public DBResult RestoreJobScenario(JobScenario jobScenario, DbTransaction? transaction = null)
        {
            DBResult dbResult = new(0, SUCCESS);
            if (jobScenario != null)
            {
                bool stateless = transaction == null;
                try
                {
                    if (stateless) transaction = BeginTransaction();
                    DbCommand command = _dbConn.CreateCommand();
                    // Restoring only clears the flag; ScenarioNbr is left as it is, and no
                    // renumbering runs.
                    command.CommandText = $"update JobScenario set IsRecycled = 0 where Id = {jobScenario.Id}";
                    command.Transaction = transaction;
                    // ResultCode is the number of rows updated, 0 when no scenario has this Id.
                    dbResult.ResultCode = command.ExecuteNonQuery();
                    if (stateless) SaveChanges();
                    // Reloaded after saving, so Result shows the stored state of the row.
                    dbResult.Result = GetEntity<JobScenario>(jobScenario.Id);
                }
                catch (Exception ex)
                {
                    if (stateless) RollbackChanges();
                    dbResult.Result = ex;
                    dbResult.ResultCode = -1;
                    dbResult.Message = ex.Message;
                }
            }
            return dbResult;
        }

        #endregion
    }
}
