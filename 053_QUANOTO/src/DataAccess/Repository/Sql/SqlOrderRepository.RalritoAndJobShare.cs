/*
 * Stores and reads order-status timestamps, RALRITO unit rows tied to order details, and job-share
 * order mappings, and hands out the ordered list of data update delegates. Most write methods
 * share one transaction pattern: with no DbTransaction passed they open their own, call
 * SaveChanges on success and RollbackChanges on failure, while a caller's transaction is left for
 * the caller to finish. Results come back in a DBResult whose ResultCode is a new Id, a row count
 * or -1, with the exception placed in Result on failure. Adding a RALRITO unit from a scenario
 * inserts the OrderDetail first, then the RALRITO row holding its Id and GUID, then its
 * completeness error, all on one transaction.
 */
using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.UnitData;
using QUANOTO.Domain.Delegates;
using QUANOTO.Extensions;
using QUANOTO.Models.Ecat32Db;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Dynamic;
using System.Linq;
using System.Text;
using System.Text.Json;
using static System.Formats.Asn1.AsnWriter;

namespace QUANOTO.DataAccess.Repository.Sql
{
    public partial class SqlOrderRepository : SqlRepository, IOrderRepository
    {
        /// <summary>
        /// Four fixed labels; static readonly only stops the array reference from being replaced,
        /// so its elements could still be overwritten by code in this class.
        /// </summary>
        private static readonly string[] _nonUnits = new string[] { "Accessory", "Adder", "Curb", "Custom Line Item" };

        /// <summary>
        /// Inserts one status timestamp row and writes the new Id back onto osut. A null osut
        /// returns a default DBResult without touching the database. On failure ResultCode is -1
        /// and Message is the ERROR constant rather than the exception text, unlike the RALRITO and
        /// job-share methods.
        /// </summary>
        public DBResult AddOrderStatusUpdateTime(OrderStatusUpdateTime osut, DbTransaction? transaction = null)
        {
            DBResult result = new DBResult();
            // A null transaction means this method owns it: it begins, commits and rolls back on
            // its own; otherwise all three are left to the caller.
            bool useTransaction = transaction == null;

            if (osut is not null)
            {
                try
                {
                    if (useTransaction)
                    {
                        transaction = BeginTransaction();
                    }

                    DbCommand cmd = SqlRepository.CreateInsertCommand(_dbConn, osut);
                    cmd.Transaction = transaction;

                    // The insert command's scalar is the new row Id, which becomes both osut.Id
                    // and the ResultCode.
                    osut.Id = cmd.ExecuteScalar().ToLong();

                    if (useTransaction)
                    {
                        SaveChanges();
                    }

                    result.ResultCode = osut.Id;
                    result.Result = osut;
                    result.Message = SUCCESS;
                }
                catch (Exception ex)
                {
                    if (useTransaction)
                    {
                        RollbackChanges();
                    }

                    result.ResultCode = -1;
                    result.Message = ERROR;
                    result.Result = ex;
                }
            }

            return result;
        }

        /// <summary>
        /// Removes every OrderStatusUpdateTime row for the job, not only one, and runs outside any
        /// transaction; the DBResult is whatever ExecuteNonQuery returns.
        /// </summary>
        public DBResult DeleteOrderStatusUpdateTime(long jobId)
        {
            return ExecuteNonQuery($"delete from OrderStatusUpdateTime where JobId = {jobId}", null);
        }

        /// <summary>
        /// Same ownership rule as the add: a null transaction is opened, committed or rolled back
        /// here; a passed one is only enlisted.
        /// </summary>
        public DBResult UpdateOrderStatusUpdateTime(OrderStatusUpdateTime osut, DbTransaction? transaction = null)
        {
            DBResult result = new DBResult();
            bool useTransaction = transaction == null;

            if (osut is not null)
            {
                try
                {
                    if (useTransaction)
                    {
                        transaction = BeginTransaction();
                    }

                    DbCommand cmd = CreateUpdateCommand(osut);
                    cmd.Transaction = transaction;

                    // ResultCode is the affected row count, so 0 means no row was changed and is
                    // still reported with the SUCCESS message.
                    result.ResultCode = cmd.ExecuteNonQuery();

                    if (useTransaction)
                    {
                        SaveChanges();
                    }

                    result.Result = osut;
                    result.Message = SUCCESS;
                }
                catch (Exception ex)
                {
                    if (useTransaction)
                    {
                        RollbackChanges();
                    }

                    result.ResultCode = -1;
                    result.Message = ERROR;
                    result.Result = ex;
                }
            }

            return result;
        }

