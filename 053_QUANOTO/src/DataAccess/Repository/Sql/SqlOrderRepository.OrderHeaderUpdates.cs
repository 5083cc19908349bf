/*
 * Writes order header changes and order detail inserts through the shared connection _dbConn, and
 * checks whether order headers exist in the OrderHeader table. Methods that take a DbTransaction
 * either join the caller's transaction or open their own with BeginTransaction and finish it with
 * SaveChanges or RollbackChanges. This lets nested calls, such as AddOrderDetail calling
 * UpdateOrderHeaderListTotal, share one unit of work. Results come back in DBResult: ResultCode
 * holds affected row counts, a new Id or a failure code, and Result holds the saved entity or the
 * caught exception. A child insert reports failure as an exception in Result, which AddOrderDetail
 * rethrows into its own catch block.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Extensions;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text;

namespace QUANOTO.DataAccess.Repository.Sql
{
    public partial class SqlOrderRepository : SqlRepository, IOrderRepository
    {

        #region Order Methods

        /// <summary>
        /// Saves the header, then the first credit info, status, user config and probability row,
        /// then the status update time, rep order infos and forecastable headers, all on one
        /// transaction. ResultCode adds up the affected rows of every update. A null oh returns
        /// ResultCode 0 with SUCCESS and runs nothing. Any exception sets ResultCode -1, Message
        /// ERROR and puts the exception in Result.
        /// </summary>
        public DBResult UpdateOrderHeader(OrderHeader oh, DbTransaction transaction = null)
        {
            // These starting values are what the caller gets back when oh is null.
            DBResult result = new (0, SUCCESS);
            // beginTransaction is true when this method opened the transaction and so must commit or
            // roll it back. A caller-supplied transaction is only used here.
            bool beginTransaction = transaction == null;

            if (oh != null)
            {
                try
                {
                    if (beginTransaction)
                        transaction = BeginTransaction();

                    DbCommand dbCmd = CreateUpdateCommand(oh);
                    dbCmd.Transaction = transaction;
                    // ResultCode starts as the header's row count and later updates add to it. For
                    // example, a header (1 row), a status (1 row) and two rep infos (2 rows) give
                    // 4.
                    result.ResultCode = dbCmd.ExecuteNonQuery();

                    // Only the first element of each child list is written here; any further
                    // elements in these lists are not saved by this method.
                    if (oh.CreditInfo.Count > 0)
                    {
                        dbCmd = CreateUpdateCommand(oh.CreditInfo.First());
                        dbCmd.Transaction = transaction;
                        result.ResultCode += dbCmd.ExecuteNonQuery();
                    }

                    if (oh.OrderStatus.Count > 0)
                    {
                        dbCmd = CreateUpdateCommand(oh.OrderStatus.First());
                        dbCmd.Transaction = transaction;
                        result.ResultCode += dbCmd.ExecuteNonQuery();
                    }

                    if (oh.UserOrdHdrConfig.Count > 0)
                    {
                        dbCmd = CreateUpdateCommand(oh.UserOrdHdrConfig.First());
                        dbCmd.Transaction = transaction;
                        result.ResultCode += dbCmd.ExecuteNonQuery();
                    }

                    if (oh.OrderProbabilityPercentages.Count > 0)
                    {
                        dbCmd = CreateUpdateCommand(oh.OrderProbabilityPercentages.First());
                        dbCmd.Transaction = transaction;
                        result.ResultCode += dbCmd.ExecuteNonQuery();
                    }

                    // Unlike the lists above, this is a single object, so it is tested for null
                    // rather than for count.
                    if (oh.OrderStatusUpdateTime != null)
                    {
                        dbCmd = CreateUpdateCommand(oh.OrderStatusUpdateTime);
                        dbCmd.Transaction = transaction;
                        result.ResultCode += dbCmd.ExecuteNonQuery();
                    }

                    // i counts rep order infos that took the update path. The first one builds the
                    // update command, and later ones reuse it with only the parameter values
                    // replaced, so one statement runs once per item.
                    int i = 0;
                    foreach (var ri in oh.RepOrderInfos)
                    {
                        // Id 0 marks a rep order info with no stored row. It is inserted through
                        // AddRepOrderInfo in the same transaction, its result is not checked, and
                        // it neither adds to ResultCode nor advances i.
                        if (ri.Id == 0)
                        {
                            AddRepOrderInfo(ri, transaction: transaction);
                        }
                        else
                        {
                            if (i == 0)
                            {
                                dbCmd = CreateUpdateCommand(ri);
                                dbCmd.Transaction = transaction;
                            }
                            else
                            {
                                // dbCmd is the command built for the first updated rep info here,
                                // since i only becomes positive after that branch has run.
                                UpdateCommandParams(dbCmd, ri);
                            }

                            result.ResultCode += dbCmd.ExecuteNonQuery();
                            i++;
                        }
                    }

                    // forecastable orders.
                    i = 0;
                    foreach (var fc in oh.ForecastableOHs)
                    {
                        if (i == 0)
                        {
                            dbCmd = CreateUpdateCommand(fc);
                            dbCmd.Transaction = transaction;
                        }
                        else
                        {
                            UpdateCommandParams(dbCmd, fc);
                        }

                        result.ResultCode += dbCmd.ExecuteNonQuery();
                        i++;
                    }

                    // Commits only when this call opened the transaction; a caller's transaction
                    // is left for the caller to commit.
                    if (beginTransaction)
                    {
                        SaveChanges();
                    }

                    result.Result = oh;
                }
                catch (Exception ex)
                {
                    // Rolls back only a transaction this call opened; a caller's transaction stays
                    // open for the caller to handle.
                    if (beginTransaction)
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
		/// Determines if the given <c>OrderGuid</c> exists within the database.
		/// </summary>
		/// <param name="orderGuid">The order guid.</param>
		/// <returns></returns>
		public bool IsDuplicateOrderGuid(string orderGuid)
		{
			// A null or empty guid returns false without querying.
			bool returnResult = false;

			if (!String.IsNullOrEmpty(orderGuid))
			{
				try
				{
					using (var dbCmd = _dbConn.CreateCommand())
					{
						// The guid goes in as parameter :p0 rather than into the SQL text, and the
						// count is read back as a long.
						dbCmd.CommandText = $"select count(Id) from OrderHeader where OrderGUID = :p0";

						var dbParam = dbCmd.CreateParameter();
						dbParam.ParameterName = ":p0";
						dbParam.Value = orderGuid;
						dbCmd.Parameters.Add(dbParam);

						using (var dataReader = dbCmd.ExecuteReader())
						{
							if (dataReader.Read())
							{
								// A count above zero means at least one header already carries
								// this guid.
								returnResult = (dataReader.GetFieldValue<long>(0) > 0);
							}
						}
					}
				}
				catch (Exception e)
				{
					// Errors are logged and swallowed, so a failed query returns false, the same
					// as a guid that was not found.
					_logger?.LogError(e, "[DataAccess IsDuplicateOrderGuid]");
				}
			}

			return returnResult;
		}

		/// <summary>
		/// Counts headers matching an Id filter when id is 0 or more, and an OrderGUID filter when
		/// guid is non-empty. For example, id 5 with guid "abc" gives "where Id = 5 and OrderGUID =
		/// :p0", and id -1 with the same guid gives "where OrderGUID = :p0".
		/// </summary>
		public bool IsDuplicateOrderHeader(long id, string guid)
		{
			bool returnResult = false;
			StringBuilder sql = new StringBuilder();
			string andClause = "";

			sql.AppendLine($"select count(Id) ");
			sql.AppendLine($"from OrderHeader ");
			sql.AppendLine($"where ");
			
			// A negative id drops the Id condition and leaves andClause empty, so a guid condition
			// then follows "where" directly.
			if (id >= 0)
			{
				// id is a long, so interpolating it places only digits and an optional minus sign
				// into the SQL.
				sql.AppendLine($"Id = {id} ");
				andClause = "and ";
			}
			
			if (!String.IsNullOrEmpty(guid))
			{
				sql.AppendLine($"{andClause}OrderGUID = :p0");
			}

			try
			{
				using (var dbCmd = _dbConn.CreateCommand())
				{
					dbCmd.CommandText = sql.ToString();

					// The parameter is added only when the guid condition was written, keeping the
					// parameters in step with the command text.
					if (!String.IsNullOrEmpty(guid))
					{
						var dbParam = dbCmd.CreateParameter();
						dbParam.ParameterName = ":p0";
						dbParam.Value = guid;
						dbCmd.Parameters.Add(dbParam);
					}

					using (var dataReader = dbCmd.ExecuteReader())
					{
						if (dataReader.Read())
						{
							// This count is read as an int, whereas IsDuplicateOrderGuid reads its
							// count as a long.
							returnResult = (dataReader.GetFieldValue<int>(0) > 0);
						}
					}
				}
			}
			catch (Exception e)
			{
                // Failures are logged and the method returns false.
                _logger?.LogError(e, "[DataAccess IsDuplicateOrderHeader]");
			}

			return returnResult;
		}
        /// <summary>
        /// Updates the order's unit price version.
        /// This method runs a query that gets the lowest price version of the scenario 1 units then updates the order 
        /// header price version with it.
        /// </summary>
        /// <param name="orderId">The order identifier</param>
        /// <returns>the lowest price version for the order</returns>
        public double UpdateOrderHeaderPriceVersion(long orderId)
        {
            double returnValue = 0d;
            StringBuilder sql = new StringBuilder();

            // MIN over no matching rows yields NULL, which COALESCE turns into 0, so an order with
            // no qualifying lines gets PriceVer 0.
            sql.AppendLine("select COALESCE(MIN(uodc.PriceVersion), 0) as PriceVersion ");
            sql.AppendLine("from JobScenario js ");
            // Only details that are neither deleted nor recycled and that belong to this job's
            // scenario 1 take part.
            sql.AppendLine("join OrderDetail od on od.JobScenarioId = js.Id and od.IsDeleted = 0 and od.IsRecycled = 0");
            sql.AppendLine("join UserOrdDtlConfig uodc on uodc.ItemNo = od.Id ");
            // Only lines whose unit input source is QUANOTO count toward the minimum price
            // version.
            sql.AppendLine("join UnitInputSource uis on uis.Id = od.UnitInputSourceId and uis.InputSource in ('QUANOTO')");
            // orderId is matched against JobScenario.JobId here and against OrderHeader.Id in the
            // update below, so the same value serves as both.
            sql.AppendLine($"where js.JobId = {orderId} and js.ScenarioNbr = 1");

            try
            {
                using (var dbCmd = _dbConn.CreateCommand())
                {
                    dbCmd.CommandText = sql.ToString();
                    using (var dataReader = dbCmd.ExecuteReader())
                    {
                        if (dataReader.Read())
                        {
                            returnValue = dataReader.GetFieldValue<double>(0);
                        }
                        // The reader is closed before the same command object runs the update,
                        // because an ADO.NET connection generally cannot run another statement
                        // while a reader is open on it.
                        dataReader.Close();
                    }

                    // InvariantCulture keeps "." as the decimal separator. For example, 2.5 stays
                    // "2.5" rather than becoming "2,5" under a comma culture, which would make the
                    // SQL invalid.
                    dbCmd.CommandText = $"update OrderHeader set PriceVer = {returnValue.ToString(CultureInfo.InvariantCulture)} where Id = {orderId}";
                    // No transaction is attached, so the update runs directly on the connection.
                    dbCmd.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                // On failure the value returned is whatever was read: 0 if the select failed, or
                // the minimum found if only the update failed.
                _logger?.LogError(e, "[DataAccess UpdateOrderHeaderPriceVersion]");
            }

            return returnValue;
        }

        /// <summary>
        /// Updates the order header list total.
        /// </summary>
        /// <param name="scenarioId">The scenario identifier.</param>
        /// <param name="jobId">The job identifier.</param>
        /// <param name="transaction">The transaction.</param>
        /// <returns></returns>
        public DBResult UpdateOrderHeaderListTotal(long scenarioId, long jobId, DbTransaction transaction)
        {
            DBResult result = new(0, SUCCESS);
            StringBuilder sql = new StringBuilder();

            // Both ids must be positive; otherwise the method returns ResultCode 0 with SUCCESS
            // and runs no SQL.
            if (scenarioId > 0 && jobId > 0)
            {
                bool beginTransaction = transaction == null;
                // Sets TotalListPrice to the sum of ListTotal over the scenario's live details.
                // For example, details totalling 100 and 250 give 350, and a scenario with no
                // details gives 0 through COALESCE.
                sql.AppendLine("update OrderHeader ");
                sql.AppendLine("set TotalListPrice = (");
                sql.AppendLine("   select COALESCE(sum(ListTotal), 0) ");
                sql.AppendLine("   from OrderDetail");
                sql.AppendLine("   where JobScenarioId = :pJSId and IsDeleted = 0 and IsRecycled = 0");
                sql.AppendLine(")");
                sql.AppendLine("where Id = :pOHId");

                try
                {
                    if (beginTransaction)
                        transaction = BeginTransaction();

                    var dbCmd = _dbConn.CreateCommand();
                    dbCmd.Transaction = transaction;
                    dbCmd.CommandText = sql.ToString();

                    var dbParam = dbCmd.CreateParameter();
                    dbParam.ParameterName = "pJSId";
                    dbParam.DbType = DbType.Int64;
                    dbParam.Value = scenarioId;
                    dbCmd.Parameters.Add(dbParam);

                    dbParam = dbCmd.CreateParameter();
                    dbParam.ParameterName = "pOHId";
                    dbParam.DbType = DbType.Int64;
                    // jobId is bound to the OrderHeader Id, so the header updated is the one whose
                    // Id equals the job id.
                    dbParam.Value = jobId;
                    dbCmd.Parameters.Add(dbParam);

                    // ResultCode is the number of rows updated: 1 when a header with that Id
                    // exists, 0 when it does not.
                    result.ResultCode = dbCmd.ExecuteNonQuery();
                    if (beginTransaction)
                    {
                        SaveChanges();
                    }

                    result.Message = SUCCESS;
                }
                catch (Exception e)
                {
                    if (beginTransaction)
                    {
                        RollbackChanges();
                    }

                    result.Result = e;
                    // Failure leaves ResultCode at 0, so callers tell failure apart by Message
                    // ERROR or by an exception in Result, as AddOrderDetail does.
                    result.ResultCode = 0;
                    result.Message = ERROR;
                }
            }

            return result;
        }
        /// <summary>
        /// Updates the order header's list price total to match the total list price of the scenario one OrderDetails
        /// </summary>
        /// <param name="scenario">The scenario.</param>
        /// <param name="transaction">The transaction.</param>
        /// <returns></returns>
        public DBResult UpdateOrderHeaderListTotal(JobScenario scenario, DbTransaction transaction)
        {
            DBResult result = new(0, SUCCESS);
            StringBuilder sql = new StringBuilder();

            // Only a primary scenario triggers the update. A null or non-primary scenario returns
            // ResultCode 0 with SUCCESS and runs no SQL.
            if (scenario != null && scenario.IsPrimary)
            {
                bool beginTransaction = transaction == null;
                sql.AppendLine("update OrderHeader ");
                sql.AppendLine("set TotalListPrice = (");
                sql.AppendLine("   select COALESCE(sum(ListTotal), 0) ");
                sql.AppendLine("   from OrderDetail");
                // The scenario's own Id is not used. The subquery finds scenario number 1 of the
                // job, and the single parameter p0 serves as both the job id and the header Id.
                sql.AppendLine("   where JobScenarioId = (select Id from JobScenario where JobId = :p0 and ScenarioNbr = 1) ");
                sql.AppendLine("   and IsDeleted = 0 and IsRecycled = 0");
                sql.AppendLine(")");
                sql.AppendLine("where Id = :p0");

                try
                {
                    if (beginTransaction)
                        transaction = BeginTransaction();

                    var dbCmd = _dbConn.CreateCommand();
                    dbCmd.Transaction = transaction;
                    dbCmd.CommandText = sql.ToString();

                    var dbParam = dbCmd.CreateParameter();
                    dbParam.ParameterName = "p0";
                    dbParam.DbType = DbType.Int64;
                    dbParam.Value = scenario.JobId;
                    dbCmd.Parameters.Add(dbParam);

                    // ResultCode is 1 when the header with the job's id exists, and 0 otherwise.
                    result.ResultCode = dbCmd.ExecuteNonQuery();
                    if (beginTransaction)
                    {
                        SaveChanges();
                    }

                    result.Message = SUCCESS;
                }
                catch (Exception e)
                {
                    if (beginTransaction)
                    {
                        RollbackChanges();
                    }

                    result.Result = e;
                    result.ResultCode = 0;
                    result.Message = ERROR;
                }
            }

            return result;
        }

        #endregion Order Methods

        #region SpecType

        /// <summary>
        /// Retrieves the spec types.
        /// </summary>
        /// <returns></returns>
        public DBResult GetSpecTypes()
        {
            DBResult result = new DBResult(0, SUCCESS);

            try
            {
                result.Result = GetEntities<SpecType>();
                // ResultCode reports how many spec types were loaded; Message stays SUCCESS.
                result.ResultCode = (result.Result as List<SpecType>).Count;
            }
            catch (Exception e)
            {
                result.Result = e;
                result.ResultCode = -1;
                // A failure sets ResultCode to -1, puts the exception text in Message and the
                // exception in Result.
                result.Message = e.Message;
            }

            return result;
        }

        #endregion SpecType

        #region OrderDetail

        /// <summary>
        /// Adds the order detail.
        /// </summary>
        /// <param name="dtlAdderPair">The dtl adder pair.</param>
        /// <param name="calcOrderTotal">if set to <c>true</c> [calculate order total].</param>
        /// <param name="transaction">The transaction.</param>
        /// <returns></returns>
        public DBResult AddOrderDetail(OrderDetailAdderPair dtlAdderPair, bool calcOrderTotal = true, DbTransaction transaction = null)
        {
            // This default result is returned untouched when dtlAdderPair is null.
            DBResult result = new DBResult();
            bool beginTransaction = transaction == null;

            if (dtlAdderPair != null)
            {
                try
                {
                    if (beginTransaction)
                        transaction = BeginTransaction();

                    OrderDetail od = dtlAdderPair.OrderDetail;
                    // When BuildInsertOrdDtlCommand returns null, no insert or child write runs,
                    // and the block below reports od with the Id it already had.
                    DbCommand dbCmd = BuildInsertOrdDtlCommand(this._dbConn, od);
                    if (dbCmd != null)
                    {
                        // The Id from before the insert is kept so split-unit links that still
                        // hold it can be repointed afterwards.
                        long idBeforeInsert = od.Id;

                        dbCmd.Transaction = transaction;
                        // ExecuteScalar returns the new row's Id, which is converted with ToLong
                        // and written into od.Id so every child below links to it.
                        result.ResultCode = dbCmd.ExecuteScalar().ToLong();
                        od.Id = result.ResultCode;

                        UserOrdDtlConfig uodc = od.UserOrdDtlConfig.FirstOrDefault();
                        if (uodc != null)
                        {
                            // The config's Id is cleared, and its ItemNo and OrderDetailGUID are
                            // pointed at the new detail, before it is inserted.
                            uodc.Id = 0;
                            uodc.ItemNo = od.Id;
                            uodc.OrderDetailGUID = od.OrderDetailGUID;
                            // Each child insert overwrites result. An exception in its Result is
                            // rethrown so the catch block handles it and, if this call owns the
                            // transaction, rolls back.
                            result = AddUserOrdDtlConfig(uodc, transaction);
                            if (result.Result is Exception e)
                                throw e;
                        }

                        var upv = od.UnitPerformanceValues.FirstOrDefault();
                        if (upv != null)
                        {
                            upv.OrderDetailID = od.Id;
                            result = AddUnitPerformanceValues(upv, transaction);
                            if (result.Result is Exception e)
                                throw e;
                        }

                        // The null-conditional lets a missing UnitNameplate list skip this step
                        // instead of throwing.
                        var up = od.UnitNameplate?.FirstOrDefault();
                        if (up != null)
                        {
                            up.OrderDetailId = od.Id;
                            result = AddUnitNameplate(up, transaction);
                            if (result.Result is Exception e)
                                throw e;
                        }

                        var uo = od.UnitOption?.FirstOrDefault();
                        if (uo != null)
                        {
                            uo.OrderDetailId = od.Id;
                            result = AddUnitOption(uo, transaction);
                            if (result.Result is Exception e)
                                throw e;
                        }

                        if (od.OrderDetailTags?.Count > 0)
                        {
                            foreach (OrderDetailTag odt in od.OrderDetailTags)
                            {
                                odt.ItemNo = od.Id;
                                result = AddOrderDetailTag(odt, transaction);
                                if (result.Result is Exception e)
                                    throw e;
                            }
                        }

                        // Link fields, plus a GUID where one is missing, are set on every record
                        // first; then all records are inserted in one AddSpecialInfo call.
                        if (od.SpecialInfoRecs?.Count > 0)
                        {
                            foreach (var si in od.SpecialInfoRecs)
                            {
                                si.UnitID = od.Id;
                                si.OrderDetailGUID = od.OrderDetailGUID;
                                si.JobID = od.JobID;
                                si.OrderGUID = od.OrderGUID;
                                if (string.IsNullOrEmpty(si.SpecialInfoGUID))
                                {
                                    si.SpecialInfoGUID = Guid.NewGuid().ToString();
                                }
                            }

                            if (AddSpecialInfo(od.SpecialInfoRecs, transaction).Result is Exception e)
                                throw e;
                        }

						// When the detail was new (idBeforeInsert 0), the split record already points at it
						// through AirHandler or Condenser, whose Id was just set by the insert.
						// Otherwise the split record still holds the old Id, so each matching side
						// is repointed to the new Id. If the other side's object is absent, that
						// side's Id is cleared.
						if (od.SplitUnitDetail != null)
						{
                            if (idBeforeInsert == 0)
                            {
                                if (od.SplitUnitDetail.AirHandler?.Id == od.Id)
                                {
                                    od.SplitUnitDetail.AHUId = od.Id;
                                }
                                if (od.SplitUnitDetail.Condenser?.Id == od.Id)
                                {
                                    od.SplitUnitDetail.CUId = od.Id;
                                }
                            }
                            else
                            {
                                // For example, with an old Id of 40 and a new Id of 57, an AHUId
                                // of 40 becomes 57, and if AirHandler is null then CUId becomes 0.
                                if (od.SplitUnitDetail.AHUId == idBeforeInsert)
                                {
                                    od.SplitUnitDetail.AHUId = od.Id;
                                    if (od.SplitUnitDetail.AirHandler == null)
                                    {
                                        od.SplitUnitDetail.CUId = 0;
                                    }
                                }

                                if (od.SplitUnitDetail.CUId == idBeforeInsert)
                                {
                                    od.SplitUnitDetail.CUId = od.Id;
                                    if (od.SplitUnitDetail.Condenser == null)
                                    {
                                        od.SplitUnitDetail.AHUId = 0;
                                    }
                                }
                            }
                        }

                        if (od.RalritoUnitDetail != null)
                        {
							od.RalritoUnitDetail.OrderDetailId = od.Id;
							od.RalritoUnitDetail.OrderDetailGUID = od.OrderDetailGUID;
                            // The back reference gives the unit detail the inserted detail object
                            // itself, alongside its new Id and GUID.
                            od.RalritoUnitDetail.OrderDetail = od;
							if (AddRalritoUnit(od.RalritoUnitDetail, transaction).Result is Exception e)
								throw e;
						}

                        if (od.UnitDocument != null && od.UnitDocument.Count > 0)
                        {
                            foreach (var ud in od.UnitDocument)
                            {
                                ud.OrderDetailId = od.Id;
                                if (AddUnitDocument(ud, transaction).Result is Exception e)
                                    throw e;
                            }
                        }

                        if (od.UnitPriceDetail != null && od.UnitPriceDetail.Count > 0)
                        {
                            foreach (var upd in od.UnitPriceDetail)
                            {
                                upd.OrderDetailId = od.Id;
                                if (AddUnitPriceDetail(upd, transaction).Result is Exception e)
                                    throw e;
                            }
                        }

                        // The header total is recalculated in the same transaction only when
                        // calcOrderTotal is true. It changes nothing for a non-primary scenario,
                        // and any exception it returns is rethrown.
                        if (calcOrderTotal && UpdateOrderHeaderListTotal(od.JobScenario, transaction).Result is Exception listTotalError)
                        {
                            throw listTotalError;
                        }

                        if (beginTransaction)
                        {
                            SaveChanges();
                        }
                    }

                    // This replaces whatever the last child insert left in result, so success
                    // reports the detail's Id and the detail itself.
                    result.ResultCode = od.Id;
                    result.Result = od;
                    result.Message = SUCCESS;
                }
                catch (Exception e)
                {
                    if (beginTransaction)
                    {
                        RollbackChanges();
                    }

                    result.Message = e.Message;
                    result.ResultCode = -1;
                    // Result may already hold this same exception when it was rethrown from a
                    // child's result; otherwise it is set here.
                    if (result.Result != e)
                        result.Result = e;
                }
            }

            return result;
        }

        #endregion OrderDetail
    }
}
