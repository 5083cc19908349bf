/*
 * Reads and writes order-detail rows, their error records and tags, and order status and
 * probability records through ADO.NET commands on the shared connection _dbConn. Most writers take
 * an optional transaction. When none is given, they open one with BeginTransaction and end it with
 * SaveChanges on success or RollbackChanges on failure. When one is given, ending it is left to
 * the caller. Writers catch failures and return them in DBResult with ResultCode -1 and the
 * exception in Result. Error rows are keyed by detail id (ItemNo) plus error code:
 * AddOrderDetailError checks each pair with OrderDetailErrorExists before inserting, and the
 * category wrappers all route into RemoveOrderDetailErrors.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Enums;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Extensions;
using QUANOTO.FeatureStrings;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace QUANOTO.DataAccess.Repository.Sql
{
	/// <summary>
	/// SqlOrderRepository provides data access for orders using SQL
	/// </summary>
	public partial class SqlOrderRepository : SqlRepository, IOrderRepository
	{
		/// <summary>
		/// This method will update multiplier and unit ship date for a set of order details
		/// </summary>
		/// <param name="data"></param>
		/// <param name="transaction"></param>
		/// <returns></returns>
		public DBResult UpdateOrderDetailMultiplierShipDate(List<UnitMultiplierShipDate> data, DbTransaction? transaction = null)
		{
			// ResultCode accumulates the rows affected by each per-item update, so it ends as a
			// row count rather than an item count.
			DBResult res = new(0, SUCCESS, null);
			// For a null list, data?.Count is null, and null > 0 is false, so null and empty lists
			// both return the initial result without opening a transaction.
			if (data?.Count > 0)
			{
				// newTrans records whether this method owns the transaction; only then does it
				// call SaveChanges or RollbackChanges, so a caller can batch this update with
				// other work.
				bool newTrans = transaction is null;
				try
				{
					if (newTrans) { transaction = BeginTransaction(); }
					StringBuilder sbCmd = new();
					sbCmd.AppendLine("update OrderDetail ");
					sbCmd.AppendLine("set Multiplier = :Multiplier, Unit_ShipDate = :UnitShipDate ");
					sbCmd.AppendLine("where Id = :Id");

					using (DbCommand cmd = _dbConn.CreateCommand())
					{
						cmd.CommandText = sbCmd.ToString();
						cmd.Transaction = transaction;

						// One command and three parameters are built once and reused for every
						// item; only their Values change in the loop, and their names must match
						// the :Multiplier, :UnitShipDate and :Id placeholders.
						DbParameter pMlt = cmd.CreateParameter();
						pMlt.ParameterName = "Multiplier";
						pMlt.DbType = DbType.Double;
						cmd.Parameters.Add(pMlt);

						DbParameter pShpDt = cmd.CreateParameter();
						pShpDt.ParameterName = "UnitShipDate";
						// The unit ship date is sent as a 64-bit integer, not as a date type.
						pShpDt.DbType = DbType.Int64;
						cmd.Parameters.Add(pShpDt);

						DbParameter pDtlId = cmd.CreateParameter();
						pDtlId.ParameterName = "Id";
						pDtlId.DbType = DbType.Int64;
						cmd.Parameters.Add(pDtlId);
						foreach (UnitMultiplierShipDate u in data)
						{
							pMlt.Value = u.Multiplier;
							pShpDt.Value = u.UnitShipDate;
							pDtlId.Value = u.DtlId;
							// Example: three items that each match one row give ResultCode 3; an
							// Id that matches no row adds 0, so the total can be below data.Count
							// without any error.
							res.ResultCode += cmd.ExecuteNonQuery();
						}
						if (newTrans) { SaveChanges(); }
					}
				}
				catch (Exception ex)
				{
					// Any failure replaces the partial row count with -1, and rows already updated
					// are undone here only when the transaction is this method's own.
					if (newTrans) { RollbackChanges(); }
					res.ResultCode = -1;
					res.Message = ex.Message;
					res.Result = ex;
				}
			}
			return res;
		}

		/// <summary>
		/// This method will update a set of order details and restore those that are marked as IsDeleted = true
		/// </summary>
		/// <param name="ordDtlList"></param>
		/// <param name="transaction"></param>
		/// <returns></returns>
		public DBResult UpdateOrderDetails(IEnumerable<OrderDetail> ordDtlList, bool calcOrderTotal = true, DbTransaction? transaction = null)
		{
			DBResult res = new(0, SUCCESS, null);

			// Count(), the loop and First() each read the sequence, so a sequence that yields
			// different items on each pass would update one set and total another.
			if (ordDtlList != null && ordDtlList.Count() > 0)
			{
				bool newTrans = transaction is null;
				try
				{
					if (newTrans) { transaction = BeginTransaction(); }

					foreach (OrderDetail odt in ordDtlList)
					{
						// ResultCode counts the details handed to UpdateOrderDetail, not rows
						// affected, because that call's result is not read; an exception from it
						// stops the loop and lands in the catch.
						UpdateOrderDetail(odt, false, transaction);
						res.ResultCode++;
					}

					// Only the first detail's JobScenario has its totals recalculated; details
					// from another scenario in the same list do not trigger a second
					// recalculation.
					if (calcOrderTotal)
					{
						// Calc order total
						UpdateOrderHeaderListTotal(ordDtlList.First().JobScenario, transaction);
					}

					if (newTrans) { SaveChanges(); }
				}
				catch (Exception ex)
				{
					if (newTrans) { RollbackChanges(); }
					res.ResultCode = -1;
					res.Message = ex.Message;
					res.Result = ex;
				}
			}
			return res;
		}

		/// <summary>
		/// Takes the id of an order detail and inserts the error code and description into the errors table
		/// </summary>
		/// <param name="dtlId">Order Detail Id</param>
		/// <param name="errors">Error code and description</param>
		/// <param name="transaction"></param>
		/// <returns>DBResult</returns>
		public DBResult AddOrderDetailError(long dtlId, Dictionary<int, string> errors, DbTransaction? transaction = null)
		{
			// Starts from a default DBResult; Message becomes SUCCESS only after the inserts, so a
			// null or empty errors dictionary returns the default untouched.
			DBResult res = new();
			StringBuilder sbCmd = new();
			bool newTrans = transaction is null;

			if (errors != null && errors.Count > 0)
			{
				// ItemNo holds the order detail id; this statement runs once for each error code
				// that is not yet stored.
				sbCmd.AppendLine("insert into OrderDetailError (ItemNo, ErrorCode, ErrorMessage)");
				sbCmd.AppendLine("values(:p0, :p1, :p2);");
				try
				{
					if (newTrans) { transaction = BeginTransaction(); }

					// Adding order detail msg error to Order Header msg error table
					DbCommand cmd = _dbConn.CreateCommand();
					if (cmd != null)
					{
						cmd.CommandText = sbCmd.ToString();
						cmd.Transaction = transaction;

						// dtlId is the same for every row, so only the code and message parameters
						// change inside the loop.
						DbParameter pItemNo = cmd.CreateParameter();
						pItemNo.ParameterName = "p0";
						pItemNo.Value = dtlId;
						pItemNo.DbType = DbType.Int64;
						cmd.Parameters.Add(pItemNo);

						DbParameter pErrCode = cmd.CreateParameter();
						pErrCode.ParameterName = "p1";
						pErrCode.DbType = DbType.Int32;
						cmd.Parameters.Add(pErrCode);

						DbParameter pErrMsg = cmd.CreateParameter();
						pErrMsg.ParameterName = "p2";
						pErrMsg.DbType = DbType.String;
						cmd.Parameters.Add(pErrMsg);


						foreach (var item in errors)
						{
							// Don't add if it already exists!!!
							if (!OrderDetailErrorExists(dtlId, item.Key))
							{
								// Skipped codes add nothing, so ResultCode counts only new rows;
								// e.g. codes {1, 2} where 1 already exists for this detail give
								// ResultCode 1.
								pErrCode.Value = item.Key;
								pErrMsg.Value = item.Value;
								res.ResultCode += cmd.ExecuteNonQuery();
							}
						}
						if (newTrans) { SaveChanges(); }
						res.Message = SUCCESS;
					}
				}
				catch (Exception ex)
				{
					if (newTrans) { RollbackChanges(); }
					// Message carries only the ERROR constant here; the exception itself is kept
					// in Result for the caller.
					res.ResultCode = -1;
					res.Message = ERROR;
					if (res.Result != ex)
					{
						res.Result = ex;
					}
				}
			}
			return res;
		}

		/// <summary>
		/// Checks the current price version against that of jobs that are not released
		/// and adds messages to the errors table
		/// </summary>
		/// <param name="priceVer">Price version number</param>
		/// <returns>DBResult</returns>
		public DBResult CheckAndAddPriceVersionError(double priceVer)
		{
			// Adds a price error, code 1, for every active detail whose configured PriceVersion is
			// below priceVer, all in one set-based insert rather than a loop.
			DBResult res = new(0, SUCCESS, null);
			StringBuilder sbCmd = new();
			try
			{
				sbCmd.AppendLine("insert into OrderDetailError (ItemNo, ErrorCode, ErrorMessage)");
				sbCmd.AppendLine("select uodc.ItemNo, 1, 'Price out of date.'");
				sbCmd.AppendLine("from OrderDetail od");
				// Example: with priceVer 3.0, a detail configured at 2.5 qualifies, while one
				// configured at 3.0 or above does not.
				sbCmd.AppendLine("join UserOrdDtlConfig uodc on uodc.ItemNo = od.Id and uodc.PriceVersion < :p0");
				// IsRecycled = 0 and IsDeleted = 0 keep only live details; the NOT IN subquery
				// skips any detail that already has a code 1 error, so repeated calls add no
				// duplicates.
				sbCmd.AppendLine("where od.IsRecycled = 0 and od.IsDeleted = 0 and od.Id not in");
				sbCmd.AppendLine("(");
				sbCmd.AppendLine("    select ItemNo");
				sbCmd.AppendLine("    from OrderDetailError oe");
				sbCmd.AppendLine("    where ErrorCode = 1");
				sbCmd.AppendLine(")");
				DbCommand cmd = _dbConn.CreateCommand();
				if (cmd != null)
				{
					DbParameter pPriceVer = cmd.CreateParameter();
					pPriceVer.ParameterName = "p0";
					pPriceVer.Value = priceVer;
					pPriceVer.DbType = DbType.Double;
					cmd.CommandText = sbCmd.ToString();
					cmd.Parameters.Add(pPriceVer);
					// This method always opens its own transaction and takes none from a caller,
					// so its insert cannot join a caller's wider unit of work.
					cmd.Transaction = BeginTransaction();
					// ResultCode is the number of price error rows inserted, 0 when every outdated
					// detail was already flagged.
					res.ResultCode = cmd.ExecuteNonQuery();
					SaveChanges();
				}
			}
			catch (Exception ex)
			{
				RollbackChanges();
				res.ResultCode = -1;
				// Unlike AddOrderDetailError, the failure message here is the exception's own text
				// rather than the ERROR constant.
				res.Message = ex.Message;
				if (res.Result != ex)
				{
					res.Result = ex;
				}
			}
			return res;
		}

		/// <summary>
		/// Returns true when at least one OrderDetailError row matches both the detail id and the
		/// error code, by counting matching rows.
		/// </summary>
		private bool OrderDetailErrorExists(long dtlId, int errCode)
		{
			bool exists = false;

			DbCommand cmd = _dbConn.CreateCommand();
			cmd.CommandText = "select count(*) from OrderDetailError where ItemNo = :p0 and ErrorCode = :p1";

			DbParameter pDtlId = cmd.CreateParameter();
			pDtlId.ParameterName = "p0";
			pDtlId.Value = dtlId;
			pDtlId.DbType = DbType.Int64;
			cmd.Parameters.Add(pDtlId);

			DbParameter pErrCode = cmd.CreateParameter();
			pErrCode.ParameterName = "p1";
			pErrCode.Value = errCode;
			pErrCode.DbType = DbType.Int32;
			cmd.Parameters.Add(pErrCode);

			using (DbDataReader dr = cmd.ExecuteReader())
			{
				if (dr.Read())
				{
					// count(*) is read as Int32, and any count above zero means the pair is
					// present.
					exists = dr.GetInt32(0) > 0;
				}
				cmd.Dispose();
				return exists;
			}
		}

		/// <summary>
		/// Removes a single or group of selected errors from the error table based on an id list
		/// </summary>
		/// <param name="idList">List of order detail id</param>
		/// <param name="errors">The error code and description</param>
		/// <param name="transaction"></param>
		/// <returns>DBResult</returns>
		public DBResult RemoveOrderDetailErrors(List<long> idList, List<OrderDetailErrorType>? errors = null, DbTransaction? transaction = null)
		{
			// Starts from a default DBResult, so Message stays unset when idList is null or empty.
			DBResult res = new();
			StringBuilder sbCmd = new();
			bool newTrans = transaction == null;
			if (idList != null && idList.Count > 0)
			{
				try
				{
					// The ids are joined with ", " and the trailing separator cut by the [0..^2]
					// range; e.g. [5, 7] gives "5, 7, " and then "5, 7". The non-empty check above
					// keeps that range away from an empty string.
					string idInStr = "";
					idList.ForEach(id =>
					{
						idInStr += $"{id}, ";
					});
					idInStr = idInStr[0..^2];
					sbCmd.AppendLine("delete from OrderDetailError ");
					sbCmd.AppendLine($"where ItemNo in ({idInStr}) ");
					// With no error types given, every error row for the listed ids is deleted;
					// otherwise only the listed codes are, each written as its enum's integer
					// value.
					if (errors is not null && errors.Count > 0)
					{
						string errInStr = "";
						errors.ForEach((e) => 
						{ 
							errInStr += $"{(int)e}, ";
						});
						errInStr = errInStr[0..^2];

						// Both lists are written into the SQL text as numbers from long and int
						// values rather than bound as parameters.
						sbCmd.Append($"and ErrorCode in ({errInStr})");
					}
					if (newTrans) { transaction = BeginTransaction(); }
					DbCommand cmd = _dbConn.CreateCommand();
					if (cmd != null)
					{
						cmd.CommandText = sbCmd.ToString();
						cmd.Transaction = transaction;
						// ResultCode is the number of error rows deleted, which is 0 when none
						// matched and still reported with SUCCESS.
						res.ResultCode = cmd.ExecuteNonQuery();
						if (newTrans) { SaveChanges(); }
						res.Message = SUCCESS;
					}
				}
				catch (Exception ex)
				{
					if (newTrans) { RollbackChanges(); }
					res.ResultCode = -1;
					res.Message = ERROR;
					if (res.Result != ex)
					{
						res.Result = ex;
					}
				}
			}
			return res;
		}


		/// <summary>
		/// Removes a single or group of selected errors from the error table based on an id list
		/// </summary>
		/// <param name="idList">List of order detail id</param>
		/// <param name="transaction"></param>
		/// <returns>DBResult</returns>
		public DBResult RemoveAltitudeOrderDetailErrors(List<long> idList, DbTransaction? transaction = null)
		{
			// Each wrapper passes a fixed code list, so callers clear one category of error while
			// other codes on the same details stay; this one clears AltitudeMismatch.
			return RemoveOrderDetailErrors(idList, [OrderDetailErrorType.AltitudeMismatch], transaction);
		}

		/// <summary>
		/// Removes a single or group of selected errors from the error table based on an id list
		/// </summary>
		/// <param name="idList">List of order detail id</param>
		/// <param name="transaction"></param>
		/// <returns>DBResult</returns>
		public DBResult RemoveNameplateOrderDetailErrors(List<long> idList, DbTransaction? transaction = null)
		{
			// Clears only the UnitNameplateMissing code for the given details.
			return RemoveOrderDetailErrors(idList, [OrderDetailErrorType.UnitNameplateMissing], transaction);
		}

		/// <summary>
		/// Removes a single or group of selected errors from the error table based on an id list
		/// </summary>
		/// <param name="idList">List of order detail id</param>
		/// <param name="transaction"></param>
		/// <returns>DBResult</returns>
		public DBResult RemovePerformanceOrderDetailErrors(List<long> idList, DbTransaction? transaction = null)
		{
			// Both performance codes are removed in a single delete statement.
			return RemoveOrderDetailErrors(idList, [OrderDetailErrorType.PerfDataMissing, OrderDetailErrorType.PerfDataInvalid], transaction);
		}

		/// <summary>
		/// Removes a single or group of selected errors from the error table based on an id list
		/// </summary>
		/// <param name="idList">List of order detail id</param>
		/// <param name="transaction"></param>
		/// <returns>DBResult</returns>
		public DBResult RemovePriceOrderDetailErrors(List<long> idList, DbTransaction? transaction = null)
		{
			// Clears only the Pricing code for the given details.
			return RemoveOrderDetailErrors(idList, [OrderDetailErrorType.Pricing], transaction);
		}
		#region OrderDetailTag

		/// <summary>
		/// Adds a new order detail tag
		/// </summary>
		/// <param name="odt">Order detail tag</param>
		/// <param name="transaction"></param>
		/// <returns>DBResult</returns>
		public DBResult AddOrderDetailTag(OrderDetailTag odt, DbTransaction? transaction)
		{
			// A null tag returns the default DBResult without opening a transaction; the
			// transaction parameter has no default, so callers pass null to let this method own
			// it.
			DBResult res = new();
			bool newTrans = transaction == null;
			try
			{
				if (odt != null)
				{
					if (newTrans) { transaction = BeginTransaction(); }
					DbCommand cmd = CreateInsertCommand(this._dbConn, odt);
					cmd.Transaction = transaction;
					// The key read back through ExecuteScalar and ToLong is written into odt.Id,
					// so the caller's object is updated in place and also returned in Result.
					odt.Id = cmd.ExecuteScalar().ToLong();
					if (newTrans) { SaveChanges(); }
					res.Result = odt;
					res.ResultCode = 1;
					res.Message = SUCCESS;
				}
			}
			catch (Exception ex)
			{
				if (newTrans) { RollbackChanges(); }
				res.Result = ex;
				res.ResultCode = -1;
				res.Message = ERROR;
			}
			return res;
		}

		/// <summary>
		/// Deletes an order detail tag
		/// </summary>
		/// <param name="id">Order detail tag id</param>
		/// <param name="parent">Parent order detail</param>
		/// <param name="transaction"></param>
		/// <returns>DBResult</returns>
		public DBResult DeleteOrderDetailTag(long id, OrderDetail parent, DbTransaction? transaction = null)
		{
			DBResult res = new(0, SUCCESS, null);
			bool newTrans = transaction == null;

			try
			{
				// ResultCode is the number of rows deleted, 0 when no tag has this id.
				if (newTrans) { transaction = BeginTransaction(); }

				DbCommand cmd = _dbConn.CreateCommand();
				cmd.CommandText = "delete from OrderDetailTag where Id = :pId";
				cmd.Transaction = transaction;
				DbParameter pId = cmd.CreateParameter();
				pId.ParameterName = "pId";
				pId.Value = id;
				pId.DbType = DbType.Int64;
				cmd.Parameters.Add(pId);

				res.ResultCode = cmd.ExecuteNonQuery();

				if (newTrans) { SaveChanges(); }
				// The tag leaves parent's in-memory list only after the delete ran and, for an own
				// transaction, after SaveChanges, so a failure before that point leaves the list
				// unchanged.
				parent.OrderDetailTags.RemoveAll(dt => dt.Id == id);
			}
			catch (Exception ex)
			{
				if (newTrans) { RollbackChanges(); }
				res.ResultCode = -1;
				res.Message = ERROR;
				res.Result = ex;
			}
			return res;
		}

		/// <summary>
		/// Gets the list of order detail tags for an order detail
		/// </summary>
		/// <param name="dtlId">Order detail id</param>
		/// <param name="includeSplits">Option to include order details marked as splits</param>
		/// <returns>DBResult</returns>
		public DBResult GetOrderDetailTags(long dtlId, bool includeSplits = false)
		{
			// Result is a list of (detail id, tag list) pairs, where each tag list starts with
			// that detail's own Tag and continues with its non-deleted OrderDetailTag values.
			DBResult res = new(0, SUCCESS, null);
			List<KeyValuePair<long, List<string>>> tags = new();
			StringBuilder sbCmd = new();
			string splitId = string.Empty;
			List<string> tagList = new();
			sbCmd.AppendLine("select od.Tag, od.SplitSysID, odt.Tag as OdtTag ");
			sbCmd.AppendLine("from OrderDetail od ");
			sbCmd.AppendLine("left outer join OrderDetailTag odt on odt.ItemNo = od.Id and odt.IsDeleted = 0 ");
			// dtlId is a long written straight into the SQL text.
			sbCmd.AppendLine($"where od.Id = {dtlId}");

			try
			{
				using (DbCommand cmd = _dbConn.CreateCommand())
				{
					cmd.CommandText = sbCmd.ToString();
					DbDataReader rdr = cmd.ExecuteReader();
					while (rdr.Read())
					{
						// The left outer join returns one row for each non-deleted tag, or one row
						// when there are none, so the detail's Tag and SplitSysID are read from
						// the first row only.
						if (tags.Count == 0)
						{
							tags.Add(new(dtlId, tagList));
							tagList.Add(rdr.GetFieldValue<string>(0));
							splitId = rdr.GetFieldValue<string>(1);
						}
						tagList.Add(rdr.GetFieldValue<string>(2));
					}
					rdr.Close();

					// Other details that share a non-empty SplitSysID are read only when
					// includeSplits is set; the original id is excluded so it is not listed twice.
					if (includeSplits && !string.IsNullOrEmpty(splitId))
					{
						sbCmd.Clear();
						sbCmd.AppendLine("select od.Id, od.Tag, odt.Tag as OdtTag ");
						sbCmd.AppendLine("from OrderDetail od ");
						sbCmd.AppendLine("left outer join OrderDetailTag odt on odt.ItemNo = od.Id and odt.IsDeleted = 0 ");
						sbCmd.AppendLine($"where SplitSysID = :pSplitId and od.Id != {dtlId}");
						cmd.CommandText = sbCmd.ToString();

						// The reused command had no parameters before this point, so pSplitId is
						// its only bound value.
						DbParameter pSplitId = cmd.CreateParameter();
						pSplitId.ParameterName = "pSplitId";
						pSplitId.Value = splitId;
						pSplitId.DbType = DbType.String;
						cmd.Parameters.Add(pSplitId);

						rdr = cmd.ExecuteReader();
						while (rdr.Read())
						{
							long splitDtlId = rdr.GetFieldValue<long>(0);
							// Rows come one for each tag, so the first row of a split detail
							// creates its pair with its own Tag, and later rows find that pair by
							// id and append only OdtTag. Example: split detail 42 with tags A and
							// B gives (42, [Tag, A, B]).
							int idx = tags.FindIndex(t => t.Key == splitDtlId);
							if (idx < 0)
							{
								tagList = new();
								tags.Add(new(splitDtlId, tagList));
								tagList.Add(rdr.GetFieldValue<string>(1));
							}
							else
							{
								tagList = tags[idx].Value;
							}
							tagList.Add(rdr.GetFieldValue<string>(2));
						}
						rdr.Close();
					}
					res.Result = tags;
					// This is 0 when the detail id was not found. Otherwise it is 1, plus one for
					// each split line returned.
					res.ResultCode = tags.Count;
				}
			}
			catch (Exception ex)
			{
				res.Result = ex;
				res.ResultCode = -1;
				res.Message = ex.Message;
			}
			return res;
		}

		/// <summary>
		/// Updates an order detail tag
		/// </summary>
		/// <param name="tag">Order detail tag</param>
		/// <param name="transaction"></param>
		/// <returns>DBResult</returns>
		public DBResult UpdateOrderDetailTag(OrderDetailTag tag, DbTransaction? transaction = null)
		{
			// A null tag returns the default DBResult, with no transaction opened and no message
			// set.
			DBResult res = new();
			bool newTrans = transaction is null;

			if (tag != null)
			{
				try
				{
					if (newTrans) { transaction = BeginTransaction(); }

					StringBuilder sbCmd = new StringBuilder();

					sbCmd.AppendLine("update OrderDetailTag ");
					sbCmd.AppendLine("set OrderDetailTagGUID=:p0, OrderGUID=:p1, ItemNo=:p2, OrderDetailGUID=:p3, Tag=:p4, IsDeleted=:p5");
					sbCmd.AppendLine("where Id = :p6");

					DbCommand cmd = _dbConn.CreateCommand();
					cmd.CommandText = sbCmd.ToString();
					cmd.Transaction = transaction;

					// Every column except Id is rewritten from tag, with each value passed through
					// CheckNull; Id only selects the row to change.
					DbParameter pOdtGUID = cmd.CreateParameter();
					pOdtGUID.ParameterName = "p0";
					pOdtGUID.Value = CheckNull(tag.OrderDetailTagGUID);
					pOdtGUID.DbType = DbType.String;
					cmd.Parameters.Add(pOdtGUID);

					DbParameter pOrdGUID = cmd.CreateParameter();
					pOrdGUID.ParameterName = "p1";
					pOrdGUID.Value = CheckNull(tag.OrderGUID);
					pOrdGUID.DbType = DbType.String;
					cmd.Parameters.Add(pOrdGUID);

					DbParameter pItemNo = cmd.CreateParameter();
					pItemNo.ParameterName = "p2";
					pItemNo.Value = CheckNull(tag.ItemNo);
					pItemNo.DbType = DbType.Int64;
					cmd.Parameters.Add(pItemNo);

					DbParameter pOdGUID = cmd.CreateParameter();
					pOdGUID.ParameterName = "p3";
					pOdGUID.Value = CheckNull(tag.OrderDetailGUID);
					pOdGUID.DbType = DbType.String;
					cmd.Parameters.Add(pOdGUID);

					DbParameter pTag = cmd.CreateParameter();
					pTag.ParameterName = "p4";
					pTag.Value = CheckNull(tag.Tag);
					pTag.DbType = DbType.String;
					cmd.Parameters.Add(pTag);

					DbParameter pDel = cmd.CreateParameter();
					pDel.ParameterName = "p5";
					// IsDeleted is cast to long? before CheckNull and then sent as Int32.
					pDel.Value = CheckNull((long?)tag.IsDeleted);
					pDel.DbType = DbType.Int32;
					cmd.Parameters.Add(pDel);

					DbParameter pId = cmd.CreateParameter();
					pId.ParameterName = "p6";
					pId.Value = tag.Id;
					pId.DbType = DbType.Int64;
					cmd.Parameters.Add(pId);

					// ResultCode is 0 when no row has tag.Id, and the message is still SUCCESS in
					// that case.
					res.ResultCode = cmd.ExecuteNonQuery();

					if (newTrans) { SaveChanges(); }

					res.Result = tag;
					res.Message = SUCCESS;
				}
				catch (Exception ex)
				{
					if (newTrans) { RollbackChanges(); }
					res.ResultCode = -1;
					res.Message = ERROR;
					res.Result = ex;
				}
			}

			return res;
		}
		#endregion

		#region Order Status

		/// <summary>
		/// Inserts os, stores the key returned by ExecuteScalar in os.Id, and also returns that key
		/// as ResultCode, so a successful code here is the new id rather than a row count.
		/// </summary>
		public DBResult AddOrderStatus(OrderStatus os, DbTransaction? transaction = null)
		{
			DBResult res = new DBResult();
			bool newTrans = transaction == null;
			if (os != null)
			{
				try
				{
					if (newTrans) { transaction = BeginTransaction(); }
					DbCommand cmd = SqlRepository.CreateInsertCommand(this._dbConn, os);
					cmd.Transaction = transaction;
					os.Id = cmd.ExecuteScalar().ToLong();
					if (newTrans) { SaveChanges(); }
					res.ResultCode = os.Id;
					res.Result = os;
					res.Message = SUCCESS;
				}
				catch (Exception ex)
				{
					if (newTrans) { RollbackChanges(); }
					res.ResultCode = -1;
					res.Message = ERROR;
					res.Result = ex;
				}
			}
			return res;
		}

		/// <summary>
		/// Loads the OrderStatus rows whose JobID equals the header's Id, then fills each one's
		/// Status and, when SpecTypeID is set, the ProbabilityPercentage that matches both StatusID
		/// and SpecTypeID.
		/// </summary>
		internal List<OrderStatus> GetOrderStatusForOrderHeader(OrderHeader ordHdr)
		{
			List<OrderStatus> os = this.GetEntities<OrderStatus>($"where JobID = {ordHdr.Id}", ordHdr);
			foreach (OrderStatus s in os)
			{
				s.Status = this.GetEntity<Status>(s.StatusID.Value);
				if (s.SpecTypeID.HasValue)
				{
					s.ProbabilityPercentage = this.GetEntity<ProbabilityPercentage>($"where StatusID = {s.StatusID} AND SpecTypeID = {s.SpecTypeID}");
				}
			}
			return os;
		}

		/// <summary>
		/// Reports whether a Status with statusId exists: if so, ResultCode 1 and "valid"; if not,
		/// ResultCode 0, "invalid" and the "New Work" status in Result for the caller to fall back
		/// on.
		/// </summary>
		public DBResult IsOrderStatusValid(long statusId)
		{
			DBResult res = new DBResult();
			Status s = this.GetEntity<Status>(statusId);
			if (s is not null)
			{
				res.ResultCode = 1;
				res.Message = "valid";
			}
			else
			{
				res.Message = "invalid";
				res.ResultCode = 0;
				res.Result = this.GetEntity<Status>("where StatusName = 'New Work'");
			}
			return res;
		}

		/// <summary>
		/// Unlike AddOrderStatus, ResultCode here is the number of rows the update touched, so 0
		/// means no matching row.
		/// </summary>
		public DBResult UpdateOrderStatus(OrderStatus os, DbTransaction? transaction = null)
		{
			DBResult res = new DBResult();
			bool newTrans = transaction == null;
			if (os != null)
			{
				try
				{
					if (newTrans) { transaction = BeginTransaction(); }
					DbCommand cmd = CreateUpdateCommand(os);
					cmd.Transaction = transaction;
					res.ResultCode = cmd.ExecuteNonQuery();
					if (newTrans) { SaveChanges(); }
					res.Result = os;
					res.Message = SUCCESS;
				}
				catch (Exception ex)
				{
					if (newTrans) { RollbackChanges(); }
					res.ResultCode = -1;
					res.Message = ERROR;
					res.Result = ex;
				}
			}
			return res;
		}

		#endregion

		#region Order Probability Percentage

		/// <summary>
		/// As in AddOrderStatus, the new key is written into opp.Id and also returned as
		/// ResultCode.
		/// </summary>
		public DBResult AddOrderProbabilityPercentage(OrderProbabilityPercentage opp, DbTransaction? transaction = null)
		{
			DBResult res = new DBResult();
			bool newTrans = transaction == null;
			if (opp != null)
			{
				try
				{
					if (newTrans) { transaction = BeginTransaction(); }
					DbCommand cmd = SqlRepository.CreateInsertCommand(this._dbConn, opp);
					cmd.Transaction = transaction;
					opp.Id = cmd.ExecuteScalar().ToLong();
					if (newTrans) { SaveChanges(); }
					res.ResultCode = opp.Id;
					res.Result = opp;
					res.Message = SUCCESS;
				}
				catch (Exception ex)
				{
					if (newTrans) { RollbackChanges(); }
					res.ResultCode = -1;
					res.Message = ERROR;
					res.Result = ex;
				}
			}
			return res;
		}

		/// <summary>
		/// Unlike GetOrderStatusForOrderHeader, nothing further is filled in on the loaded records.
		/// </summary>
		public List<OrderProbabilityPercentage> GetOrderProbabilityPercentageForOrderHeader(OrderHeader ordHdr)
		{
			List<OrderProbabilityPercentage> os = this.GetEntities<OrderProbabilityPercentage>($"where JobID = {ordHdr.Id}", ordHdr);

			return os;
		}

		/// <summary>
		/// ResultCode is the number of rows the generated update touched, 0 when none matched.
		/// </summary>
		public DBResult UpdateOrderProbabilityPercentage(OrderProbabilityPercentage opp, DbTransaction? transaction = null)
		{
			DBResult res = new DBResult();
			bool newTrans = transaction == null;
			if (opp != null)
			{
				try
				{
					if (newTrans) { transaction = BeginTransaction(); }
					DbCommand cmd = CreateUpdateCommand(opp);
					cmd.Transaction = transaction;
					res.ResultCode = cmd.ExecuteNonQuery();
					if (newTrans) { SaveChanges(); }
					res.Result = opp;
					res.Message = SUCCESS;
				}
				catch (Exception ex)
				{
					if (newTrans) { RollbackChanges(); }
					res.ResultCode = -1;
					res.Message = ERROR;
					res.Result = ex;
				}
			}
			return res;
		}

		#endregion
	}
}