        /// <summary>
        /// Returns status timestamps whose UpdatedDate falls on or before the calendar day thirty
        /// days ago. Message is not set on success, and ResultCode is the number of rows found, 0
        /// when none qualify.
        /// </summary>
        public DBResult GetOrderStatusUpdateTimesOverThirtyDays()
        {
            DBResult result = new DBResult();

            try
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("select * from OrderStatusUpdateTime");
                // DATE() drops the time of day on both sides, so any row from exactly thirty days
                // back is included whatever its hour; SQLite evaluates 'now' in UTC.
                sb.AppendLine("where DATE(UpdatedDate) <= DATE(DATETIME('now', '-30 day'));");

                DbCommand cmd = _dbConn.CreateCommand();
                cmd.CommandText = sb.ToString();
                // Columns are read by position, so this relies on select * returning Id, JobId and
                // UpdatedDate as the first three columns in that order.
                using (var rdr = cmd.ExecuteReader())
                {
                    List<OrderStatusUpdateTime> times = new List<OrderStatusUpdateTime>();
                    while (rdr.Read())
                    {
                        times.Add(
                            new OrderStatusUpdateTime
                            {
                                Id = rdr.GetInt64(0),
                                JobId = rdr.GetInt64(1),
                                UpdatedDate = rdr.GetDateTime(2)
                            });
                    }

                    result.Result = times;
                    result.ResultCode = times.Count;
                }
            }
            catch (Exception ex)
            {
                result.Result = ex;
                result.ResultCode = -1;
                result.Message = ex.Message;
            }

            return result;
        }

        /// <summary>
        /// Builds a new list on every call, in the fixed order the delegates are added here; a new
        /// step belongs at the position where it must run relative to the others.
        /// </summary>
        public List<UpdateDataDelegate> GetUpdateProcesses()
        {
            List<UpdateDataDelegate> processes = new List<UpdateDataDelegate>();

            processes.Add(new UpdateDataDelegate(ApplyUpdate353A));
            processes.Add(new UpdateDataDelegate(ApplyUpdate353B));
            processes.Add(new UpdateDataDelegate(ApplyUpdate353C));

            processes.Add(new UpdateDataDelegate(ApplyUpdate354A));
            processes.Add(new UpdateDataDelegate(ApplyUpdate354C));
            processes.Add(new UpdateDataDelegate(ApplyUpdate354E));

            processes.Add(new UpdateDataDelegate(ApplyUpdate355A));
            processes.Add(new UpdateDataDelegate(ApplyUpdate355B));

            processes.Add(new UpdateDataDelegate(ApplyUpdate357));
            processes.Add(new UpdateDataDelegate(ApplyUpdate358));
            processes.Add(new UpdateDataDelegate(ApplyUpdate359));

            processes.Add(new UpdateDataDelegate(ApplyUpdate361A));
            processes.Add(new UpdateDataDelegate(ApplyUpdate361B));

            processes.Add(new UpdateDataDelegate(ApplyUpdate362A));

            processes.Add(new UpdateDataDelegate(ApplyUpdate364A));
            processes.Add(new UpdateDataDelegate(ApplyUpdate364B));
            processes.Add(new UpdateDataDelegate(ApplyUpdate364C));

            processes.Add(new UpdateDataDelegate(ApplyUpdateRalritoA));
            processes.Add(new UpdateDataDelegate(ApplyUpdateRalritoB));
            processes.Add(new UpdateDataDelegate(ApplyUpdateRalritoC));
            processes.Add(new UpdateDataDelegate(ApplyUpdateRalritoD));
            processes.Add(new UpdateDataDelegate(ApplyUpdateJobSharingA));
            processes.Add(new UpdateDataDelegate(ApplyUpdateUnitPriceDetail));

            return processes;
        }

