/*
 * Persists and reads split units and per-unit documents for the order repository, on the shared
 * _dbConn connection. A split unit is stored as two OrderDetail rows, an air handler and a
 * condenser, joined by one SplitUnitDetail row. That row holds both ids, a split system id and a
 * type. AddSplitUnit writes the two details first so their ids can fill the link row, and the
 * readers find a pair from either id. Unit documents are named binary blobs keyed by
 * OrderDetailId; SaveUnitDocument checks for a row with the same name to choose between update and
 * insert. Most writers take an optional transaction: when none is passed they begin one, commit
 * with SaveChanges on success and call RollbackChanges on failure, and when one is passed they
 * leave commit and rollback to the caller.
 */
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.Models.Ecat32Db;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

using static QUANOTO.DataAccess.Repository.Sql.SqlOrderRepository;

namespace QUANOTO.DataAccess.Repository.Sql
{
    public partial class SqlOrderRepository : SqlRepository, IOrderRepository
    {
		/// <summary>
		/// True when an OrderDetailAdder row links this unit detail to this adder; the two ids are
		/// interpolated into the where clause that GetEntity receives.
		/// </summary>
		public bool HasUnitDetailAdder(long unitDtlId, long adderId)
		{
            OrderDetailAdder? unitIdAdderId = GetEntity<OrderDetailAdder>($"where UnitDetailId = {unitDtlId} and AdderId = {adderId}");
            return unitIdAdderId != null;
		}
        /// <summary>
        /// Copies the unit's OrdQty and Multiplier onto the OrderDetail row of each adder linked to
        /// this unit and adder, found through the OrderDetailAdder rows. ResultCode ends as the sum
        /// of rows updated, so two links that each hit one row give 2.
        /// </summary>
        private DBResult UpdateAddersForUnit(OrderDetail ordDtl, long adderId, DbTransaction? transaction = null)
        {
            // Starts at 0 and SUCCESS, so when no link is found nothing runs and the result comes
            // back as success with code 0.
            DBResult result = new DBResult(0, SUCCESS, null);
            bool addTransaction = transaction == null;

            try
            {
                List<OrderDetailAdder> uldAdders = GetEntities<OrderDetailAdder>($"where UnitDetailId = {ordDtl.Id} and AdderId = {adderId}");
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("update OrderDetail");
                sb.AppendLine("set OrdQty = :pOrdQty, Multiplier = :pMultiplier");
                sb.AppendLine("where Id = :pId");

                // A transaction is begun only when at least one link exists, so an empty lookup
                // opens and commits nothing.
                if (uldAdders.Count > 0)
                {
                    if (addTransaction)
                    {
                        transaction = BeginTransaction();
                    }

                    using (DbCommand command = _dbConn.CreateCommand())
                    {
                        command.CommandText = sb.ToString();

                        var qty = command.CreateParameter();
                        qty.ParameterName = "pOrdQty";
                        qty.DbType = DbType.Int32;
                        qty.Value = ordDtl.OrdQty;
                        command.Parameters.Add(qty);

                        var mult = command.CreateParameter();
                        mult.ParameterName = "pMultiplier";
                        mult.DbType = DbType.Decimal;
                        mult.Value = ordDtl.Multiplier;
                        command.Parameters.Add(mult);

                        // The id parameter is added without a value and filled per link inside the
                        // loop, so one prepared command is reused for every adder row.
                        var id = command.CreateParameter();
                        id.ParameterName = "pId";
                        id.DbType = DbType.Int64;
                        command.Parameters.Add(id);

                        foreach (OrderDetailAdder uld in uldAdders)
                        {
                            id.Value = uld.AdderDetailId;
                            // Adds to ResultCode instead of overwriting it, so the code reports
                            // the total across all links.
                            result.ResultCode += command.ExecuteNonQuery();
                        }

                        if (addTransaction)
                        {
                            SaveChanges();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Rolled back only when this method began the transaction; a transaction passed in
                // is left for the caller to undo.
                if (addTransaction)
                {
                    RollbackChanges();
                }

                if (result.Result != ex)
                {
                    result.Result = ex;
                }

                result.Message = ex.Message;
                // Any exception replaces the partial count gathered before the failure with -1.
                result.ResultCode = -1;
            }

            return result;
        }

        #region SplitUnitTables

        /// <summary>
        /// Inserts the air handler and condenser as order details, then the SplitUnitDetail row
        /// linking them. When this method owns the transaction, a failure at any step leaves none
        /// of the three rows. On success Result holds the same splitUnit object with its detail ids
        /// filled in; on failure ResultCode is -1 and Result is the exception. A null splitUnit
        /// returns the new DBResult unchanged.
        /// </summary>
        public DBResult AddSplitUnit(SplitUnit splitUnit, JobScenario jobScenario, DbTransaction? transaction = null)
        {
            DBResult result = new DBResult();
            bool addTransaction = transaction == null;

            if (splitUnit != null)
            {
                long resultCode = 0;

                try
                {
                    if (addTransaction)
                    {
                        transaction = BeginTransaction();
                    }

                    // The returned ResultCode is tested for a negative value before the condenser
                    // is added, so a failed air handler insert skips the condenser.
                    result = AddOrderDetail(new OrderDetailAdderPair(splitUnit.AirHandler), false, transaction);

                    if (result.ResultCode >= 0)
                    {
                        resultCode += result.ResultCode;
                        result = AddOrderDetail(new OrderDetailAdderPair(splitUnit.Condenser), false, transaction);
                    }

                    // If either AddOrderDetail returned a negative code, the link row is skipped
                    // and the failure is thrown into the catch below.
                    if (result.ResultCode >= 0)
                    {
                        resultCode += result.ResultCode;

                        // The ids are read from the two OrderDetail objects after their inserts;
                        // AddSplitUnitDetail rejects the link unless both are above zero.
                        splitUnit.SplitUnitDetail.AHUId = splitUnit.AirHandler.Id;
                        splitUnit.SplitUnitDetail.CUId = splitUnit.Condenser.Id;

                        result = AddSplitUnitDetail(splitUnit.SplitUnitDetail, transaction);

                        // AddSplitUnitDetail reports failure as 0 with the exception in Result
                        // rather than a negative code, so the exception is rethrown here to reach
                        // the rollback path.
                        if (result.Result is Exception ex)
                        {
                            throw ex;
                        }
                    }
                    else
                    {
                        throw result.Result as Exception ?? new Exception(result.Message);
                    }

                    if (addTransaction)
                    {
                        SaveChanges();
                    }

                    // Result is replaced by the split unit itself, while ResultCode is left as the
                    // row count of the link insert.
                    result.Result = splitUnit;
                    result.Message = SUCCESS;
                }
                catch (Exception ex)
                {
                    if (addTransaction)
                    {
                        RollbackChanges();
                    }

                    if (result.Result != ex)
                    {
                        result.Result = ex;
                    }

                    result.Message = ex.Message;
                    result.ResultCode = -1;
                }
            }

            return result;
        }
        /// <summary>
        /// Inserts the link row for an air handler and condenser pair, taking a new split system id
        /// from GetNextSplitId rather than the SplitSysId on suDtl. Both ids must be positive;
        /// otherwise nothing is written and ResultCode is 0 with a message naming what is missing.
        /// A database failure also returns 0, with the exception in Result and the ERROR message,
        /// so callers tell success from failure by Result, not by the code.
        /// </summary>
        public DBResult AddSplitUnitDetail(SplitUnitDetail suDtl, DbTransaction? transaction = null)
        {
            DBResult result = new DBResult();
            bool addTransaction = transaction == null;

            if (suDtl != null && suDtl.AHUId > 0 && suDtl.CUId > 0)
            {
                if (addTransaction)
                {
                    transaction = BeginTransaction();
                }

                using (DbCommand command = this._dbConn.CreateCommand())
                {
                    var ahuId = command.CreateParameter();
                    ahuId.ParameterName = "ahuId";
                    ahuId.DbType = DbType.Int64;
                    ahuId.Value = suDtl.AHUId;
                    command.Parameters.Add(ahuId);

                    var cuId = command.CreateParameter();
                    cuId.ParameterName = "cuId";
                    cuId.DbType = DbType.Int64;
                    cuId.Value = suDtl.CUId;
                    command.Parameters.Add(cuId);

                    var ssId = command.CreateParameter();
                    ssId.ParameterName = "ssId";
                    ssId.DbType = DbType.Int64;
                    // The split system id is drawn at insert time, so the value already on suDtl
                    // is not the one stored.
                    ssId.Value = GetNextSplitId();
                    command.Parameters.Add(ssId);

                    var sutId = command.CreateParameter();
                    sutId.ParameterName = "sutId";
                    sutId.DbType = DbType.Int64;
                    sutId.Value = suDtl.SplitUnitTypeId;
                    command.Parameters.Add(sutId);

                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("insert into SplitUnitDetail(AHUId, CUId, SplitSysId, SplitUnitTypeId)");
                    sb.AppendLine("values(:ahuId, :cuId, :ssId, :sutId)");
                    command.CommandText = sb.ToString();

                    try
                    {
                        // The transaction, begun here or passed in, is cast to SqliteTransaction;
                        // a non-null transaction of another type throws and lands in the catch
                        // below.
                        command.Transaction = (SqliteTransaction?)transaction;
                        result.ResultCode = command.ExecuteNonQuery();

                        if (addTransaction)
                        {
                            SaveChanges();
                        }

                        result.Result = null;
                        result.Message = SUCCESS;
                    }
                    catch (Exception ex)
                    {
                        if (addTransaction)
                        {
                            RollbackChanges();
                        }

                        result.Result = ex;
                        result.Message = ERROR;
                        // Failure is reported with code 0, the same code as the validation branch
                        // below.
                        result.ResultCode = 0;
                    }
                }
            }
            else
            {
                result.ResultCode = 0;
                result.Message = "Split Unit Error: ";

                // Both ids at zero, or no detail at all, is reported as wholly missing data. With
                // only one at zero, that side appends its own text: AHUId 5 with CUId 0 ends with
                // the condensing unit message. A negative id fails the check above but matches
                // neither branch, leaving only the prefix.
                if (suDtl == null ||
                    (suDtl.AHUId == 0 && suDtl.CUId == 0))
                {
                    result.Message += "Missing SplitUnitDetail data";
                }
                else
                {
                    if (suDtl.AHUId == 0)
                    {
                        result.Message += "The air handling unit data is missing";
                    }

                    if (suDtl.CUId == 0)
                    {
                        result.Message += "The condensing unit data is missing";
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Deletes both OrderDetail rows of a pair in one statement, on a command supplied by the
        /// caller, who controls its connection and transaction. Result starts as the two ids, for
        /// example [12, 13], and ResultCode is the number of rows deleted, up to 2 when both exist.
        /// On error Result becomes the exception and ResultCode -1. The SplitUnitDetail row itself
        /// is not touched here.
        /// </summary>
        static DBResult DeleteSplitUnit(SplitUnitDetail sud, DbCommand command)
        {
            var dBResult = new DBResult() { Result = new List<long>() { sud.AHUId, sud.CUId }, ResultCode = 0 };
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("delete from OrderDetail ");
            sb.AppendLine($"where Id in ({sud.AHUId},{sud.CUId})");

            command.CommandText = sb.ToString();

            try
            {
                command.CommandText = sb.ToString();
                dBResult.ResultCode = command.ExecuteNonQuery();
                dBResult.Message = SUCCESS;
            }
            catch (Exception ex)
            {
                dBResult.Message = ERROR;
                dBResult.Result = ex;
                dBResult.ResultCode = -1;
            }
            return dBResult;
        }
        /// <summary>
        /// Expands a set of OrderDetail ids to every id in any split pair containing one of them,
        /// returning both the air handler and condenser ids of each matching link. The union
        /// removes duplicates and the results are ordered ascending, so input [7, 20] with pair (7,
        /// 8) and an unpaired 20 yields [7, 8], and ResultCode is 2. Ids that belong to no pair are
        /// not echoed back. A null or empty input returns an empty list with code 0 and runs no
        /// query.
        /// </summary>
        public DBResult GetSplitPairIds(List<long> odIds, DbConnection? conn = null)
        {
            var dbResult = new DBResult(0, SUCCESS, new List<long>());
            var odIdsDelim = "";
            // Aliases the list already stored in Result, so rows added below appear in the
            // returned DBResult.
            var orderDetailIds = dbResult.Result as List<long>;

            if (odIds?.Count > 0)
            {
                try
                {
                    foreach (var odId in odIds)
                    {
                        odIdsDelim += $"{odId},";
                    }

                    // Strips the trailing comma, so "3,5," becomes "3,5"; the list is non-empty
                    // here, so a comma is present.
                    odIdsDelim = odIdsDelim.Substring(0, odIdsDelim.LastIndexOf(','));
                    // Callers may query on another connection; otherwise the repository's own
                    // connection is used.
                    if (conn == null) conn = _dbConn;

                    var stmt = new StringBuilder();
                    stmt.AppendLine("select AHUId");
                    stmt.AppendLine("from SplitUnitDetail");
                    // The same id list is matched against both columns, so an id found on either
                    // side of a pair selects that pair.
                    stmt.AppendLine($"where AHUId in ({odIdsDelim}) or CUId in ({odIdsDelim})");
                    stmt.AppendLine("union");
                    stmt.AppendLine("select CUId");
                    stmt.AppendLine("from SplitUnitDetail");
                    stmt.AppendLine($"where AHUId in ({odIdsDelim}) or CUId in ({odIdsDelim})");
                    stmt.AppendLine("order by 1");

                    using (var command = conn.CreateCommand())
                    {
                        command.CommandText = stmt.ToString();
                        using var reader = command.ExecuteReader();

                        while (reader.Read())
                        {
                            orderDetailIds.Add(reader.GetInt64(0));
                        }

                        dbResult.ResultCode = orderDetailIds.Count;
                    }
                }
                catch (Exception ex)
                {
                    dbResult.Result = ex;
                    dbResult.Message = ERROR;
                    dbResult.ResultCode = -1;
                }
            }
            return dbResult;
        }
        /// <summary>
        /// Looks up the pair containing dtlId, with both order details and the job scenario loaded,
        /// and wraps it in a SplitUnit built with the given altitude. When no pair contains the id,
        /// Result stays null with ResultCode 0. A lookup failure also gives 0, but with the
        /// exception in Result and the ERROR message.
        /// </summary>
        public DBResult GetSplitUnit(long dtlId, int altitude = 0)
        {
            DBResult dBResult = new DBResult() { Result = null, ResultCode = 0 };

            try
            {
                var suResult = GetSplitUnitDetail(dtlId, true);

                // GetSplitUnitDetail returns errors in Result instead of throwing, so they are
                // rethrown to take this method's error path.
                if (suResult.Result is Exception ex)
                {
                    throw ex;
                }

                var suDtl = suResult.Result as SplitUnitDetail;

                if (suDtl != null)
                {
                    var su = new SplitUnit(altitude, suDtl);
                    dBResult.Result = su;
                    dBResult.ResultCode = 1;
                    dBResult.Message = SUCCESS;
                }
            }
            catch (Exception ex)
            {
                dBResult.Result = ex;
                dBResult.ResultCode = 0;
                dBResult.Message = ERROR;
            }

            return dBResult;
        }
        /// <summary>
        /// Builds a SplitUnit from a link that has already been read. It fetches the air handler
        /// and condenser by id only for sides the new SplitUnit has not already set, then returns
        /// it with ResultCode 1. An exception from either load gives ResultCode -1 with the
        /// exception in Result.
        /// </summary>
        public DBResult GetSplitUnit(SplitUnitDetail sud, int altitude = 0)
        {
            var su = new SplitUnit(altitude, sud);
            DBResult result = new DBResult();

            try
            {
                su.AirHandler ??= GetOrderDetail(sud.AHUId);
                su.Condenser ??= GetOrderDetail(sud.CUId);

                result.ResultCode = 1;
                result.Message = SUCCESS;
                result.Result = su;
            }
            catch(Exception ex)
            {
                result.ResultCode = -1;
                result.Message = ERROR;
                result.Result = ex;
            }

            return result;
        }
        /// <summary>
        /// Reads the link row in which dtlId is either the air handler or the condenser, so passing
        /// either side finds the same pair; only the first row read is used. With fillDetails, both
        /// OrderDetail rows are loaded. ResultCode is 1 when a row is found, 0 with SUCCESS and a
        /// null Result when none is, and -1 on error.
        /// </summary>
        public DBResult GetSplitUnitDetail(long dtlId, bool fillDetails)
        {
            DBResult dBResult = new DBResult(0, SUCCESS, null);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("select AHUId, CUId, SplitSysId, SplitUnitTypeId ");
            sb.AppendLine("from SplitUnitDetail ");
            // One :Id parameter serves both comparisons.
            sb.AppendLine("where AHUId = :Id or CUId = :Id");

            using (DbCommand command = _dbConn.CreateCommand())
            {
                var param = command.CreateParameter();
                param.ParameterName = "Id";
                param.DbType = DbType.Int64;
                param.Value = dtlId;
                command.Parameters.Add(param);

                command.CommandText = sb.ToString();

                try
                {
                    var reader = command.ExecuteReader();

                    if (reader.Read())
                    {
                        dBResult.Result = new SplitUnitDetail(
                            reader.GetInt64(0),
                            reader.GetInt64(1),
                            reader.GetInt64(2),
                            (SplitUnitType)reader.GetInt32(3)
                        );

                        if (fillDetails && dBResult.Result is SplitUnitDetail sud)
                        {
                            sud.AirHandler = GetOrderDetail(sud.AHUId);
                            sud.Condenser = GetOrderDetail(sud.CUId);

                            // The scenario is loaded once from the air handler's JobScenarioId,
                            // and the same instance is attached to both halves.
                            var js = GetEntity<JobScenario>(sud.AirHandler.JobScenarioId);

                            sud.AirHandler.JobScenario = js;
                            sud.Condenser.JobScenario = js;
                        }

                        dBResult.ResultCode = 1;
                        dBResult.Message = SUCCESS;
                    }

                    reader.Close();
                }
                catch (Exception ex)
                {
                    dBResult.Result = ex;
                    dBResult.Message = ERROR;
                    dBResult.ResultCode = -1;
                }
            }

            return dBResult;
        }
        /// <summary>
        /// For an insert, writes the SplitUnitDetail link row for a pair whose OrderDetail rows
        /// already exist, creating the detail with a new split system id when it is absent. It then
        /// recomputes the order header list total for the job scenario. Any other dmlType skips the
        /// insert and only refreshes the total. Result returns the same splitUnit object, and when
        /// this method owns the transaction a failure rolls back both steps.
        /// </summary>
        public DBResult SaveSplitUnit(SplitUnit splitUnit, DMLType dmlType, DbTransaction? transaction = null)
        {
            DBResult dBResult = new DBResult();
            long resultCode = 0;
            bool addTransaction = transaction == null;

            if (splitUnit != null)
            {
                try
                {
                    if (addTransaction)
                    {
                        transaction = BeginTransaction();
                    }

                    if (dmlType == DMLType.Insert)
                    {
                        // A new detail takes its SplitSysId from GetNextSplitId; its
                        // SplitUnitTypeId keeps whatever the parameterless constructor gives.
                        if (splitUnit.SplitUnitDetail == null)
                        {
                            splitUnit.SplitUnitDetail = new SplitUnitDetail()
                            {
                                AHUId = splitUnit.AirHandler.Id,
                                CUId = splitUnit.Condenser.Id,
                                SplitSysId = GetNextSplitId()
                            };
                        }
                        else
                        {
                            // An existing detail is kept, but its ids are brought in line with the
                            // current air handler and condenser, so the inserted link matches the
                            // objects passed in.
                            if (splitUnit.SplitUnitDetail.AHUId != splitUnit.AirHandler.Id)
                            {
                                splitUnit.SplitUnitDetail.AHUId = splitUnit.AirHandler.Id;
                            }

                            if (splitUnit.SplitUnitDetail.CUId != splitUnit.Condenser.Id)
                            {
                                splitUnit.SplitUnitDetail.CUId = splitUnit.Condenser.Id;
                            }
                        }

                        StringBuilder sb = new StringBuilder();
                        sb.AppendLine("insert into SplitUnitDetail (AHUid, CUId, SplitSysId, SplitUnitTypeId)");
                        sb.AppendLine("values (:pAHUId, :pCUId, :pSplitSysId, :pSplitUnitTypeId)");
                        DbCommand command = this._dbConn.CreateCommand();
                        command.Transaction = transaction;
                        command.CommandText = sb.ToString();

                        var ahuid = command.CreateParameter();
                        ahuid.ParameterName = "pAHUId";
                        ahuid.Value = splitUnit.SplitUnitDetail.AHUId;
                        ahuid.DbType = DbType.Int64;
                        command.Parameters.Add(ahuid);
                        var cuid = command.CreateParameter();
                        cuid.ParameterName = "pCUId";
                        cuid.Value = splitUnit.SplitUnitDetail.CUId;
                        cuid.DbType = DbType.Int64;
                        command.Parameters.Add(cuid);
                        var ssid = command.CreateParameter();
                        ssid.ParameterName = "pSplitSysId";
                        ssid.Value = splitUnit.SplitUnitDetail.SplitSysId;
                        ssid.DbType = DbType.Int64;
                        command.Parameters.Add(ssid);
                        var sutid = command.CreateParameter();
                        sutid.ParameterName = "pSplitUnitTypeId";
                        sutid.Value = splitUnit.SplitUnitDetail.SplitUnitTypeId;
                        sutid.DbType = DbType.Int32;
                        command.Parameters.Add(sutid);
                        command.ExecuteNonQuery();
                    }

                    if (dBResult.ResultCode >= 0)
                    {
                        resultCode += dBResult.ResultCode;

                        // UpdateOrderHeaderListTotal returns its error in Result, which is
                        // rethrown so the whole save rolls back.
                        if (UpdateOrderHeaderListTotal(splitUnit.JobScenario, transaction).Result is Exception ex)
                        {
                            throw ex;
                        }
                    }

                    if (addTransaction)
                    {
                        SaveChanges();
                    }

                    dBResult.Message = SUCCESS;
                    dBResult.Result = splitUnit;
                }
                catch (Exception ex)
                {
                    if (addTransaction)
                    {
                        RollbackChanges();
                    }

                    if (dBResult.Result != ex)
                    {
                        dBResult.Result = ex;
                    }

                    dBResult.Message = ex.Message;
                    dBResult.ResultCode = -1;
                }
            }
            return dBResult;
        }
        #endregion

        #region Job Package

        #region Unit Documents
        /// <summary>
        /// Inserts one named document blob for an order detail, with ResultCode set to the inserted
        /// row count. A null document gives -1 with no database work, and a failure gives -1 with
        /// the exception in Result. It does not check for an existing row with the same name;
        /// SaveUnitDocument does that before choosing this method or UpdateUnitDocument.
        /// </summary>
        public DBResult AddUnitDocument(UnitDocument unitDoc, DbTransaction? transaction = null)
        {
            DBResult dBResult = new DBResult();
            bool addTransaction = transaction == null;

            if (unitDoc != null)
            {
                try
                {
                    if (addTransaction)
                    {
                        transaction = BeginTransaction();
                    }

                    using (DbCommand command = _dbConn.CreateCommand())
                    {
                        command.CommandText = "insert into UnitDocument (Name, Document, OrderDetailId) values (:Name, :Document, :OrderDetailId)";
                        command.Transaction = transaction;

                        var name = command.CreateParameter();
                        name.ParameterName = "Name";
                        name.DbType = DbType.String;
                        name.Value = unitDoc.Name;
                        command.Parameters.Add(name);

                        var doc = command.CreateParameter();
                        doc.ParameterName = "Document";
                        doc.DbType = DbType.Binary;
                        doc.Value = unitDoc.Document;
                        command.Parameters.Add(doc);

                        var unitId = command.CreateParameter();
                        unitId.ParameterName = "OrderDetailId";
                        unitId.DbType = DbType.Int64;
                        unitId.Value = unitDoc.OrderDetailId;
                        command.Parameters.Add(unitId);

                        // ResultCode holds the number of rows inserted, 1 for a single-row insert.
                        dBResult.ResultCode = command.ExecuteNonQuery();

                        if (addTransaction)
                        {
                            SaveChanges();
                        }

                        dBResult.Message = SUCCESS;
                    }
                }
                catch (Exception ex)
                {
                    if (addTransaction)
                    {
                        RollbackChanges();
                    }

                    dBResult.ResultCode = -1;
                    dBResult.Result = ex;
                    dBResult.Message = ERROR;
                }
            }
            else
            {
                dBResult.ResultCode = -1;
                dBResult.Message = "Unit document cannot be null.";
            }

            return dBResult;
        }
        /// <summary>
        /// Removes every document stored for the order detail, and ResultCode is the number of rows
        /// deleted. An id with no documents gives 0 with SUCCESS.
        /// </summary>
        public DBResult DeleteUnitDocuments(long orderDetailId, DbTransaction? transaction = null)
        {
            DBResult dBResult = new DBResult();
            bool addTransaction = transaction == null;

            try
            {
                if (addTransaction)
                {
                    transaction = BeginTransaction();
                }

                using (DbCommand command = _dbConn.CreateCommand())
                {
                    command.CommandText = "delete from UnitDocument where OrderDetailId = :OrderDetailId";
                    // Cast to SqliteTransaction, so a transaction of another type passed in throws
                    // and is caught below.
                    command.Transaction = (SqliteTransaction?)transaction;

                    var unitId = command.CreateParameter();
                    unitId.ParameterName = "OrderDetailId";
                    unitId.DbType = DbType.Int64;
                    unitId.Value = orderDetailId;
                    command.Parameters.Add(unitId);

                    dBResult.ResultCode = command.ExecuteNonQuery();

                    if (addTransaction)
                    {
                        SaveChanges();
                    }

                    dBResult.Message = SUCCESS;
                }
            }
            catch (Exception ex)
            {
                if (addTransaction)
                {
                    RollbackChanges();
                }

                dBResult.ResultCode = -1;
                dBResult.Result = ex;
                dBResult.Message = ERROR;
            }

            return dBResult;
        }
        /// <summary>
        /// Returns the order detail's documents as a list in Result, with the count as ResultCode.
        /// On error Result is left unset and only Message carries the exception text.
        /// </summary>
        public DBResult GetUnitDocuments(long orderDetailId)
        {
            DBResult dBResult = new DBResult();

            try
            {
                var results = GetEntities<UnitDocument>($"where OrderDetailId = {orderDetailId}");
                dBResult.Result = results;
                dBResult.ResultCode = results.Count;
                dBResult.Message = SUCCESS;
            }
            catch (Exception ex)
            {
                dBResult.ResultCode = -1;
                dBResult.Message = ex.Message;
            }

            return dBResult;
        }
        /// <summary>
        /// Reports whether a document with this name already exists for the order detail, as Result
        /// true or false and ResultCode 1 or 0, or -1 on error.
        /// </summary>
        public DBResult HasUnitDocument(UnitDocument unitDoc)
        {
            DBResult dBResult = new DBResult();

            try
            {
                // Single quotes are doubled because the name is placed inside a quoted SQL
                // literal, so unit's.pdf becomes unit''s.pdf.
                var safeName = unitDoc.Name?.Replace("'", "''");
                var result = GetEntity<UnitDocument>($"where Name = '{safeName}' and OrderDetailId = {unitDoc.OrderDetailId}");
                dBResult.Result = result == null ? false : true;
                dBResult.ResultCode = result == null ? 0 : 1;
                dBResult.Message = SUCCESS;
            }
            catch (Exception ex)
            {
                dBResult.ResultCode = -1;
                dBResult.Message = ex.Message;
            }

            return dBResult;
        }
        /// <summary>
        /// Stores a document by name for an order detail: the blob of an existing row with the same
        /// name is replaced, otherwise a new row is inserted. A null or empty file name, null or
        /// empty bytes, or an id of zero or less return the new DBResult without touching the
        /// database. The DBResult returned is the one from UpdateUnitDocument or AddUnitDocument,
        /// with Message then set to SUCCESS.
        /// </summary>
        public DBResult SaveUnitDocument(string fileName, byte[] document, long orderDetailId, DbTransaction? transaction = null)
        {
            DBResult dBResult = new DBResult();
            bool addTransaction = transaction == null;

            if (!string.IsNullOrEmpty(fileName) && document != null && document.Length > 0 && orderDetailId > 0)
            {
                try
                {
                    UnitDocument unitDoc = new UnitDocument()
                    {
                        Name = fileName,
                        Document = document,
                        OrderDetailId = orderDetailId
                    };

                    if (addTransaction)
                    {
                        transaction = BeginTransaction();
                    }

                    // The inner calls receive the transaction, so they neither commit nor roll
                    // back; this method does both.
                    if (HasUnitDocument(unitDoc).ResultCode > 0)
                    {
                        // The stored row is loaded so the update's "where Id = :Id" filter
                        // targets its Id.
                        var existing = GetUnitDocuments(orderDetailId).Data<List<UnitDocument>>().First(d => d.Name == fileName);
                        // Only the bytes change; the name and OrderDetailId are written back as
                        // they were stored.
                        existing.Document = document;
                        dBResult = UpdateUnitDocument(existing, transaction);
                    }
                    else
                    {
                        dBResult = AddUnitDocument(unitDoc, transaction);
                    }

                    if (addTransaction)
                    {
                        SaveChanges();
                    }

                    dBResult.Message = SUCCESS;
                }
                catch (Exception ex)
                {
                    if (addTransaction)
                    {
                        RollbackChanges();
                    }

                    dBResult.ResultCode = -1;
                    dBResult.Result = ex;
                    dBResult.Message = ERROR;
                }
            }

            return dBResult;
        }
        /// <summary>
        /// Overwrites the name, blob and order detail id of the row whose Id matches unitDoc.Id.
        /// ResultCode is the number of rows updated, so 0 means no row has that Id. Null input
        /// gives -1 without touching the database.
        /// </summary>
        public DBResult UpdateUnitDocument(UnitDocument unitDoc, DbTransaction? transaction = null)
        {
            DBResult dBResult = new DBResult();
            bool addTransaction = transaction == null;

            if (unitDoc != null)
            {
                try
                {
                    if (addTransaction)
                    {
                        transaction = BeginTransaction();
                    }

                    using (DbCommand command = _dbConn.CreateCommand())
                    {
                        // Every column except Id is rewritten, so all fields on unitDoc must hold
                        // the values meant to be stored.
                        command.CommandText = "update UnitDocument set Name = :Name, Document = :Document, OrderDetailId = :OrderDetailId where Id = :Id";
                        command.Transaction = transaction;

                        var name = command.CreateParameter();
                        name.ParameterName = "Name";
                        name.DbType = DbType.String;
                        name.Value = unitDoc.Name;
                        command.Parameters.Add(name);

                        var doc = command.CreateParameter();
                        doc.ParameterName = "Document";
                        doc.DbType = DbType.Binary;
                        doc.Value = unitDoc.Document;
                        command.Parameters.Add(doc);

                        var unitId = command.CreateParameter();
                        unitId.ParameterName = "OrderDetailId";
                        unitId.DbType = DbType.Int64;
                        unitId.Value = unitDoc.OrderDetailId;
                        command.Parameters.Add(unitId);

                        var id = command.CreateParameter();
                        id.ParameterName = "Id";
                        id.DbType = DbType.Int64;
                        id.Value = unitDoc.Id;
                        command.Parameters.Add(id);

                        dBResult.ResultCode = command.ExecuteNonQuery();

                        if (addTransaction)
                        {
                            SaveChanges();
                        }

                        dBResult.Message = SUCCESS;
                    }
                }
                catch (Exception ex)
                {
                    if (addTransaction)
                    {
                        RollbackChanges();
                    }

                    dBResult.ResultCode = -1;
                    dBResult.Result = ex;
                    dBResult.Message = ERROR;
                }
            }
            else
            {
                dBResult.ResultCode = -1;
                dBResult.Message = "Unit document cannot be null.";
            }

            return dBResult;
        }
        #endregion
        #endregion
    }
}
