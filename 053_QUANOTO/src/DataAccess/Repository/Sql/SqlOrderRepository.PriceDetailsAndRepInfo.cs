/*
 * Provides SQLite data access for order-related tables: unit price details of an order detail,
 * per-user order detail and order header configurations, rep order info records (including a sync
 * against CRM contact records), forecastable flags and order status update times. All statements
 * run on the shared _dbConn connection. Methods that take a DbTransaction begin their own when
 * given null. In that case they call SaveChanges after the work and RollbackChanges (or Rollback)
 * on an exception; with a caller's transaction, finishing it is left to the caller. Results come
 * back in a DBResult whose ResultCode carries a row count or a new Id, or -1 after an exception.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.CRMModels.Models;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Extensions;
using QUANOTO.FeatureStrings;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace QUANOTO.DataAccess.Repository.Sql
{
    public partial class SqlOrderRepository : SqlRepository, IOrderRepository
    {
        /// <summary>
        /// Inserts every UnitPriceDetail through one reused parameterised command and writes each
        /// new row Id back onto its item. ResultCode ends as the number of rows inserted: a list of
        /// 3 gives 3, with all three Ids set. A null or empty list opens no transaction and returns
        /// the default DBResult with Result unset.
        /// </summary>
        public DBResult AddUnitPriceDetails(List<UnitPriceDetail> updList, DbTransaction transaction = null)
        {
            DBResult result = new DBResult();
            // newTrans records whether this method owns the transaction. SaveChanges and
            // RollbackChanges are called only in that case, so a caller that passes its own
            // transaction keeps control of finishing it.
            bool newTrans = transaction == null;
            try
            {
                if (updList != null && updList.Count > 0)
                {
                    // The transaction is begun only after the empty check, so an empty call
                    // touches nothing.
                    if (newTrans) { transaction = BeginTransaction(); }
                    using (DbCommand cmd = _dbConn.CreateCommand())
                    {
                        cmd.Transaction = transaction;
                        var sb = new StringBuilder();
                        sb.AppendLine("insert into UnitPriceDetail (Type, Option, Category, OptionDescription, CategoryDescription, OptionPrice, OrderDetailId)");
                        sb.AppendLine("values (:Type, :Option, :Category, :OptionDescription, :CategoryDescription, :OptionPrice, :OrderDetailId);");
                        // The trailing select returns the rowid SQLite assigned to the insert in
                        // the same execution, and ExecuteScalar below reads it.
                        sb.AppendLine("select last_insert_rowid();");
                        cmd.CommandText = sb.ToString();
                        cmd.Transaction = transaction;

                        // Parameters are created once and only their Values change per item, so
                        // one command text serves every row.
                        var Type = cmd.CreateParameter();
                        Type.ParameterName = "Type";
                        Type.DbType = System.Data.DbType.String;
                        cmd.Parameters.Add(Type);
                        var Option = cmd.CreateParameter();
                        Option.ParameterName = "Option";
                        Option.DbType = System.Data.DbType.String;
                        cmd.Parameters.Add(Option);
                        var Category = cmd.CreateParameter();
                        Category.ParameterName = "Category";
                        Category.DbType = System.Data.DbType.String;
                        cmd.Parameters.Add(Category);
                        var OptionDescription = cmd.CreateParameter();
                        OptionDescription.ParameterName = "OptionDescription";
                        OptionDescription.DbType = System.Data.DbType.String;
                        cmd.Parameters.Add(OptionDescription);
                        var CategoryDescription = cmd.CreateParameter();
                        CategoryDescription.ParameterName = "CategoryDescription";
                        CategoryDescription.DbType = System.Data.DbType.String;
                        cmd.Parameters.Add(CategoryDescription);
                        var OptionPrice = cmd.CreateParameter();
                        OptionPrice.ParameterName = "OptionPrice";
                        OptionPrice.DbType = System.Data.DbType.Decimal;
                        cmd.Parameters.Add(OptionPrice);
                        var OrderDetailId = cmd.CreateParameter();
                        OrderDetailId.ParameterName = "OrderDetailId";
                        OrderDetailId.DbType = System.Data.DbType.Int64;
                        cmd.Parameters.Add(OrderDetailId);

                        // If any insert throws, the catch sets ResultCode to -1 and rolls back
                        // when this method owns the transaction. Items processed before the
                        // failure keep the Ids already written onto them.
                        foreach (var upd in updList)
                        {
                            Type.Value = upd.Type;
                            Option.Value = upd.Option;
                            Category.Value = upd.Category;
                            OptionDescription.Value = upd.OptionDescription;
                            CategoryDescription.Value = upd.CategoryDescription;
                            OptionPrice.Value = upd.OptionPrice;
                            OrderDetailId.Value = upd.OrderDetailId;
                            upd.Id = Convert.ToInt64(cmd.ExecuteScalar());
                            result.ResultCode += 1;
                        }
                        if (newTrans) { SaveChanges(); }
                        // Result is the same list instance the caller passed in, now with every Id
                        // filled.
                        result.Result = updList;
                    }
                }
            }
            catch (Exception ex)
            {
                // On failure Result holds the exception and Message is the ERROR constant rather
                // than the exception text.
                if (newTrans) { RollbackChanges(); }
                result.Result = ex;
                result.ResultCode = -1;
                result.Message = ERROR;
            }
            return result;
        }

        /// <summary>
        /// Reads all UnitPriceDetail rows of one order detail, and ResultCode is their count (0
        /// when none exist). On failure Message carries the exception text and Result is left
        /// unset.
        /// </summary>
        public DBResult GetUnitPriceDetails(long orderDetailId)
        {
            DBResult result = new DBResult();
            try
            {
                var updList = GetEntities<UnitPriceDetail>($"where OrderDetailId = {orderDetailId}");
                result.Result = updList;
                result.ResultCode = updList.Count;
                result.Message = SUCCESS;
            }
            catch (Exception ex)
            {
                result.ResultCode = -1;
                result.Message = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Deletes rows by Id one at a time and sums the affected counts, so Ids that match nothing
        /// add 0. For example, [5, 6, 99] with no row 99 gives 2. A null list throws inside the try
        /// and yields -1; an empty list yields 0 with SUCCESS.
        /// </summary>
        public DBResult DeleteUnitPriceDetails(List<long> updIdList, DbTransaction transaction = null)
        {
            DBResult result = new DBResult();
            bool newTrans = transaction == null;
            try
            {
                if (newTrans) { transaction = BeginTransaction(); }
                using (var cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = "delete from UnitPriceDetail where Id = :Id";
                    // The cast needs the transaction to be a SqliteTransaction. Any other
                    // DbTransaction type raises InvalidCastException, which the catch turns into
                    // -1.
                    cmd.Transaction = (SqliteTransaction)transaction;
                    var Id = cmd.CreateParameter();
                    Id.ParameterName = "Id";
                    Id.DbType = System.Data.DbType.Int64;
                    cmd.Parameters.Add(Id);
                    foreach (var id in updIdList)
                    {
                        Id.Value = id;
                        result.ResultCode += cmd.ExecuteNonQuery();
                    }
                    if (newTrans) { SaveChanges(); }
                    result.Message = SUCCESS;
                }
            }
            catch (Exception ex)
            {
                if (newTrans) { RollbackChanges(); }
                result.ResultCode = -1;
                result.Result = ex;
                result.Message = ERROR;
            }
            return result;
        }

        /// <summary>
        /// Removes every price detail of one order detail in a single statement. ResultCode is the
        /// number of rows deleted, and 0 is a normal result when none existed.
        /// </summary>
        public DBResult DeleteUnitPriceDetailsForOrderDetail(long orderDetailId, DbTransaction transaction = null)
        {
            DBResult result = new DBResult();
            bool newTrans = transaction == null;
            try
            {
                if (newTrans) { transaction = BeginTransaction(); }
                using (var cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = "delete from UnitPriceDetail where OrderDetailId = :OrderDetailId";
                    cmd.Transaction = (SqliteTransaction)transaction;
                    var OrderDetailId = cmd.CreateParameter();
                    OrderDetailId.ParameterName = "OrderDetailId";
                    OrderDetailId.DbType = System.Data.DbType.Int64;
                    cmd.Parameters.Add(OrderDetailId);
                    OrderDetailId.Value = orderDetailId;
                    result.ResultCode = cmd.ExecuteNonQuery();
                    if (newTrans) { SaveChanges(); }
                    result.Message = SUCCESS;
                }
            }
            catch (Exception ex)
            {
                if (newTrans) { RollbackChanges(); }
                result.ResultCode = -1;
                result.Result = ex;
                result.Message = ERROR;
            }
            return result;
        }

        /// <summary>
        /// Updates one record with the statement CreateUpdateCommand builds from the object.
        /// ResultCode is the number of rows affected, so 0 means no row had that key. A null
        /// argument returns the untouched DBResult without opening a transaction.
        /// </summary>
        public DBResult UpdateUnitPriceDetail(UnitPriceDetail upd, DbTransaction transaction = null)
        {
            DBResult result = new();
            bool newTrans = transaction == null;
            try
            {
                if (upd != null)
                {
                    if (newTrans) { transaction = BeginTransaction(); }
                    var cmd = CreateUpdateCommand(upd);
                    // The command must join the transaction before it executes so its change is
                    // saved or rolled back with the rest.
                    cmd.Transaction = transaction;
                    var numUpd = cmd.ExecuteNonQuery();
                    if (newTrans) { SaveChanges(); }
                    result.ResultCode = numUpd;
                    result.Result = upd;
                }
            }
            catch (Exception ex)
            {
                if (newTrans) { RollbackChanges(); }
                result.Result = ex;
                result.ResultCode = -1;
                result.Message = ERROR;
            }
            return result;
        }

        /// <summary>
        /// Updates each item by Id, overwriting every column from the object, including
        /// OrderDetailId, so an item can be moved to another order detail. ResultCode is the summed
        /// affected count: 3 items where one Id has no row gives 2.
        /// </summary>
        public DBResult UpdateUnitPriceDetails(List<UnitPriceDetail> updList, DbTransaction transaction = null)
        {
            DBResult result = new DBResult();
            bool newTrans = transaction == null;
            try
            {
                if (updList != null && updList.Count > 0)
                {
                    if (newTrans) { transaction = BeginTransaction(); }
                    using (DbCommand cmd = _dbConn.CreateCommand())
                    {
                        cmd.Transaction = transaction;
                        var sb = new StringBuilder();
                        sb.AppendLine("update UnitPriceDetail");
                        sb.AppendLine("set Type = :Type, Option = :Option, Category = :Category,");
                        sb.AppendLine("OptionDescription = :OptionDescription, CategoryDescription = :CategoryDescription,");
                        sb.AppendLine("OptionPrice = :OptionPrice, OrderDetailId = :OrderDetailId");
                        sb.AppendLine("where Id = :Id");
                        cmd.CommandText = sb.ToString();
                        cmd.Transaction = transaction;

                        var Type = cmd.CreateParameter();
                        Type.ParameterName = "Type";
                        Type.DbType = System.Data.DbType.String;
                        cmd.Parameters.Add(Type);
                        var Option = cmd.CreateParameter();
                        Option.ParameterName = "Option";
                        Option.DbType = System.Data.DbType.String;
                        cmd.Parameters.Add(Option);
                        var Category = cmd.CreateParameter();
                        Category.ParameterName = "Category";
                        Category.DbType = System.Data.DbType.String;
                        cmd.Parameters.Add(Category);
                        var OptionDescription = cmd.CreateParameter();
                        OptionDescription.ParameterName = "OptionDescription";
                        OptionDescription.DbType = System.Data.DbType.String;
                        cmd.Parameters.Add(OptionDescription);
                        var CategoryDescription = cmd.CreateParameter();
                        CategoryDescription.ParameterName = "CategoryDescription";
                        CategoryDescription.DbType = System.Data.DbType.String;
                        cmd.Parameters.Add(CategoryDescription);
                        var OptionPrice = cmd.CreateParameter();
                        OptionPrice.ParameterName = "OptionPrice";
                        OptionPrice.DbType = System.Data.DbType.Decimal;
                        cmd.Parameters.Add(OptionPrice);
                        var OrderDetailId = cmd.CreateParameter();
                        OrderDetailId.ParameterName = "OrderDetailId";
                        OrderDetailId.DbType = System.Data.DbType.Int64;
                        cmd.Parameters.Add(OrderDetailId);
                        // Id is bound only in the where clause; it selects the row and is never
                        // changed.
                        var Id = cmd.CreateParameter();
                        Id.ParameterName = "Id";
                        Id.DbType = System.Data.DbType.Int64;
                        cmd.Parameters.Add(Id);

                        foreach (var upd in updList)
                        {
                            Type.Value = upd.Type;
                            Option.Value = upd.Option;
                            Category.Value = upd.Category;
                            OptionDescription.Value = upd.OptionDescription;
                            CategoryDescription.Value = upd.CategoryDescription;
                            OptionPrice.Value = upd.OptionPrice;
                            OrderDetailId.Value = upd.OrderDetailId;
                            Id.Value = upd.Id;
                            result.ResultCode += cmd.ExecuteNonQuery();
                        }
                        if (newTrans) { SaveChanges(); }
                        result.Result = updList;
                    }
                }
            }
            catch (Exception ex)
            {
                if (newTrans) { RollbackChanges(); }
                result.Result = ex;
                result.ResultCode = -1;
                result.Message = ERROR;
            }
            return result;
        }

        /// <summary>
        /// Inserts an entity into the database based on the specified entity type and handles transactions based
        /// using them or not.
        /// </summary>
        /// <param name="odc">The <see cref="UserOrdDtlConfig"/> entity to insert.</param>
        /// <param name="transaction">An optional database transaction. If <see langword="null"/>, a new transaction is created.</param>
        /// <returns>A <see cref="DBResult"/> containing the result of the operation.</returns>
        public DBResult AddUserOrdDtlConfig(UserOrdDtlConfig odc, DbTransaction transaction = null)
        {
            // Starts as SUCCESS with code 0. A null odc returns this unchanged without opening a
            // transaction.
            var result = new DBResult(0, SUCCESS);

            bool newTrans = transaction == null;

            try
            {
                if (odc != null)
                {
                    if (newTrans) { transaction = BeginTransaction(); }
                    // The static base-class helper builds the insert from the connection and
                    // entity, and ExecuteScalar's value converted with ToLong becomes the new Id.
                    DbCommand cmd = SqlRepository.CreateInsertCommand(_dbConn, odc, false);
                    // The Id is written onto odc before SaveChanges. If SaveChanges throws, odc
                    // keeps that Id while the result reports -1.
                    odc.Id = cmd.ExecuteScalar().ToLong();
                    if (newTrans) { SaveChanges(); }
                    result.ResultCode = odc.Id;
                    result.Result = odc;
                }

            }
            catch (Exception ex)
            {
                if (newTrans) { RollbackChanges(); }
                result.Result = ex;
                result.ResultCode = -1;
                // Message is the ERROR constant here, while the header config and rep order info
                // methods put the exception text there.
                result.Message = ERROR;
            }

            return result;
        }

        /// <summary>
        /// Updates an existing database record based on the provided <see cref="UserOrdDtlConfig"/> object and
        /// handles using transactions either external or internal.
        /// </summary>
        /// <param name="odc">The <see cref="UserOrdDtlConfig"/> object containing the updated data.</param>
        /// <param name="transaction">An optional database transaction. If <see langword="null"/>, a new transaction is created.</param>
        /// <returns>A <see cref="DBResult"/> containing the result of the operation.</returns>
        public DBResult UpdateUserOrdDtlConfig(UserOrdDtlConfig odc, DbTransaction transaction)
        {
            // transaction has no default here, so every caller passes it explicitly: null to let
            // this method open and save its own.
            DBResult dbResult = new();
            bool newTrans = transaction == null;
            // A null odc skips everything and returns the default DBResult.
            if (odc != null)
            {
                try
                {
                    if (newTrans) { transaction = BeginTransaction(); }
                    var sb = new StringBuilder();
                    sb.AppendLine("update UserOrdDtlConfig ");
                    // The names p0 to p5 map in order to the values bound below. p5 is the Id that
                    // selects the row, which itself is not updated.
                    sb.AppendLine("set ItemNo=:p0, OrderDetailGUID=:p1, UserOrdDtlConfigGUID=:p2, IsHeatAirflowSynced=:p3, PriceVersion=:p4");
                    sb.AppendLine("where Id = :p5");
                    var cmd = _dbConn.CreateCommand();
                    cmd.CommandText = sb.ToString();
                    cmd.Transaction = transaction;

                    var p0 = cmd.CreateParameter();
                    p0.ParameterName = "p0";
                    p0.Value = odc.ItemNo;
                    p0.DbType = System.Data.DbType.Int64;
                    cmd.Parameters.Add(p0);

                    var p1 = cmd.CreateParameter();
                    p1.ParameterName = "p1";
                    // Both GUID strings pass through CheckNull before binding.
                    p1.Value = CheckNull(odc.OrderDetailGUID);
                    p1.DbType = System.Data.DbType.String;
                    cmd.Parameters.Add(p1);

                    var p2 = cmd.CreateParameter();
                    p2.ParameterName = "p2";
                    p2.Value = CheckNull(odc.UserOrdDtlConfigGUID);
                    p2.DbType = System.Data.DbType.String;
                    cmd.Parameters.Add(p2);

                    var p3 = cmd.CreateParameter();
                    p3.ParameterName = "p3";
                    // The flag IsHeatAirflowSynced is bound as an Int32 value.
                    p3.Value = odc.IsHeatAirflowSynced;
                    p3.DbType = System.Data.DbType.Int32;
                    cmd.Parameters.Add(p3);

                    var p4 = cmd.CreateParameter();
                    p4.ParameterName = "p4";
                    p4.Value = odc.PriceVersion;
                    p4.DbType = System.Data.DbType.Decimal;
                    cmd.Parameters.Add(p4);

                    var p5 = cmd.CreateParameter();
                    p5.ParameterName = "p5";
                    p5.Value = odc.Id;
                    p5.DbType = System.Data.DbType.Int64;
                    cmd.Parameters.Add(p5);

                    // ResultCode is the number of rows updated, 0 when no row has odc.Id.
                    dbResult.ResultCode = cmd.ExecuteNonQuery();
                    if (newTrans) { SaveChanges(); }
                    dbResult.Result = odc;
                    dbResult.Message = SUCCESS;
                }
                catch (Exception ex)
                {
                    if (newTrans) { RollbackChanges(); }
                    dbResult.ResultCode = -1;
                    dbResult.Message = ex.Message;
                    dbResult.Result = ex;
                }
            }
            return dbResult;
        }

        /// <summary>
        /// Adds a new configuration for a user order header to the database based on the specified entity type
        /// and returns the result of the operation.
        /// and handles transactions based
        /// using them or not.
        /// </summary>
        /// <param name="ohc">The <see cref="UserOrdHdrConfig"/> entity to insert.</param>
        /// <param name="transaction">An optional database transaction. If <see langword="null"/>, a new transaction is created.</param>
        /// <returns>A <see cref="DBResult"/> containing the result of the operation.</returns>
        public DBResult AddUserOrdHdrConfig(UserOrdHdrConfig ohc, DbTransaction transaction = null)
        {
            // A null ohc returns this default DBResult without a transaction.
            var result = new DBResult();

            bool newTrans = transaction == null;

            if (ohc != null)
            {
                try
                {
                    if (newTrans) { transaction = BeginTransaction(); }
                    DbCommand cmd = SqlRepository.CreateInsertCommand(_dbConn, ohc, false);
                    // The new Id is held in ResultCode first and copied onto ohc.Id only after
                    // SaveChanges returns, so a failure during insert or save leaves ohc.Id as it
                    // was.
                    result.ResultCode = cmd.ExecuteScalar().ToLong();
                    if (newTrans) { SaveChanges(); }
                    ohc.Id = result.ResultCode;
                    result.Result = ohc;
                    result.Message = SUCCESS;
                }
                catch (Exception ex)
                {
                    if (newTrans) { RollbackChanges(); }
                    result.ResultCode = -1;
                    result.Message = ex.Message;
                    result.Result = ex;
                }
            }

            return result;
        }

        /// <summary>
        /// Updates an existing user order header configuration in the database and handles transactions based
        /// using them or not.
        /// </summary>
        /// <param name="ohc">The <see cref="UserOrdHdrConfig"/> object containing the updated configuration data.</param>
        /// <param name="transaction">An optional database transaction. If <see langword="null"/>, a new transaction is created.</param>
        /// <returns>A <see cref="DBResult"/> containing the result of the update operation.</returns>
        public DBResult UpdateUserOrdHdrConfig(UserOrdHdrConfig ohc, DbTransaction transaction = null)

        {
            // Starts as SUCCESS with code 0; a null ohc returns that unchanged.
            DBResult result = new(0, SUCCESS);

            bool newTrans = transaction == null;

            if (ohc != null)
            {
                try
                {
                    if (newTrans) { transaction = BeginTransaction(); }
                    // CreateUpdateCommand builds the update statement from the ohc object.
                    var cmd = CreateUpdateCommand(ohc);
                    // ResultCode is the number of rows updated.
                    result.ResultCode = cmd.ExecuteNonQuery();
                    if (newTrans) { SaveChanges(); }
                    result.Result = ohc;
                }
                catch (Exception ex)
                {
                    // The failure path calls Rollback on the transaction variable itself, guarded
                    // by the null-conditional, instead of RollbackChanges, and only when this
                    // method began it.
                    if (newTrans) { transaction?.Rollback(); }
                    result.ResultCode = -1;
                    result.Message = ex.Message;
                    result.Result = ex;
                }
            }

            return result;
        }

        /// <summary>
        /// Retrieves a  <see cref="DBResult"/> that holds the result of retrieving all of the rep order info types from the database.
        /// </summary>
        /// <returns>A <see cref="DBResult"/> object containing the result of the operation.</returns>
        public DBResult GetRepOrderInfoTypes()
        {
            // Loads the whole RepOrderInfoType table, and ResultCode is the number of rows
            // returned.
            DBResult response = new(0, SUCCESS);
            try
            {
                response.Result = GetEntities<RepOrderInfoType>();
                // The list is read back from Result with an as cast to get its Count.
                response.ResultCode = (response.Result as List<RepOrderInfoType>).Count;
            }
            catch (Exception ex)
            {
                response.Result = ex;
                response.ResultCode = -1;
                response.Message = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Retrieves a  <see cref="DBResult"/> that holds the result of retrieving RepOrderInfo related to the specified OrderHeader record from the database.
        /// </summary>
        /// <returns>A <see cref="DBResult"/> object containing the result of the operation.</returns>
        public DBResult GetRepOrderInfosForOH(long jobId)
        {
            // Loads every RepOrderInfo whose JobID equals jobId; ResultCode is their count, 0 when
            // the job has none.
            DBResult response = new(0, SUCCESS);
            try
            {
                response.Result = GetEntities<RepOrderInfo>($"where JobID = {jobId}");
                response.ResultCode = (response.Result as List<RepOrderInfo>).Count;
            }
            catch (Exception ex)
            {
                response.Result = ex;
                response.ResultCode = -1;
                response.Message = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Deletes a RepOrderInfo record from the database base on ID and transaction status.
        /// </summary>
        /// <param name="repOrderInfoId">The unique identifier of the RepOrderInfo entity to delete.</param>
        /// <param name="transaction">An optional database transaction to use for the operation.</param>
        /// <returns>A <see cref="DBResult"/> containing the result of the operation.</returns>
        public DBResult DeleteRepOrderInfo(long repOrderInfoId, DbTransaction transaction = null)
        {
            // A transaction is begun here when none is passed, and is then committed or rolled
            // back by this method.
            DBResult result = new DBResult(0, SUCCESS);
            bool newTrans = transaction == null;
            try
            {
                if (newTrans) { transaction = BeginTransaction(); }
                using (var cmd = _dbConn.CreateCommand())
                {
                    // The Id is a long formatted straight into the statement. ResultCode becomes
                    // the rows deleted, 0 when no row had that Id.
                    cmd.CommandText = $"delete from RepOrderInfo where Id = {repOrderInfoId}";
                    cmd.Transaction = transaction;
                    result.ResultCode = cmd.ExecuteNonQuery();
                    if (newTrans) { SaveChanges(); }
                }
            }
            catch (Exception ex)
            {
                if (newTrans) { RollbackChanges(); }
                result.ResultCode = -1;
                result.Message = ex.Message;
                result.Result = ex;
            }
            return result;
        }

        /// <summary>
        /// Inserts or updates a RepOrderInfo record into the database and handles transactions based
        /// using them or not.
        /// </summary>
        /// <param name="repOrderInfo">The RepOrderInfo to add or update.</param>
        /// <param name="transaction">An optional database transaction. If <see langword="null"/>, a new transaction is created.</param>
        /// <returns>A <see cref="DBResult"/> containing the result of the operation, including the assigned or updated target record ID.</returns>
        public DBResult AddRepOrderInfo(RepOrderInfo repOrderInfo, DbTransaction transaction = null)
        {
            // Only an insert is issued here, with no check for an existing row; changes to a
            // stored record go through UpdateRepOrderInfo. ResultCode is the new Id, or 0 with
            // SUCCESS for a null argument.
            var result = new DBResult(0, SUCCESS);
            bool newTrans = transaction == null;

            if (repOrderInfo != null)
            {
                try
                {
                    if (newTrans) { transaction = BeginTransaction(); }
                    DbCommand cmd = SqlRepository.CreateInsertCommand(_dbConn, repOrderInfo, false);
                    // The Id is set on the object before SaveChanges, so it stays there even if
                    // the save then fails.
                    repOrderInfo.Id = cmd.ExecuteScalar().ToLong();
                    if (newTrans) { SaveChanges(); }
                    result.ResultCode = repOrderInfo.Id;
                    result.Result = repOrderInfo;
                }
                catch (Exception ex)
                {
                    if (newTrans) { RollbackChanges(); }
                    result.ResultCode = -1;
                    result.Message = ex.Message;
                    result.Result = ex;
                }
            }

            return result;
        }

        /// <summary>
        /// Updates one RepOrderInfo with the statement CreateUpdateCommand builds, and ResultCode
        /// is the number of rows affected. When called with a caller's transaction, an exception is
        /// caught here and reported only in the returned DBResult; rollback is left to that caller.
        /// </summary>
        public DBResult UpdateRepOrderInfo(RepOrderInfo repOrderInfo, DbTransaction transaction = null)
        {
            DBResult result = new DBResult(0, SUCCESS);
            if (repOrderInfo != null)
            {
                // newTrans is decided inside the null check, so a null argument never begins a
                // transaction.
                bool newTrans = transaction == null;
                try
                {
                    if (newTrans) { transaction = BeginTransaction(); }
                    var cmd = CreateUpdateCommand(repOrderInfo);
                    cmd.Transaction = transaction;
                    result.ResultCode = cmd.ExecuteNonQuery();
                    if (newTrans) { SaveChanges(); }
                    result.Result = repOrderInfo;
                    result.Message = SUCCESS;
                }
                catch (Exception ex)
                {
                    if (newTrans) { RollbackChanges(); }
                    result.ResultCode = -1;
                    result.Message = ex.Message;
                    result.Result = ex;
                }
            }

            return result;
        }

        /// <summary>
        /// Updates list of RepOrderInfo records from the database based on matching ClientID values for email values
        /// that are the same in the database vs the crm and handles transactions based
        /// using them or not.
        /// </summary>
        public DBResult UpdateRepOrderInfoBasedOnClientID(List<ContactRecord> contactRecords, DbTransaction transaction = null)
        {
            DBResult result = new DBResult(0, SUCCESS);
            // All RepOrderInfo rows are loaded before the try, so an exception from this read
            // reaches the caller directly instead of becoming a -1 result.
            List<RepOrderInfo> repOrders = GetEntities<RepOrderInfo>();
            if (repOrders != null)
            {
                bool newTrans = transaction == null;
                try
                {
                    //if there is a repOrder ClientID in the rop null and there is a contact record that matches on email then insert clientID

                    if (newTrans) { transaction = BeginTransaction(); }
                    // Pass one covers rows with no ClientID. Each takes the ContactId of the first
                    // contact whose EmailAddress equals its ContactEmail under ordinary string
                    // equality. A row with ContactEmail a@x and a contact 12 with a@x gets
                    // ClientID 12.
                    List<RepOrderInfo> ropsIncompleteData = repOrders.Where(r => r.ClientID == null).ToList();
                    if (ropsIncompleteData.Count > 0)
                    {
                        foreach (RepOrderInfo roi in ropsIncompleteData)
                        {
                            var cContact = contactRecords.FirstOrDefault(c => c.EmailAddress == roi.ContactEmail);
                            if (cContact != null)
                            {
                                roi.ClientID = cContact.ContactId;
                                // The DBResult of each call is not read. An exception inside
                                // UpdateRepOrderInfo is caught there, so the loop continues and
                                // this method still reports SUCCESS.
                                UpdateRepOrderInfo(roi, transaction);
                            }
                        }
                    }

                    // Pass two is evaluated after pass one, so rows that just received a ClientID
                    // are checked too. A row is picked when a contact with the same ContactId has
                    // a different email, or an account number that, through ToIntNull, differs
                    // from AccountID. For example, ClientID 7 with a@x against contact 7 with b@x
                    // is picked.
                    List<RepOrderInfo> ropsCompleteData = repOrders.Where(r => r.ClientID != null && contactRecords.FirstOrDefault(c => c.ContactId == r.ClientID && (c.EmailAddress != r.ContactEmail || c.RepFirmRecord.AccountNumber.ToIntNull() != r.AccountID)) != null).ToList();
                    if (ropsCompleteData.Count > 0)
                    {
                        foreach (RepOrderInfo roi in ropsCompleteData)
                        {
                            var matchingContacts = contactRecords.Where(c => c.ContactId == roi.ClientID).ToList();
                            
                            if (matchingContacts.Any())
                            {
                                // Every contact sharing that ContactId is applied in turn, each
                                // followed by its own update, so with duplicates the last
                                // contact's values remain. The account number is converted with
                                // ToInt32 here, not with the ToIntNull used in the filter.
                                foreach (var cContact in matchingContacts)
                                {
                                    roi.ContactEmail = cContact.EmailAddress;
                                    roi.AccountID = cContact.RepFirmRecord.AccountNumber.ToInt32();
                                    roi.CompanyName = cContact.RepFirmRecord.Name;
                                    roi.RepNumber = cContact.RepFirmRecord.RepNumber;

                                    UpdateRepOrderInfo(roi, transaction);
                                }
                            }
                        }
                    }

                    // On success ResultCode stays 0; it does not count the rows updated.
                    if (newTrans) { SaveChanges(); }
                    result.Message = SUCCESS;
                }
                catch (Exception ex)
                {
                    if (newTrans) { RollbackChanges(); }
                    result.ResultCode = -1;
                    result.Message = ex.Message;
                    result.Result = ex;
                }
            }
            return result;
        }

        /// <summary>
        /// Runs synchronously. It loads all order headers through GetAllOrderHeaders(true, "") and
        /// keeps only those with at least one ForecastableOHs entry.
        /// </summary>
        public List<OrderHeader> GetAllSelectedForForecastableAsync()
        {
            var selected = GetAllOrderHeaders(true, "").Data<List<OrderHeader>>().Where(oh => oh.ForecastableOHs.Count > 0).ToList();
            // Prunes the loaded objects in place: each scenario drops order details that have no
            // ForecastableODs entry. A kept header whose scenario has detail A flagged and detail
            // B not flagged comes back with only A.
            selected.ForEach(oh => oh.JobScenarios.ForEach(js => js.OrderDetails.RemoveAll(od => od.ForecastableODs.Count == 0)));
            return selected;
        }

        /// <summary>
        /// Deleting first means this call leaves one ForecastableOH row for the job, with
        /// IsForecastable = 1. The delete and insert run as separate statements with no shared
        /// transaction, so if the insert fails the old rows are already gone. InsertEntity's
        /// DBResult is returned.
        /// </summary>
        public DBResult AddForecastableOH(long orderHeaderId)
        {
            DeleteForecastableOH(orderHeaderId);
            return InsertEntity(new ForecastableOH { JobID = orderHeaderId, IsForecastable = 1 });
        }

        public void DeleteForecastableOH(long orderHeaderId)
        {
            // Removes every ForecastableOH row of the job; nothing is returned to show how many.
            ExecuteNonQuery($"delete from ForecastableOH where JobId = {orderHeaderId}");
        }

        public void AddForecastableOD(long orderDetailId)
        {
            // Same delete-then-insert pattern as the header flag. InsertEntity's result is
            // discarded, so the caller gets no sign of success or failure.
            DeleteForecastableOD(orderDetailId);
            InsertEntity(new ForecastableOD { OrderDetailId = orderDetailId });
        }

        public void DeleteForecastableOD(long orderDetailId)
        {
            ExecuteNonQuery($"delete from ForecastableOD where OrderDetailId = {orderDetailId}");
        }

        /// <summary>
        /// Reads at most one OrderStatusUpdateTime row for a job. A jobId of 0 or less runs no
        /// query and returns the default DBResult. A found row gives ResultCode 1 with the object
        /// in Result; no row leaves Result unset.
        /// </summary>
        public DBResult GetOrderStatusUpdateTime(long jobId)
        {
            DBResult result = new DBResult();
            bool needToRun = false;
            var sb = new StringBuilder();
            DbCommand cmd = null;
            try
            {
                // cmd is always null at this point, so a command is always created.
                if (cmd is null) { cmd = _dbConn.CreateCommand(); }
                if (jobId > 0)
                {
                    sb.AppendLine("select * from OrderStatusUpdateTime ");
                    sb.AppendLine($"where JobId = {jobId}");
                    cmd.CommandText = sb.ToString();
                    needToRun = true;
                }
                if (needToRun)
                {
                    // The reader is disposed after reading, and only its first row is ever looked
                    // at.
                    using (DbDataReader rdr = cmd.ExecuteReader())
                    {
                        if (rdr.Read())
                        {
                            // Columns are read by position from select *, so the table's column
                            // order must be Id, JobId, UpdatedDate. Another order or type makes a
                            // Get call throw, which is reported as -1.
                            result.Result = new OrderStatusUpdateTime
                            {
                                Id = rdr.GetInt64(0),
                                JobId = rdr.GetInt64(1),
                                UpdatedDate = rdr.GetDateTime(2),
                            };
                            result.ResultCode = 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                result.ResultCode = -1;
                result.Result = ex;
                result.Message = ex.Message;
            }
            return result;
        }


    }
}