        #region RALRITO
        /// <summary>
        /// Builds the RALRITO insert with positional parameters p1 to p8 matching the column list; the
        /// trailing select returns the new row Id for ExecuteScalar.
        /// </summary>
        private DbCommand CreateRalritoUnitInsertCommand(RalritoUnitDetail ralritoUnit)
        {
            // SQLite accepts the colon-prefixed names; the insert yields no result set, so the
            // value ExecuteScalar returns comes from last_insert_rowid in the same connection.
            string sql = @"insert into RalritoUnitDetail(UnitTag, UnitQuantity, UnitListPrice, WintadsVersion, WintadsData, UnitSelected, OrderDetailId, OrderDetailGUID)
                           values(:p1, :p2, :p3, :p4, :p5, :p6, :p7, :p8);
                           select last_insert_rowid();";

            DbCommand cmd = _dbConn.CreateCommand();
            cmd.CommandText = sql;

            DbParameter p1 = cmd.CreateParameter();
            p1.ParameterName = "p1";
            p1.DbType = System.Data.DbType.String;
            p1.Value = ralritoUnit.UnitTag;

            DbParameter p2 = cmd.CreateParameter();
            p2.ParameterName = "p2";
            p2.DbType = System.Data.DbType.Int32;
            p2.Value = ralritoUnit.UnitQuantity;

            DbParameter p3 = cmd.CreateParameter();
            p3.ParameterName = "p3";
            // UnitListPrice is sent as a double here, while OrderDetail keeps the price as decimal
            // through the casts in the methods below.
            p3.DbType = System.Data.DbType.Double;
            p3.Value = ralritoUnit.UnitListPrice;

            DbParameter p4 = cmd.CreateParameter();
            p4.ParameterName = "p4";
            p4.DbType = System.Data.DbType.String;
            p4.Value = ralritoUnit.WintadsVersion;

            DbParameter p5 = cmd.CreateParameter();
            p5.ParameterName = "p5";
            p5.DbType = System.Data.DbType.Binary;
            p5.Value = ralritoUnit.WintadsData;

            DbParameter p6 = cmd.CreateParameter();
            p6.ParameterName = "p6";
            p6.DbType = System.Data.DbType.Boolean;
            p6.Value = ralritoUnit.UnitSelected;

            DbParameter p7 = cmd.CreateParameter();
            p7.ParameterName = "p7";
            p7.DbType = System.Data.DbType.Int64;
            p7.Value = ralritoUnit.OrderDetailId;

            DbParameter p8 = cmd.CreateParameter();
            p8.ParameterName = "p8";
            p8.DbType = System.Data.DbType.String;
            p8.Value = ralritoUnit.OrderDetailGUID;


            // Parameters bind by name, so each name here must match its placeholder in the SQL
            // text; renaming one side alone breaks the insert.
            cmd.Parameters.Add(p1);
            cmd.Parameters.Add(p2);
            cmd.Parameters.Add(p3);
            cmd.Parameters.Add(p4);
            cmd.Parameters.Add(p5);
            cmd.Parameters.Add(p6);
            cmd.Parameters.Add(p7);
            cmd.Parameters.Add(p8);

            return cmd;
        }

