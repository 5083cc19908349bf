/*
 * Schema upgrade steps for the order repository's SQLite database. Each ApplyUpdate method first
 * checks a guard (a RequiresUpdate method, TableExists or IndexExists), then runs DDL through a
 * command created on the shared _dbConn. Some steps also backfill rows inside a transaction from
 * BeginTransaction, which SaveChanges ends and RollbackChanges undoes. Progress goes to the
 * optional delegate through one ProgressUpdateInfo per step, and failures come back in the
 * Result's IsError and Error, though some steps let exceptions propagate. ApplyUpdate354A creates
 * JobScenario, builds scenarios and then runs ApplyUpdate354B, and ApplyUpdate354C reads scenario
 * rows, so the 354 steps depend on that order.
 */
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.Domain.Delegates;
using QUANOTO.Domain.Types;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace QUANOTO.DataAccess.Repository.Sql
{
    public partial class SqlOrderRepository : SqlRepository, Interfaces.IOrderRepository
    {
        /// <summary>
        /// Set only by the public constructor; the protected constructor leaves it null.
        /// </summary>
        protected string _appUserId;

        /// <summary>
        /// Passes no arguments to SqlRepository, so _appUserId and any connection state stay as the
        /// base parameterless constructor leaves them.
        /// </summary>
        protected SqlOrderRepository()
        { }

        /// <summary>
        /// The connection, database name and service provider go to SqlRepository, which supplies
        /// the _dbConn that every update step uses.
        /// </summary>
        public SqlOrderRepository(DbConnection db, string dataBaseName, IServiceProvider serviceProvider, string appUserId)
            : base(db, dataBaseName, serviceProvider)
        {
            _appUserId = appUserId;
        }


        #region Internal application schema update methods

        /// <summary>
        /// Returns how many rows make up one pct-sized slice of the table, used as the row count
        /// between progress reports. Example: with 250 OrderDetail rows and pct 10 the query
        /// returns 25. SQLite divides integers without a fraction, so a table of fewer than 10 rows
        /// yields 0.
        /// </summary>
        private long GetPercentCount(string tableName, int pct, string? where = null)
        {
            long count = 0;
            DbCommand cmd = _dbConn.CreateCommand();
            // The where text is appended right after the table name, so it must start with the
            // where keyword and a leading space is supplied by this line.
            cmd.CommandText = $"select count(*)/{pct} from {tableName} ";
            if (where != null) { cmd.CommandText += where; }
            // Yields 0 when the reader returns no row.
            using (DbDataReader countReader = cmd.ExecuteReader()) { if (countReader.Read()) { count = countReader.GetInt64(0); } return count; }
        }

        /// <summary>
        /// Creates UnitNameplate, then gives each existing unit order detail an empty nameplate row
        /// plus an error record, all in one transaction.
        /// </summary>
        private Result ApplyUpdate353A(object data, ProcessNotificationDelegate? progUpdate)
        {
            StringBuilder sb = new StringBuilder();
            // Message tags the result with the step name so a caller can tell which update
            // produced it.
            Result result = new() { Message = "[ApplyUpdate353A]" };
            // The same instance is passed on every progress report, with only PctComplete changed
            // between calls.
            ProgressUpdateInfo pui = new() { Title = "Internal E6 Update", Process = "Update 353A", Count = 1, Total = 1 };

            try
            {
                // Key 8 is the error code recorded by AddOrderDetailError for every detail that
                // receives a placeholder nameplate.
                Dictionary<int, string> errorCodes = new() { { 8, "Nameplate data missing" } };

                // When no update is needed the method returns a Result with IsError left unset.
                if (RequiresUpdate353A())
                {
                    DbCommand cmd = _dbConn.CreateCommand();
                    try
                    {
                        progUpdate?.Invoke(pui);

                        // This DDL runs before the transaction begins below, so RollbackChanges in
                        // the catch undoes only the backfilled rows, not the new table.
                        sb.AppendLine("CREATE TABLE \"UnitNameplate\" ");
                        sb.AppendLine("(");
                        sb.AppendLine("    \"Id\" INTEGER NOT NULL, ");
                        sb.AppendLine("    \"Nameplate\" TEXT NOT NULL, ");
                        sb.AppendLine("    \"UnitNameplateGUID\" text, ");
                        sb.AppendLine("    \"OrderDetailId\" INTEGER NOT NULL, ");
                        sb.AppendLine("    \"OrderDetailGUID\" text, ");
                        sb.AppendLine("    PRIMARY KEY(Id)");
                        // ON DELETE CASCADE removes a detail's nameplate rows when the OrderDetail
                        // row is deleted, provided SQLite foreign keys are on.
                        sb.AppendLine("    FOREIGN KEY(\"OrderDetailId\") REFERENCES OrderDetail(\"Id\") ON DELETE CASCADE");
                        sb.AppendLine(");");
                        sb.AppendLine("create index idxUnitNameplate_OrdDtlId on UnitNameplate(OrderDetailId);");
                        cmd.CommandText = sb.ToString();
                        cmd.ExecuteNonQuery();

                        sb.Clear();
                        // Selects details with no nameplate row yet whose Unit_Type is null or not
                        // one of the four non-unit types; IsUnit is applied again in code to each
                        // row.
                        sb.AppendLine("select od.Id, OrderDetailGUID, Unit_Type");
                        sb.AppendLine("from OrderDetail od");
                        sb.AppendLine("where od.Id not in (select OrderDetailId from UnitNameplate)");
                        sb.AppendLine("and (Unit_Type is null or Unit_Type not in ('Accessory', 'Curb', 'Custom Line Item', 'Adder'))");
                        cmd.CommandText = sb.ToString();

                        // The denominator is the whole OrderDetail table while the loop sees only
                        // the filtered rows, so pct can stop short of 100. Example: 250 rows in
                        // the table gives 25 per step; if 180 rows are selected, 7 steps fire and
                        // pct ends at 70.
                        long countInc = GetPercentCount("OrderDetail", 10);
                        int pct = 0;
                        long count = 0;

                        // The same transaction is attached to the select command and passed to
                        // both insert helpers, so every row written in the loop commits or rolls
                        // back together.
                        DbTransaction ts = BeginTransaction();
                        cmd.Transaction = ts;

                        using (DbDataReader ordDtlReader = cmd.ExecuteReader())
                        {
                            while (ordDtlReader.Read())
                            {
                                long orderDetailId = ordDtlReader.GetInt64(0);
                                string orderDtlRowGuid = ordDtlReader.GetString(1);
                                // Unit_Type is nullable, so a null reaches IsUnit rather than an
                                // empty string.
                                string? unitType = ordDtlReader.IsDBNull(2) ? null : ordDtlReader.GetString(2);
                                if (IsUnit(unitType))
                                {
                                    // An empty Nameplate satisfies the NOT NULL column; the error
                                    // record added next is what marks the detail as lacking
                                    // nameplate data.
                                    UnitNameplate nameplate = new UnitNameplate() { Nameplate = "", OrderDetailId = orderDetailId, OrderDetailGUID = orderDtlRowGuid };
                                    AddUnitNameplate(nameplate, ts);
                                    AddOrderDetailError(orderDetailId, errorCodes, ts);
                                }
                                // count restarts after each report, so a report fires every
                                // countInc rows. When countInc is 0 the pre-incremented count
                                // never equals it and only the final 100 is sent.
                                if (++count == countInc)
                                {
                                    pct += 10;
                                    count = 0;
                                    pui.PctComplete = pct;
                                    progUpdate?.Invoke(pui);
                                }
                            }
                            SaveChanges();
                            // Tops up to 100 when the stepped reports fell short, as in the 70
                            // percent example above.
                            if (pct < 100)
                            {
                                pui.PctComplete = 100;
                                progUpdate?.Invoke(pui);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Undoes the backfill rows and reports the exception instead of rethrowing
                        // it.
                        RollbackChanges();
                        result.IsError = true;
                        result.Error = ex;
                    }

                    finally
                    {
                        cmd.Dispose();
                    }



                }

            }
            catch (Exception ex)
            {
                // Catches failures from the guard check or command creation, where no transaction
                // exists yet, so nothing is rolled back.
                result.IsError = true;
                result.Error = ex;
            }

            return result;
        }

        /// <summary>
        /// Create the UnitOptions table and all the unit record for existing units
        /// </summary>
        /// <param name="data"></param>
        /// <param name="progUpdate"></param>
        /// <returns></returns>
        private Result ApplyUpdate353B(object data, ProcessNotificationDelegate? progUpdate)
        {
            StringBuilder sb = new StringBuilder();
            Result result = new() { Message = "[ApplyUpdate353B]" };
            ProgressUpdateInfo pui = new() { Title = "Internal E6 Update", Process = "Update 353B", Count = 1, Total = 1 };

            // This method has no outer try, so an exception from RequiresUpdate353B or
            // CreateCommand propagates to the caller rather than coming back in the Result.
            if (RequiresUpdate353B())
            {
                progUpdate?.Invoke(pui);

                DbCommand? cmd = _dbConn.CreateCommand();
                try
                {

                    // Key 9 is the error code recorded for each detail that receives a placeholder
                    // options row.
                    Dictionary<int, string> errorCodes = new() { { 9, "Unit options data missing" } };

                    // As in 353A, the table is created outside the transaction, so a later
                    // rollback leaves it in place.
                    sb.AppendLine("CREATE TABLE \"UnitOption\" ");
                    sb.AppendLine("(");
                    sb.AppendLine("    \"Id\" INTEGER NOT NULL, ");
                    sb.AppendLine("    \"Options\" TEXT NOT NULL, ");
                    sb.AppendLine("    \"UnitOptionGUID\" text, ");
                    sb.AppendLine("    \"OrderDetailId\" INTEGER NOT NULL, ");
                    sb.AppendLine("    \"OrderDetailGUID\" text, ");
                    sb.AppendLine("    PRIMARY KEY(Id)");
                    sb.AppendLine("    FOREIGN KEY(\"OrderDetailId\") REFERENCES OrderDetail(\"Id\") ON DELETE CASCADE");
                    sb.AppendLine(");");
                    sb.AppendLine("create index idxUnitOption_OrdDtlId on UnitOption(OrderDetailId);");
                    cmd.CommandText = sb.ToString();
                    cmd.ExecuteNonQuery();

                    sb.Clear();
                    sb.AppendLine("select od.Id, OrderDetailGUID, Unit_Type");
                    sb.AppendLine("from OrderDetail od");
                    sb.AppendLine("where od.Id not in (select OrderDetailId from UnitOption)");
                    sb.AppendLine("and (Unit_Type is null or Unit_Type not in ('Accessory', 'Curb', 'Custom Line Item', 'Adder'))");
                    cmd.CommandText = sb.ToString();

                    // Same stepping as 353A: the count comes from the whole table while the loop
                    // reads only unit rows without options, which is why the final 100 report is
                    // needed.
                    long countInc = GetPercentCount("OrderDetail", 10);
                    int pct = 0;
                    long count = 0;

                    DbTransaction ts = BeginTransaction();
                    cmd.Transaction = ts;

                    using (DbDataReader ordDtlReader = cmd.ExecuteReader())
                    {
                        while (ordDtlReader.Read())
                        {
                            long orderDetailId = ordDtlReader.GetInt64(0);
                            string orderDtlRowGuid = ordDtlReader.GetString(1);
                            string? unitType = ordDtlReader.IsDBNull(2) ? null : ordDtlReader.GetString(2);
                            if (IsUnit(unitType))
                            {
                                // An empty Options string fills the NOT NULL column; the paired
                                // error record flags the missing data.
                                AddUnitOption(new UnitOption() { Options = "", OrderDetailId = orderDetailId, OrderDetailGUID = orderDtlRowGuid }, ts);
                                AddOrderDetailError(orderDetailId, errorCodes, ts);
                            }
                            if (++count == countInc)
                            {
                                pct += 10;
                                count = 0;
                                pui.PctComplete = pct;
                                progUpdate?.Invoke(pui);
                            }
                        }
                        // Commits the options rows together with their error records.
                        SaveChanges();
                        if (pct < 100)
                        {
                            pui.PctComplete = 100;
                            progUpdate?.Invoke(pui);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure anywhere in the backfill rolls back every row added in this run.
                    RollbackChanges();
                    result.IsError = true;
                    result.Error = ex;
                }
                finally
                {
                    cmd?.Dispose();
                }
            }

            return result;
        }

        /// <summary>
        /// Creates OrderStatusUpdateTime with a JobId foreign key to OrderHeader; no rows are
        /// backfilled.
        /// </summary>
        private Result ApplyUpdate353C(object data, ProcessNotificationDelegate? progUpdate)
        {
            Result result = new() { Message = "[ApplyUpdate353C]" };
            StringBuilder sb = new StringBuilder();
            DbCommand? cmd = null;
            ProgressUpdateInfo pui = new() { Title = "Internal E6 Update", Process = "Update 353C", Count = 1, Total = 1 };

            if (RequiresUpdate353C())
            {
                try
                {
                    progUpdate?.Invoke(pui);
                    cmd = _dbConn.CreateCommand();
                    sb.AppendLine("CREATE TABLE \"OrderStatusUpdateTime\" ");
                    sb.AppendLine("(");
                    sb.AppendLine("    \"Id\" INTEGER NOT NULL, ");
                    sb.AppendLine("    \"JobId\" INTEGER NOT NULL, ");
                    sb.AppendLine("    \"UpdatedDate\" DateTime, ");
                    sb.AppendLine("    PRIMARY KEY(Id)");
                    sb.AppendLine("    FOREIGN KEY(\"JobId\") REFERENCES OrderHeader(\"Id\") ON DELETE CASCADE");
                    sb.AppendLine(");");
                    // The index on JobId serves lookups by job and the cascade delete from
                    // OrderHeader.
                    sb.AppendLine("create index idxOrderStatusUpdateTime_JobId on OrderStatusUpdateTime(JobId);");
                    cmd.CommandText = sb.ToString();
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    // A failed CREATE is returned in the Result rather than rethrown.
                    result.IsError = true;
                    result.Error = ex;
                }
                finally
                {
                    cmd?.Dispose();
                    // 100 percent is reported in the finally block, so the listener sees
                    // completion even after a failure.
                    pui.PctComplete = 100;
                    progUpdate?.Invoke(pui);
                }
            }


            return result;
        }

        /// <summary>
        /// Creates JobScenario, then builds scenarios for existing jobs and moves line items onto
        /// them through 354B. An error from 354B is carried into this result.
        /// </summary>
        private Result ApplyUpdate354A(object data, ProcessNotificationDelegate? progUpdate)
        {
            Result result = new() { Message = "[ApplyUpdate354A]" };
            StringBuilder sb = new StringBuilder();
            DbCommand? cmd = null;
            // Count and Total are not set here, so they keep whatever defaults ProgressUpdateInfo
            // gives them.
            ProgressUpdateInfo pui = new() { Title = "Internal E6 Update", Process = "Update 345A" };

            if (RequiresUpdate354A())
            {
                try
                {
                    cmd = _dbConn.CreateCommand();
                    progUpdate?.Invoke(pui);
                    sb.AppendLine("CREATE TABLE \"JobScenario\" ");
                    sb.AppendLine("(");
                    sb.AppendLine("    \"Id\" INTEGER NOT NULL, ");
                    sb.AppendLine("    \"Name\" TEXT NOT NULL, ");
                    sb.AppendLine("    \"ScenarioNbr\" INTEGER NOT NULL, ");
                    sb.AppendLine("    \"JobId\" INTEGER NOT NULL, ");
                    // The check constraint limits IsRecycled to 0 or 1, with 0 as the default.
                    sb.AppendLine("    \"IsRecycled\" INTEGER DEFAULT 0 NOT NULL check(IsRecycled in (0,1)),");
                    sb.AppendLine("    PRIMARY KEY(Id)");
                    sb.AppendLine("    FOREIGN KEY(\"JobId\") REFERENCES OrderHeader(\"Id\") ON DELETE CASCADE");
                    sb.AppendLine(");");
                    sb.AppendLine("create index idxJobScenario_JobId on JobScenario(JobId);");
                    // The unique index allows at most one scenario per number in each job, so the
                    // ScenarioNbr = 1 subqueries in 354B and 354C return at most one row.
                    sb.AppendLine("create unique index unqJobScenario_ScenarioNbr on JobScenario(JobId, ScenarioNbr);");
                    cmd.CommandText = sb.ToString();
                    cmd.ExecuteNonQuery();
                    // Reports 100 for the table step alone; BuildJobScenarios and 354B then send
                    // their own progress through the same delegate.
                    pui.PctComplete = 100;
                    progUpdate?.Invoke(pui);

                    // Must run before 354B, which links each order detail to its job's scenario 1
                    // and fails the NOT NULL column when that scenario row is missing.
                    BuildJobScenarios(progUpdate);

                    Result result354B = ApplyUpdate354B(data, progUpdate);
                    if (result354B.IsError)
                    {
                        result.IsError = true;
                        result.Error = result354B.Error;
                    }

                }
                catch (Exception ex)
                {
                    // Catches failures from the CREATE or BuildJobScenarios; 354B returns its own
                    // errors instead of throwing.
                    result.IsError = true;
                    result.Error = ex;
                }
                finally
                {
                    cmd?.Dispose();
                }
            }

            return result;
        }

        /// <summary>
        /// Add the jobscenario id column and remove the JobID from OrderDetail
        /// </summary>
        /// <param name="data"></param>
        /// <param name="progUpdate"></param>
        /// <returns></returns>
        private Result ApplyUpdate354B(object data, ProcessNotificationDelegate? progUpdate)
        {
            Result result = new() { Message = "[ApplyUpdate354B]" };
            StringBuilder sb = new StringBuilder();
            DbCommand? cmd = null;
            ProgressUpdateInfo pui = new() { Title = "Internal E6 Update", Process = "Update 345B", Count = 1, Total = 1 };

            try
            {
                // Uses TableExists instead of a RequiresUpdate check, so the step runs whenever
                // JobScenario exists.
                if (TableExists("JobScenario"))
                {
                    cmd = _dbConn.CreateCommand();
                    progUpdate?.Invoke(pui);

                    //Breaking out into smaller chunks because this update can throw a permissions error on some azure versions, but the result will
                    //still be functional
                    sb.AppendLine("pragma foreign_keys=off;");
                    // Existing rows get 0, which matches no JobScenario Id until the update below
                    // fills in real values.
                    sb.AppendLine("alter table OrderDetail add column JobScenarioId integer default 0 not null REFERENCES \"JobScenario\"(\"Id\") ON DELETE CASCADE;");
                    cmd.CommandText = sb.ToString();
                    cmd.ExecuteNonQuery();
                    pui.PctComplete = 20;
                    progUpdate?.Invoke(pui);

                    try
                    {
                        sb.Clear();
                        // Details with no JobID have no scenario to link to and would fail the NOT
                        // NULL column, so they are deleted first. With foreign keys off, the
                        // delete does not cascade to tables that reference OrderDetail.
                        sb.AppendLine("delete from OrderDetail where JobID is null;");
                        sb.AppendLine("update OrderDetail");
                        // Example: a detail with JobID 42 gets the Id of the JobScenario row where
                        // JobId is 42 and ScenarioNbr is 1. If no such row exists the subquery
                        // yields null and the update fails the NOT NULL constraint.
                        sb.AppendLine("set JobScenarioId = (select js.Id from JobScenario js where js.JobId = OrderDetail.JobID and js.ScenarioNbr = 1)");
                        sb.AppendLine("where JobID is not null;");
                        cmd.CommandText = sb.ToString();
                        cmd.ExecuteNonQuery();
                        pui.PctComplete = 40;
                        progUpdate?.Invoke(pui);
                        sb.Clear();
                        // JobID is cleared only after every detail carries its scenario id, since
                        // the lookup above reads it.
                        sb.AppendLine("update OrderDetail set JobID = null;");
                        cmd.CommandText = sb.ToString();
                        cmd.ExecuteNonQuery();
                        pui.PctComplete = 60;
                        progUpdate?.Invoke(pui);
                    }
                    catch (Exception ex)
                    {
                        // A failure here is recorded but the method goes on to the index and
                        // schema steps; a later failure replaces this Error.
                        result.IsError = true;
                        result.Error = ex;
                    }

                    //These steps might fail on some interior DBs
                    try
                    {
                        sb.Clear();
                        sb.AppendLine("create index idx_OrderDetail_ScenarioId on OrderDetail(JobScenarioId);");
                        // The new index on JobScenarioId is created before the old JobID index is
                        // dropped, so OrderDetail is never without an index during the switch.
                        sb.AppendLine("drop index idx_OrderDetail_JobID;");
                        sb.AppendLine("pragma foreign_keys=on;");
                        cmd.CommandText = sb.ToString();
                        cmd.ExecuteNonQuery();
                        pui.PctComplete = 80;
                        progUpdate?.Invoke(pui);
                    }
                    catch (Exception ex)
                    {
                        result.IsError = true;
                        result.Error = ex;
                    }
                    finally
                    {
                        // Runs whether or not the index batch failed, so foreign keys end up
                        // enabled after this step; an exception thrown here goes to the outer
                        // catch.
                        cmd.CommandText = "pragma foreign_keys=on;";
                        cmd.ExecuteNonQuery();
                    }

                    sb.Clear();
                    // writable_schema lets the stored CREATE TABLE text in SQLITE_MASTER be edited
                    // directly; it is switched off again in the same batch.
                    sb.AppendLine("pragma writable_schema=1;");
                    sb.AppendLine("update SQLITE_MASTER");
                    // REPLACE removes only an exact match of this clause, including the trailing
                    // comma, so stored text that differs in any way is left unchanged.
                    sb.AppendLine("set sql = REPLACE(sql, 'FOREIGN KEY(\"JobID\") REFERENCES \"OrderHeader\"(\"Id\") ON DELETE CASCADE,', '')");
                    sb.AppendLine("where name = 'OrderDetail' and type = 'table';");
                    sb.AppendLine("pragma writable_schema=0;");
                    cmd.CommandText = sb.ToString();
                    cmd.ExecuteNonQuery();
                    pui.PctComplete = 100;
                    progUpdate?.Invoke(pui);
                }
            }
            catch (Exception ex)
            {
                result.IsError = true;
                result.Error = ex;
            }
            finally
            {
                cmd?.Dispose();
            }


            return result;
        }


        /// <summary>
        /// Update the add on section
        /// </summary>
        /// <param name="data"></param>
        /// <param name="progUpdate"></param>
        /// <returns></returns>
        private Result ApplyUpdate354C(object data, ProcessNotificationDelegate? progUpdate)
        {
            Result result = new() { Message = "[ApplyUpdate354C]" };
            StringBuilder sb = new StringBuilder();
            DbCommand? cmd = null;
            ProgressUpdateInfo pui = new() { Title = "Internal E6 Update", Process = "Update 354C", Count = 1, Total = 1 };

            try
            {
                // The guard method is spelled RequresUpdate354C.
                if (RequresUpdate354C())
                {
                    cmd = _dbConn.CreateCommand();
                    progUpdate?.Invoke(pui);

                    // Backup, drop, recreate, copy and cleanup all share this transaction, and
                    // SQLite DDL is transactional, so a rollback restores the original
                    // OrderDetailAdder with its data.
                    cmd.Transaction = BeginTransaction();

                    sb.Clear();
                    // CREATE TABLE AS copies rows but not keys or indexes, which is fine because
                    // the copy is only read once by the insert below and then dropped.
                    sb.AppendLine("create table OrderDtlAdder_bak as select * from OrderDetailAdder;");
                    sb.AppendLine("drop table OrderDetailAdder;");
                    cmd.CommandText = sb.ToString();
                    cmd.ExecuteNonQuery();

                    pui.PctComplete = 20;
                    progUpdate?.Invoke(pui);

                    sb.Clear();
                    // The rebuilt table adds JobScenarioId and keys rows on (UnitDetailId,
                    // AdderDetailId), so duplicate pairs in the old data fail the insert and roll
                    // back the whole step.
                    sb.AppendLine("CREATE TABLE \"OrderDetailAdder\" (");
                    sb.AppendLine("    \"UnitDetailId\" integer not null,");
                    sb.AppendLine("    \"AdderDetailId\" integer not null,");
                    sb.AppendLine("    \"JobScenarioId\" integer not null,");
                    sb.AppendLine("    \"AdderId\" integer not null,");
                    sb.AppendLine("    foreign key(UnitDetailId) references OrderDetail(Id) on delete cascade,");
                    sb.AppendLine("    foreign key(AdderDetailId) references OrderDetail(Id) on delete cascade,");
                    sb.AppendLine("    foreign key(JobScenarioId) references JobScenario(Id) on delete cascade,");
                    sb.AppendLine("    primary key(UnitDetailId, AdderDetailId)");
                    sb.AppendLine(");");
                    sb.AppendLine("CREATE INDEX \"IDXOrderDetailAdder_UDId\" on OrderDetailAdder(UnitDetailId);");
                    sb.AppendLine("CREATE INDEX \"IDXOrderDetailAdder_ADId\" on OrderDetailAdder(AdderDetailId);");
                    sb.AppendLine("CREATE INDEX \"IDXOrderDetailAdder_JsId\" on OrderDetailAdder(JobScenarioId);");
                    cmd.CommandText = sb.ToString();
                    cmd.ExecuteNonQuery();

                    pui.PctComplete = 40;
                    progUpdate?.Invoke(pui);

                    sb.Clear();
                    sb.AppendLine("insert into OrderDetailAdder (UnitDetailId, AdderDetailId, JobScenarioId, AdderId)");
                    sb.AppendLine("select");
                    sb.AppendLine("    UnitDetailId,");
                    sb.AppendLine("    AdderDetailId,");
                    // Each adder row goes to scenario 1 of its old OrderHeaderId, which needs
                    // JobScenario rows from 354A. A missing scenario gives null, which the NOT
                    // NULL column rejects, rolling back the step.
                    sb.AppendLine("    (select js.Id from JobScenario js where js.JobId = OrderHeaderId and js.ScenarioNbr = 1) as JobScenarioId,");
                    sb.AppendLine("    AdderId");
                    sb.AppendLine("from OrderDtlAdder_bak;");
                    cmd.CommandText = sb.ToString();
                    cmd.ExecuteNonQuery();

                    pui.PctComplete = 60;
                    progUpdate?.Invoke(pui);

                    sb.Clear();
                    sb.AppendLine("drop table OrderDtlAdder_bak;");
                    cmd.CommandText = sb.ToString();
                    cmd.ExecuteNonQuery();

                    pui.PctComplete = 80;
                    progUpdate?.Invoke(pui);

                    // Commits the rebuilt table; the PctComplete 100 report follows only on
                    // success.
                    SaveChanges();

                    pui.PctComplete = 100;
                    progUpdate?.Invoke(pui);
                }
            }
            catch (Exception ex)
            {
                result.IsError = true;
                result.Error = ex;
                // The error is stored before the rollback, so a Result is returned even when the
                // table rebuild fails partway.
                RollbackChanges();
            }
            finally
            {
                cmd?.Dispose();
            }


            return result;
        }

        private Result ApplyUpdate354E(object data, ProcessNotificationDelegate? progUpdate)
        {
            Result result = new() { Message = "[ApplyUpdate354E]" };
            ProgressUpdateInfo pui = new() { Title = "Internal E6 Update", Process = "Update 345E", Count = 1, Total = 1 };

            // This step has no catch, so a failed ALTER propagates to the caller after the finally
            // block has reported 100 percent.
            if (RequiresUpdate354E())
            {
                progUpdate?.Invoke(pui);
                DbCommand? cmd = null;
                try
                {
                    cmd = _dbConn.CreateCommand();
                    cmd.CommandText = "alter table RepOrderInfo add \"ClientID\" text";
                    cmd.ExecuteNonQuery();
                }
                finally
                {
                    cmd?.Dispose();
                    pui.PctComplete = 100;
                    progUpdate?.Invoke(pui);
                }
            }

            return result;
        }

        private Result ApplyUpdate355A(object data, ProcessNotificationDelegate? progUpdate)
        {
            Result result = new() { Message = "[ApplyUpdate355A]" };
            ProgressUpdateInfo pui = new() { Title = "Internal E6 Update", Process = "Update 355A", Count = 1, Total = 1 };

            if (RequiresUpdate355A())
            {
                progUpdate?.Invoke(pui);
                DbCommand? cmd = null;
                try
                {
                    cmd = _dbConn.CreateCommand();
                    // The default lets existing rows satisfy NOT NULL, starting every
                    // WarrantyPrice at 0.
                    cmd.CommandText = "alter table OrderDetail add \"WarrantyPrice\" numeric default 0 not null;";
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    result.IsError = true;
                    result.Error = ex;
                }
                finally
                {
                    cmd?.Dispose();
                    pui.PctComplete = 100;
                    progUpdate?.Invoke(pui);
                }
            }

            return result;
        }

        private Result ApplyUpdate355B(object data, ProcessNotificationDelegate? progUpdate)
        {
            Result result = new() { Message = "[ApplyUpdate355B]" };
            ProgressUpdateInfo pui = new() { Title = "Internal E6 Update", Process = "Update 355B", Count = 1, Total = 1 };

            // Like 354E there is no catch, so an ALTER failure propagates after the finally block
            // reports completion.
            if (RequiresUpdate355B())
            {
                progUpdate?.Invoke(pui);
                DbCommand? cmd = null;
                try
                {
                    cmd = _dbConn.CreateCommand();
                    // Existing OrderStatus rows receive an empty string, which meets the NOT NULL
                    // constraint.
                    cmd.CommandText = "alter table OrderStatus add \"ShipToZipCode\" TEXT DEFAULT '' not null;";
                    cmd.ExecuteNonQuery();
                }
                finally
                {
                    cmd?.Dispose();
                    pui.PctComplete = 100;
                    progUpdate?.Invoke(pui);
                }
            }

            return result;
        }

        private Result ApplyUpdate357(object data, ProcessNotificationDelegate? progUpdate)
        {
            Result result = new() { Message = "[ApplyUpdate357]" };
            ProgressUpdateInfo pui = new() { Title = "Internal E6 Update", Process = "Update 357A", Count = 1, Total = 1 };

            // Both checks run before any DDL, and each column is added only when its own check
            // asks for it, so a rerun after a partial success adds only the missing column.
            bool req1 = RequiresUpdate357A1();
            bool req2 = RequiresUpdate357A2();
            if (req1 || req2)
            {

                progUpdate?.Invoke(pui);
                DbCommand? cmd;

                if (req1)
                {
                    // Assigning the outer variable inside using still disposes each command at the
                    // end of its block; any exception reaches the caller, since this method has no
                    // catch.
                    using (cmd = _dbConn.CreateCommand())
                    {
                        // The check keeps SurchargePct between 0 and 100 inclusive; for example
                        // 12.5 is accepted and 150 is rejected.
                        cmd.CommandText = "alter table OrderHeader add \"SurchargePct\" numeric not null default 0 check (SurchargePct between 0 and 100);";
                        cmd.ExecuteNonQuery();
                        pui.PctComplete = 50;
                        progUpdate?.Invoke(pui);
                    }
                }

                if (req2)
                {
                    // Reports 75 before the second ALTER runs, so when only req2 holds the
                    // listener sees 0, then 75, then 100.
                    pui.PctComplete = 75;
                    progUpdate?.Invoke(pui);
                    using (cmd = _dbConn.CreateCommand())
                    {
                        cmd.CommandText = "alter table OrderDetail add \"SurchargePrice\" numeric not null default 0;";
                        cmd.ExecuteNonQuery();
                    }
                }

                pui.PctComplete = 100;
                progUpdate?.Invoke(pui);

            }



            return result;
        }

        public Result ApplyUpdate358(object data, ProcessNotificationDelegate? progUpdate)
        {
            Result result = new() { Message = "[ApplyUpdate358]" };
            ProgressUpdateInfo pui = new() { Title = "Internal E6 Update", Process = "Update 358A", Count = 1, Total = 1 };

            // Same two-part pattern as 357: each UnitPerformanceValues column has its own check
            // and is added on its own, and exceptions propagate to the caller.
            bool req1 = RequiresUpdate358A1();
            bool req2 = RequiresUpdate358A2();
            if (req1 || req2)
            {
                progUpdate?.Invoke(pui);
                DbCommand? cmd;
                if (req1)
                {
                    using (cmd = _dbConn.CreateCommand())
                    {
                        cmd.CommandText = "alter table UnitPerformanceValues add \"HeatStaging\" text;";
                        cmd.ExecuteNonQuery();
                        pui.PctComplete = 50;
                        progUpdate?.Invoke(pui);
                    }
                }

                if (req2)
                {
                    pui.PctComplete = 75;
                    progUpdate?.Invoke(pui);
                    using (cmd = _dbConn.CreateCommand())
                    {
                        cmd.CommandText = "alter table UnitPerformanceValues add \"PreheatStaging\" text;";
                        cmd.ExecuteNonQuery();
                    }
                }

                pui.PctComplete = 100;
                progUpdate?.Invoke(pui);

            }



            return result;
        }

        public Result ApplyUpdate359(object data, ProcessNotificationDelegate? progUpdate)
        {
            Result result = new() { Message = "[ApplyUpdate359]" };
            ProgressUpdateInfo pui = new() { Title = "Internal E6 Update", Process = "Update 359", Count = 1, Total = 1 };

            // Unlike 357 and 358, this public step catches the ALTER failure and returns it in the
            // Result.
            if (RequiresUpdate359())
            {
                progUpdate?.Invoke(pui);
                DbCommand? cmd = null;
                try
                {
                    cmd = _dbConn.CreateCommand();
                    // Existing SpecialInfo rows get a LeadTime of 0 through the default.
                    cmd.CommandText = "alter table SpecialInfo add \"LeadTime\" INTEGER default 0 not null;";
                    cmd.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    result.IsError = true;
                    result.Error = ex;
                }
                finally
                {
                    cmd?.Dispose();
                    pui.PctComplete = 100;
                    progUpdate?.Invoke(pui);
                }
            }

            return result;
        }

        private Result ApplyUpdate361A(object data, ProcessNotificationDelegate? progUpdate)
        {
            Result result = new() { Message = "[ApplyUpdate361A]" };
            // Count and Total start at 0 and grow by one for each missing index. For example,
            // three missing indexes end with Count 3 and Total 3, although the first report, sent
            // before the checks, still shows 0 and 0.
            ProgressUpdateInfo pui = new() { Title = "Internal E6 Update", Process = "Update 361A", Count = 0, Total = 0 };

            try
            {
                progUpdate?.Invoke(pui);
                StringBuilder sb = new StringBuilder();
                DbCommand cmd = _dbConn.CreateCommand();


                // Each IndexExists check adds a statement only for an absent index, so a rerun
                // creates just the indexes still missing.
                if (!IndexExists("IdxUnitPerValOrdDetailId"))
                {
                    sb.AppendLine("create index IdxUnitPerValOrdDetailId on UnitPerformanceValues(OrderDetailID);");
                    pui.Count++;
                    pui.Total++;
                }
               
                if (!IndexExists("IdxSpecInfoUnitId"))
                {
                    sb.AppendLine("create index IdxSpecInfoUnitId on SpecialInfo(UnitId);");
                    pui.Count++;
                    pui.Total++;
                }
                  
                if (!IndexExists("IdxOrdDtlTagsItemNo"))
                {
                    sb.AppendLine("create index IdxOrdDtlTagsItemNo on OrderDetailTag(ItemNo);");
                    pui.Count++;
                    pui.Total++;
                }
                  
                if (!IndexExists("IdxOrdDtlGUID"))
                {
                    sb.AppendLine("create index IdxOrdDtlGUID on OrderDetail(OrderDetailGUID);");
                    pui.Count++;
                    pui.Total++;
                }
       
                if (!IndexExists("IdxOrdHdrNatId"))
                {
                    sb.AppendLine("create index IdxOrdHdrNatId on OrderHeader(NationalID);");
                    pui.Count++;
                    pui.Total++;
                }

                if (!IndexExists("IdxOrdHdrGUID"))
                {
                    sb.AppendLine("create index IdxOrdHdrGUID on OrderHeader(OrderGUID);");
                    pui.Count++;
                    pui.Total++;
                }

                // The index name is used exactly as it is spelled in the IndexExists check, so the
                // check matches the index created on the next line.
                if (!IndexExists("IdxOrdHrdReqShipDate"))
                {
                    sb.AppendLine("create index IdxOrdHrdReqShipDate on OrderHeader(ReqShipDate);");
                    pui.Count++;
                    pui.Total++;
                }
   
                if (!IndexExists("IdxOrdStatusJobId"))
                {
                    sb.AppendLine("create index IdxOrdStatusJobId on OrderStatus(JobId);");
                    pui.Count++;
                    pui.Total++;
                }

                // If every index already exists nothing is executed; a failure partway
                // through the batch leaves earlier indexes created and disposal is skipped.
                if (sb.Length > 0)
                {
                    cmd.CommandText = sb.ToString();
                    cmd.ExecuteNonQuery();
                }
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                result.IsError = true;
                result.Error = ex;
            }
            finally
            {
                // Completion is reported in finally, so a failed batch still ends with 100 percent
                // alongside the error in the Result.
                pui.PctComplete = 100;
                progUpdate?.Invoke(pui);
            }

            return result;
        }

        #endregion
    }
}