        /// <summary>
        /// Adds a RALRITO row for an order detail that already exists, then refreshes its errors in
        /// the same transaction.
        /// </summary>
        public DBResult AddRalritoUnit(RalritoUnitDetail ralritoUnit, DbTransaction? transaction = null)
        {
            // A null ralritoUnit returns a default DBResult and nothing is written.
            DBResult result = new DBResult();
            bool useTransaction = transaction == null;

            if (ralritoUnit is not null)
            {
                try
                {
                    if (useTransaction)
                    {
                        transaction = BeginTransaction();
                    }

                    DbCommand cmd = CreateRalritoUnitInsertCommand(ralritoUnit);
                    cmd.Transaction = transaction;

                    // The new RALRITO Id is stored on the unit before the error step, though
                    // errors are keyed by the order detail's Id, not this one.
                    ralritoUnit.Id = cmd.ExecuteScalar().ToLong();

                    // Errors are written against ralritoUnit.OrderDetail, so that property must be
                    // set before this overload is called.
                    UpdateRalritoUnitErrors(ralritoUnit, ralritoUnit.OrderDetail, transaction);

                    if (useTransaction)
                    {
                        SaveChanges();
                    }

                    // On success ResultCode is the new RALRITO Id; on failure it is -1 with the
                    // exception text in Message.
                    result.ResultCode = ralritoUnit.Id;
                    result.Result = ralritoUnit;
                    result.Message = SUCCESS;
                }
                catch (Exception ex)
                {
                    if (useTransaction)
                    {
                        RollbackChanges();
                    }


                    result.ResultCode = -1;
                    result.Message = ex.Message;
                    result.Result = ex;
                }
            }

            return result;
        }

        /// <summary>
        /// Creates the order detail for the scenario and then the RALRITO row linked to it, all in one
        /// transaction unless the caller passes one.
        /// </summary>
        public DBResult AddRalritoUnit(RalritoUnitDetail ralritoUnit, JobScenario scenario, DbTransaction? transaction = null)
        {
            // scenario is dereferenced inside the try, so a null scenario ends in a rollback and a
            // -1 result rather than an exception to the caller.
            DBResult result = new DBResult();
            bool useTransaction = transaction == null;

            if (ralritoUnit is not null)
            {
                try
                {
                    if (useTransaction)
                    {
                        transaction = BeginTransaction();
                    }

                    // ListTotal is price times quantity in decimal: a unit at 1250.5 with quantity
                    // 3 gives 3751.5. A double too large for decimal makes the cast throw, which
                    // lands in the catch.
                    OrderDetail ordDtl = new OrderDetail()
                    {
                        ProductDesc = ralritoUnit.ProductDesc,
                        Tag = ralritoUnit.UnitTag,
                        OrdQty = ralritoUnit.UnitQuantity,
                        ListPrice = (decimal)ralritoUnit.UnitListPrice,
                        ListTotal = (decimal)ralritoUnit.UnitListPrice * (decimal)ralritoUnit.UnitQuantity,
                        Altitude = ralritoUnit.Altitude,
                        Unit_Type = ralritoUnit.UnitType,
                        PriorityIndex = this.GetNextPriorityIndex(scenario.Id),
                        JobScenarioId = scenario.Id,
                        UnitInputSourceId = GetEntity<UnitInputSource>("where InputSource = 'RALRITO'", null).Id
                    };

                    // Priority index and input source are read before the insert, so the new
                    // detail is placed after the scenario's existing lines and tagged with the
                    // RALRITO input source row.
                    DbCommand findCmd = BuildInsertOrdDtlCommand(_dbConn, ordDtl);
                    // The command joins the same transaction as the later RALRITO insert and error
                    // writes, so a failure in any of them rolls back the OrderDetail too when this
                    // method owns the transaction.
                    findCmd.Transaction = transaction;

                    // The new OrderDetail row must exist first because the RALRITO row stores its Id
                    // and GUID; if the insert returns no positive Id, the RALRITO row is not written
                    // and the method still reports success with Id left as it was.
                    long orderDetaildId = (long)findCmd.ExecuteScalar();

                    if (orderDetaildId > 0)
                    {
                        ordDtl.Id = orderDetaildId;
                        ralritoUnit.OrderDetailId = orderDetaildId;
                        ralritoUnit.OrderDetailGUID = ordDtl.OrderDetailGUID;

                        // The same variable is reused for the RALRITO insert; it is built after
                        // OrderDetailId and OrderDetailGUID are set so those values go into p7 and
                        // p8.
                        findCmd = CreateRalritoUnitInsertCommand(ralritoUnit);
                        findCmd.Transaction = transaction;

                        ralritoUnit.Id = findCmd.ExecuteScalar().ToLong();

                        // Attaching the detail lets callers read it from the returned unit without
                        // another query.
                        ralritoUnit.OrderDetail = ordDtl;

                        UpdateRalritoUnitErrors(ralritoUnit, ordDtl, transaction);
                    }


                        // Committed only when this method opened the transaction; with a caller's
                        // transaction nothing is final until the caller commits.
                        if (useTransaction)
                    {
                        SaveChanges();
                    }

                    result.ResultCode = ralritoUnit.Id;
                    result.Result = ralritoUnit;
                    result.Message = SUCCESS;
                }
                catch (Exception ex)
                {
                    if (useTransaction)
                    {
                        RollbackChanges();
                    }

                    result.ResultCode = -1;
                    result.Message = ex.Message;
                    result.Result = ex;
                }
            }

            return result;
        }

        public DBResult AddWintadsData(IList<byte> data)
        {
            DBResult result = new DBResult();

            return result;
        }

        /// <summary>
        /// ResultCode is the count of RALRITO unit input types, or -1 on failure.
        /// </summary>
        public DBResult GetRalritoUnitTypes()
        {
            DBResult result = new DBResult();

            try
            {
                result.Result = GetEntities<UnitInputType>("where UnitInputSourceId = (select Id from UnitInputSource where InputSource = 'RALRITO')");

                result.Message = SUCCESS;
                result.ResultCode = (result.Result as List<UnitInputType>).Count;
            }
            catch (Exception ex)
            {
                result.ResultCode = -1;
                result.Message = ex.Message;
                result.Result = ex;
            }

            return result;
        }

        public DBResult DeleteRalritoUnit(long orderDtlId, DbTransaction? transaction = null)
        {
            DBResult result = new DBResult();

            return result;
        }

        /// <summary>
        /// Rewrites the RALRITO row and its OrderDetail, recomputes the scenario's header total and
        /// refreshes the completeness error, in that order, on one transaction. Result is left
        /// unset on success.
        /// </summary>
        public DBResult UpdateRalritoUnit(RalritoUnitDetail ralritoUnit, DbTransaction? transaction = null)
        {
            DBResult result = new DBResult();

            bool useTransaction = transaction == null;

            if (ralritoUnit is not null)
            {
                try
                {
                    if (useTransaction)
                    {
                        transaction = BeginTransaction();
                    }

                    DbCommand command = CreateUpdateCommand(ralritoUnit);
                    command.Transaction = transaction;

                    // rsCount adds both updates' row counts, so 2 means both rows changed; 1 or 0
                    // is still reported as success.
                    int rsCount = command.ExecuteNonQuery();

                    // A missing OrderDetail leaves ordDtl null, and the next line throws into the
                    // catch, rolling back the RALRITO update as well.
                    OrderDetail ordDtl = GetEntity<OrderDetail>(ralritoUnit.OrderDetailId);
                    ordDtl.Tag = ralritoUnit.UnitTag;
                    ordDtl.OrdQty = ralritoUnit.UnitQuantity;
                    ordDtl.Altitude = ralritoUnit.Altitude;
                    ordDtl.ListPrice = (decimal)ralritoUnit.UnitListPrice;
                    // The order detail is reloaded from its own Id and its tag, quantity, altitude
                    // and price are copied from the RALRITO unit, so both rows stay in step inside
                    // the same transaction.
                    ordDtl.ListTotal = ordDtl.ListPrice * ordDtl.OrdQty;

                    command = CreateUpdateCommand(ordDtl);
                    command.Transaction = transaction;

                    // The detail is written before the header total is recomputed so that the
                    // total can reflect the new ListTotal.
                    rsCount += command.ExecuteNonQuery();

                    result.ResultCode = rsCount;
                    result.Message = SUCCESS;

                    // Uses the JobScenario held on the reloaded detail to choose which header
                    // total to recompute.
                    UpdateOrderHeaderListTotal(ordDtl.JobScenario, transaction);

                    UpdateRalritoUnitErrors(ralritoUnit, ordDtl, transaction);

                    if (useTransaction)
                    {
                        SaveChanges();
                    }

                }
                catch (Exception ex)
                {
                    if (useTransaction)
                    {
                        RollbackChanges();
                    }


                    result.ResultCode = -1;
                    result.Message = ex.Message;
                    result.Result = ex;
                }
            }

            return result;
        }

        /// <summary>
        /// Sets or clears the completeness error for a RALRITO unit: an unselected unit adds error 12,
        /// a selected one removes the UnitIncomplete error. Runs inside the caller's transaction
        /// and never commits on its own.
        /// </summary>
        private void UpdateRalritoUnitErrors(RalritoUnitDetail ralritoUnit, OrderDetail ordDtl, DbTransaction transaction)
        {
            // Exactly one of the two lists gets an entry, so each call either adds error 12 or
            // clears UnitIncomplete, never both.
            Dictionary<int, string> errors = new Dictionary<int, string>();
            List<OrderDetailErrorType> clears = new List<OrderDetailErrorType>();

            if (!ralritoUnit.UnitSelected)
            {
                errors.Add(12, "Unit is not fully selected for RALRITO");
            }
            else
            {
                clears.Add(OrderDetailErrorType.UnitIncomplete);
            }

            if (errors.Count > 0)
            {
                AddOrderDetailError(ordDtl.Id, errors, transaction);
            }

            if (clears.Count > 0)
            {
                // The collection expression builds a one-element list, so only this order detail's
                // errors are cleared.
                RemoveOrderDetailErrors(new List<long>([ordDtl.Id]), clears, transaction);
            }
        }

        #endregion

        #region Job Share

        /// <summary>
        /// Passing sql as null asks for every mapping; ResultCode is the count, and failures are
        /// logged as well as returned.
        /// </summary>
        public DBResult GetJobShareOrderMappings()
        {
            DBResult result = new DBResult(0, SUCCESS, null);

            try
            {
                result.Result = GetEntities<JobShareOrderMapping>(sql: null);
                result.ResultCode = ((List<JobShareOrderMapping>)result.Result).Count;
            }
            catch (Exception ex)
            {
                result.Result = ex;
                result.ResultCode = -1;
                result.Message = ex.Message;
                _logger?.LogError(ex, "[SqlOrderRepository.GetJobShareOrderMappings]");
            }
            
            return result;
        }

        /// <summary>
        /// ResultCode is 1 when a mapping was found and 0 when none, with Message SUCCESS in both
        /// cases.
        /// </summary>
        public DBResult GetJobShareOrderMappingByJobId(long jobId)
        {
            DBResult result = new DBResult(0, SUCCESS, null);

            try
            {
                result.Result = GetEntity<JobShareOrderMapping>(sql: $"WHERE JobId = {jobId}");
                result.ResultCode = result.Result is null ? 0 : 1;
            }
            catch (Exception ex)
            {
                result.Result = ex;
                result.ResultCode = -1;
                result.Message = ex.Message;
                _logger?.LogError(ex, "[SqlOrderRepository.GetJobShareOrderMappingByJobId]");
            }
            
            return result;
        }

        /// <summary>
        /// The guid check and BeginTransaction run before the try, so a blank JobShareGuid, a null
        /// mapping or a failed transaction start throws to the caller instead of returning -1.
        /// </summary>
        public DBResult AddJobShareOrderMapping(JobShareOrderMapping mapping, DbTransaction? transaction = null)
        {
            ArgumentException.ThrowIfNullOrWhiteSpace(mapping.JobShareGuid);

            bool shouldSave = transaction is null;

            if (shouldSave) transaction = BeginTransaction();

            var result = new DBResult(0, SUCCESS, null);

            try
            {
                // The two timestamps come from separate UtcNow calls, so CreatedDate and
                // ModifiedDate can differ by a tick of the clock.
                mapping.CreatedDate = DateTime.UtcNow.DateTimeToUnixTimeStamp();
                mapping.ModifiedDate = DateTime.UtcNow.DateTimeToUnixTimeStamp();
                DbCommand cmd = CreateInsertCommand(_dbConn, mapping);
                cmd.Transaction = transaction;
                // The insert's scalar becomes the mapping's Id and later the ResultCode.
                mapping.Id = cmd.ExecuteScalar().ToLong();

                if (shouldSave) SaveChanges();

                result.ResultCode = mapping.Id;
                result.Result = mapping;
                result.Message = SUCCESS;
            }
            catch (Exception ex)
            {
                if (shouldSave) RollbackChanges();
                _logger?.LogError(ex, "[SqlOrderRepository.AddJobShareOrderMapping]");
                result.Message = ex.Message;
                result.Result = ex;
                result.ResultCode = -1;
            }

            return result;
        }

        /// <summary>
        /// Only ModifiedDate is stamped; CreatedDate is written back as the mapping already holds
        /// it. The guid check again throws before any transaction is opened.
        /// </summary>
        public DBResult UpdateJobShareOrderMapping(JobShareOrderMapping mapping, DbTransaction? transaction = null)
        {
            ArgumentException.ThrowIfNullOrWhiteSpace(mapping.JobShareGuid);

            DBResult result = new DBResult(0, SUCCESS, null);

            bool shouldSave = transaction is null;

            if (shouldSave) transaction = BeginTransaction();

            try
            {
                mapping.ModifiedDate = DateTime.UtcNow.DateTimeToUnixTimeStamp();
                DbCommand command = CreateUpdateCommand(mapping);
                command.Transaction = transaction;

                result.ResultCode = command.ExecuteNonQuery();
                result.Result = mapping;
                result.Message = SUCCESS;

                // The commit comes after the result is filled, so a failing SaveChanges sends
                // control to the catch, which overwrites the result with -1.
                if (shouldSave) SaveChanges();
            }
            catch (Exception ex)
            {
                if (shouldSave) RollbackChanges();
                _logger?.LogError(ex, "[SqlOrderRepository.UpdateJobShareOrderMapping]");
                result.Message = ex.Message;
                result.Result = ex;
                result.ResultCode = -1;
            }
            
            return result;
        }

        /// <summary>
        /// ResultCode is the number of rows removed, 0 when no mapping has that Id, and the message
        /// stays SUCCESS either way.
        /// </summary>
        public DBResult DeleteJobShareOrderMappingById(long mappingId, DbTransaction? transaction = null)
        {
            DBResult result = new DBResult(0, SUCCESS, null);

            bool shouldSave = transaction is null;

            if (shouldSave) transaction = BeginTransaction();

            try
            {
                using DbCommand command = _dbConn.CreateCommand();
                command.Transaction = transaction;

                command.CommandText = @"
                    DELETE FROM JobShareOrderMapping WHERE Id = @MappingId;";

                // The Id is passed as a parameter named to match @MappingId in the statement text.
                DbParameter idParam = command.CreateParameter();
                idParam.ParameterName = "@MappingId";
                idParam.Value = mappingId;
                command.Parameters.Add(idParam);

                result.ResultCode = command.ExecuteNonQuery();

                if (shouldSave) SaveChanges();
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[SqlOrderRepository.DeleteJobShareOrderMappingById]");
                result.Message = ex.Message;
                result.Result = ex;
                result.ResultCode = -1;
                // The rollback runs after logging; it is skipped when the caller owns the
                // transaction.
                if (shouldSave) RollbackChanges();
            }

            return result;
        }

        /// <summary>
        /// Empties the whole JobShareOrderMapping table; ResultCode is the number of rows removed,
        /// and with a caller's transaction the rows stay until the caller commits.
        /// </summary>
        public DBResult ClearJobShareOrderMappings(DbTransaction? transaction = null)
        {
            DBResult result = new DBResult(0, SUCCESS, null);

            bool shouldSave = transaction is null;

            if (shouldSave) transaction = BeginTransaction();

            try
            {
                using DbCommand command = _dbConn.CreateCommand();
                command.Transaction = transaction;

                command.CommandText = @"
                    DELETE FROM JobShareOrderMapping;";

                result.ResultCode = command.ExecuteNonQuery();

                if (shouldSave) SaveChanges();
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, "[SqlOrderRepository.ClearJobShareOrderMappings]");
                result.Message = ex.Message;
                result.Result = ex;
                result.ResultCode = -1;
                if (shouldSave) RollbackChanges();
            }

            return result;
        }

        #endregion
    }
}
