/*
 * Reads lookup lists and job-number values, and adds or removes adder lines on an order, by
 * running SQL on the repository's connection _dbConn. An adder is stored as its own OrderDetail
 * row with Unit_Type 'Adder', plus a UserOrdDtlConfig row. Each unit that uses the adder gets an
 * OrderDetailAdder link holding UnitDetailId, AdderDetailId, JobScenarioId and AdderId. The public
 * batch methods create one command, give it either the caller's transaction or a new one, and pass
 * it to private per-adder helpers; because the command already has a transaction, the helpers join
 * it instead of starting their own. A helper returns its exception inside DBResult.Result, and the
 * batch rethrows it so the whole batch rolls back, and a batch that changed rows then recomputes
 * the order's total list price.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Extensions;
using QUANOTO.Models.Ecat32Db;
using ICSharpCode.SharpZipLib.Zip;
using System.Data;
using System.Data.Common;
using System.Text;
using VersionTb = QUANOTO.DataAccess.Models.Domain.Version;

namespace QUANOTO.DataAccess.Repository.Sql
{
    using QUANOTO.DataAccess.Repository.Interfaces;
    using Microsoft.Extensions.Logging;

    public partial class SqlOrderRepository : SqlRepository, IOrderRepository
    {
        #region IOrderRepository Methods
        public DBResult GetJobType()
        {
            // On success ResultCode holds the number of JobType rows read. On any exception it is
            // -1, and Result carries the exception instead of the list.
            var result = new DBResult(0, SUCCESS);
            try
            {
                result.Result = GetEntities<JobType>();
                result.ResultCode = (result.Result as List<JobType>).Count();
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
        /// Works like GetJobType but for MarketingCode rows: ResultCode is the row count on success
        /// and -1 on failure.
        /// </summary>
        public DBResult GetMarketingCodes()
        {
            var result = new DBResult(0, SUCCESS);
            try
            {
                result.Result = GetEntities<MarketingCode>();
                result.ResultCode = (result.Result as List<MarketingCode>).Count();
            }
            catch (Exception ex)
            {
                result.Result = ex;
                result.ResultCode = -1;
                result.Message = ex.Message;
            }
            return result;
        }

        #region SeqNbr
        /// <summary>
        /// Adds one to NextNbr in every JobNbrSeq row, because the statement has no where clause.
        /// It sets no transaction on the command, and failures are only logged, so the caller never
        /// learns that the increment did not happen.
        /// </summary>
        internal void IncrementJobNbrSeq()
        {
            try
            {
                using (var cmd = _dbConn.CreateCommand())
                {
                    cmd.CommandText = "update JobNbrSeq set NextNbr = NextNbr + 1";
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, $"[DataAccess IncrementJobNbrSeq]");
            }
        }

        /// <summary>
        /// Limits the Status rows to six fixed names, in Id order, by passing a where clause to
        /// GetEntities. Unlike the other lookups, ResultCode stays 0 instead of holding a count,
        /// and there is no catch, so a query error reaches the caller.
        /// </summary>
        public DBResult GetStatus()
        {
            var result = new DBResult(0, SUCCESS);
            var sb = new StringBuilder();
            sb.AppendLine("where StatusName in (");
            sb.AppendLine("'New Work', 'Final Selection', 'Quote', 'Submittal', ");
            sb.AppendLine("'Order', 'Archive' ");
            sb.AppendLine(") order by Id");
            result.Result = GetEntities<Status>(sb.ToString());

            return result;
        }

        public int GetNextJobNumber()
        {
            // Returned unchanged whenever the query fails, including when no job number matches
            // the pattern.
            int nextVal = 1;
            try
            {
                using (var cmd = _dbConn.CreateCommand())
                {
                    // Job numbers are expected to look like "Job 12": characters from position 5
                    // onward are cast to an integer, and the maximum plus one is returned. For
                    // example, "Job 41" gives 42. When no row matches, max() yields NULL and
                    // GetFieldValue<int> throws, so the catch logs the error and the default of 1
                    // is returned.
                    cmd.CommandText = "select max(CAST(substr(JobNumber,5,length(JobNumber)) as INTEGER)) +1 as NextNbr from OrderHeader where JobNumber like \"Job %\"";
                    using (var reader = cmd.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            nextVal = reader.GetFieldValue<int>(0);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger?.LogError(ex, $"[DataAccess GetNextJobNumber]");
            }

            return nextVal;
        }

        /// <summary>
        /// Only reads the counter in the JobNbrSeq row with key 1. Moving the counter on is left to
        /// IncrementJobNbrSeq, which must be called separately.
        /// </summary>
        internal int GetNextJobNumberSeq()
        {
            var jobNbrSeq = GetEntity<JobNbrSeq>(1);

            return jobNbrSeq.NextNbr;
        }

        #region DbVersion
        /// <summary>
        /// Gets the current DbVersion information from the database.
        /// </summary>
        /// <returns>Returns the current VersionTb</returns>
        public VersionTb GetDbVersion()
        {
            return GetEntity<VersionTb>(1);
        }
        #endregion

        #endregion

        #region OrderDetailAdder
        #region Add OrderDetailAdder
        public DBResult AddOrderDetailAdder(OrderDetailAdder adder, DbTransaction? transaction = null)
        {
            // A null adder skips all work and returns this freshly constructed result.
            var result = new DBResult();
            if (adder != null)
            {
                var sb = new StringBuilder();
                // The ids are written straight into the SQL text, so the statement carries no
                // parameters.
                sb.AppendLine($"insert into OrderDetailAdder(UnitDetailId, AdderDetailId, JobScenarioId, AdderId)");
                sb.Append($"values({adder.UnitDetailId}, {adder.AdderDetailId}, {adder.JobScenarioId}, {adder.AdderId})");

                // Without a caller transaction this method opens one, commits it through
                // SaveChanges, and on error undoes it through RollbackChanges. With a caller
                // transaction, committing and rolling back are left to the caller.
                bool localTrans = transaction == null;
                try
                {
                    if (localTrans) { transaction = BeginTransaction(); }
                    var cmd = _dbConn.CreateCommand();
                    cmd.Transaction = transaction;
                    cmd.CommandText = sb.ToString();
                    // ResultCode becomes the number of rows inserted, which is 1 when the insert
                    // succeeds.
                    result.ResultCode = cmd.ExecuteNonQuery();
                    if (localTrans) { SaveChanges(); }

                    result.Result = adder;
                    result.Message = SUCCESS;
                }
                catch (Exception ex)
                {
                    if (localTrans) { RollbackChanges(); }
                    result.ResultCode = -1;
                    result.Message = ex.Message;
                    result.Result = ex;
                }
            }
            return result;
        }


        public DBResult AddOrderDetailAdders(List<KeyValuePair<OrderDetail, List<UnitLineItemAdder>>> ordDtlAdderList, DbTransaction? transaction = null)
        {
            var result = new DBResult();
            // This one command is reused for every helper call and for the final total update, so
            // all of them run in the same transaction.
            DbCommand cmdLastRowId = null;
            long jobId = 0;

            bool localTrans = transaction == null;
            try
            {
                if (localTrans) { transaction = BeginTransaction(); }
                cmdLastRowId = _dbConn.CreateCommand();
                cmdLastRowId.Transaction = transaction;
                // The named parameter Id is bound only later, to jobId, for the OrderHeader update
                // that refers to :Id twice.
                var ctrlPrm = cmdLastRowId.CreateParameter();
                ctrlPrm.ParameterName = "Id";
                ctrlPrm.DbType = DbType.Int64;
                cmdLastRowId.Parameters.Add(ctrlPrm);

                if (ordDtlAdderList != null && ordDtlAdderList.Count > 0)
                {
                    // The job is taken from the first pair only, so every pair in the list is
                    // expected to belong to that job.
                    jobId = ordDtlAdderList.First().Key.JobScenario.JobId;
                    foreach (KeyValuePair<OrderDetail, List<UnitLineItemAdder>> pair in ordDtlAdderList)
                    {
                        if (pair.Value != null && pair.Value.Count > 0)
                        {
                            foreach (var currAdder in pair.Value)
                            {
                                DBResult intermResult = new DBResult();
                                // A per-unit adder that is already linked to this unit goes to
                                // UpdateAddersForUnit instead of being inserted again. In that
                                // branch intermResult stays the empty result created above.
                                if (currAdder.IsPerUnit == 1)
                                {
                                    var isExist = HasUnitDetailAdder(pair.Key.Id, currAdder.Id);
                                    if (isExist)
                                    {
                                        UpdateAddersForUnit(pair.Key, currAdder.Id, transaction);
                                    }
                                    else
                                    {
                                        intermResult = AddOrderDetailAdderForUnit(pair.Key, currAdder, cmdLastRowId);
                                    }
                                }
                                else
                                {
                                    // An adder that is not per unit is shared across the scenario,
                                    // so AddOrderDetailAdderForOrder adds one line at most and
                                    // then only links this unit to it.
                                    intermResult = AddOrderDetailAdderForOrder(pair.Key, currAdder, cmdLastRowId);
                                }

                                // Helpers report failure through Result rather than by throwing.
                                // Rethrowing here sends control to the catch below, which rolls
                                // back everything this batch has written.
                                if (intermResult.Result is Exception)
                                {
                                    throw (intermResult.Result as Exception);
                                }

                                result.ResultCode += intermResult.ResultCode;
                            }
                        }
                    }
                }

                // The total is recomputed only when some row changed. It becomes the sum of
                // ListTotal over this job's OrderDetail rows where IsRecycled and IsDeleted are
                // both 0, and the rows this update changes are added to ResultCode.
                if (result.ResultCode > 0)
                {
                    var sb = new StringBuilder();
                    ctrlPrm.Value = jobId;
                    sb.AppendLine("update OrderHeader ");
                    sb.AppendLine("set TotalListPrice = (");
                    sb.AppendLine("   select sum(ListTotal)");
                    sb.AppendLine("   from OrderDetail");
                    sb.AppendLine("   where JobID = :Id and IsRecycled = 0 and IsDeleted = 0 ");
                    sb.AppendLine(")");
                    sb.AppendLine("where Id = :Id");
                    cmdLastRowId.CommandText = sb.ToString();
                    result.ResultCode += cmdLastRowId.ExecuteNonQuery();
                    result.Message = SUCCESS;
                }

                if (localTrans) { SaveChanges(); }
            }
            catch (Exception ex)
            {
                if (localTrans) { RollbackChanges(); }
                // On failure the summed ResultCode is discarded and replaced by -1.
                result.ResultCode = -1;
                result.Message = ex.Message;
                result.Result = ex;
            }
            finally
            {
                cmdLastRowId?.Dispose();
            }

            return result;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Adds an adder that is shared by the whole job scenario. Its OrderDetail line is created
        /// once per scenario and adder, and each unit then gets its own OrderDetailAdder link to
        /// that line.
        /// </summary>
        private DBResult AddOrderDetailAdderForOrder(OrderDetail ordDtl, UnitLineItemAdder adder, DbCommand? command)
        {
            var result = new DBResult();
            bool localTrans = false;
            var sb = new StringBuilder();
            long ordAdderRowId = -1;

            try
            {
                if (command == null) command = _dbConn.CreateCommand();
                sb.AppendLine("select AdderDetailId ");
                sb.AppendLine("from OrderDetailAdder ");
                sb.AppendLine($"where JobScenarioId = {ordDtl.JobScenarioId} and AdderId = {adder.Id}");
                command.CommandText = sb.ToString();
                // ExecuteScalar returns null when no link exists yet for this scenario and adder,
                // and Convert.ToInt64(null) gives 0. So a result of 0 or less means the line must
                // still be created.
                ordAdderRowId = Convert.ToInt64(command.ExecuteScalar());

                // A command that the caller supplies with a transaction keeps it, and this method
                // then neither commits nor rolls back. Only when the command has no transaction
                // does this method start one and take charge of it.
                if (command.Transaction == null)
                {
                    command.Transaction = BeginTransaction();
                    localTrans = true;
                }

                if (ordAdderRowId <= 0)
                {
                    var orderGuid = Guid.NewGuid().ToString();
                    var ordQty = 1;

                    // The default ship date is today plus six months, stored as a Unix date
                    // through ToUnixDate.
                    var shipDate = DateTime.Now;
                    shipDate = shipDate.AddMonths(6);
                    long? reqShipDate = shipDate.Date.ToUnixDate();
                    // The job's RepMult is used as the multiplier only when the first header
                    // config has IsMultiplierPerJob set to 1. In every other case the multiplier
                    // is 1.
                    var multiplier = ordDtl.JobScenario.OrderHeader.UserOrdHdrConfig[0].IsMultiplierPerJob == 1 ? ordDtl.JobScenario.OrderHeader.RepMult : 1;
                    // If any header config has IsShipDatePerJob set to 1, the job's ReqShipDate
                    // replaces the default ship date. The code reads ReqShipDate.Value, so the job
                    // is expected to have that date.
                    if (ordDtl.JobScenario.OrderHeader.UserOrdHdrConfig.Any(c => c.IsShipDatePerJob == 1))
                    {
                        reqShipDate = ordDtl.JobScenario.OrderHeader.ReqShipDate.Value;
                    }
                    var priorityIndex = 1000 + ordDtl.PriorityIndex.Value;
                    sb.Clear();
                    sb.AppendLine("insert into OrderDetail (");
                    sb.AppendLine("    JobScenarioId, OrderDetailGUID, Unit_ShipDate, ");
                    sb.AppendLine("    ListPrice, ListTotal, ProductDesc, PartNo,");
                    sb.AppendLine("    ModelID, Unit_Type, OrdQty, Multiplier, PriorityIndex");
                    sb.AppendLine(")");
                    sb.AppendLine("values (");
                    sb.AppendLine($"{ordDtl.JobScenarioId}, '{orderGuid}', {reqShipDate}, ");
                    // Single quotes in the text values are doubled so they stay inside the SQL
                    // string literals. The adder line always has a quantity of 1, so ListTotal
                    // equals ListPrice.
                    sb.AppendLine($"{adder.ListPrice}, {adder.ListPrice * ordQty}, '{adder.Description?.Replace("'", "''")}', '{adder.PartNbr?.Replace("'", "''")}', ");
                    sb.AppendLine($"'{adder.MfgPartNbr?.Replace("'", "''")}', '{"Adder"}', {ordQty}, {multiplier}, {priorityIndex}");
                    // SQLite's last_insert_rowid() returns the id of the OrderDetail row just
                    // inserted. That id becomes the AdderDetailId, and also the ItemNo of the
                    // config row added next.
                    sb.AppendLine("); select last_insert_rowid();");
                    command.CommandText = sb.ToString();
                    ordAdderRowId = Convert.ToInt64(command.ExecuteScalar());
                    result.ResultCode++;

                    sb.Clear();
                    sb.AppendLine("insert into UserOrdDtlConfig (ItemNo, UserOrdDtlConfigGUID, OrderDetailGUID, PriceVersion)");
                    sb.AppendLine("values (");
                    sb.AppendLine($"{ordAdderRowId}, ");
                    sb.AppendLine($"'{Guid.NewGuid()}', ");
                    sb.AppendLine($"'{orderGuid}', ");
                    // The price version is copied from the unit's first UserOrdDtlConfig, so the
                    // unit must have at least one config row.
                    sb.AppendLine($"{ordDtl.UserOrdDtlConfig[0].PriceVersion});");
                    command.CommandText = sb.ToString();
                    result.ResultCode += command.ExecuteNonQuery();
                }

                if (ordAdderRowId > 0)
                {
                    sb.Clear();
                    sb.AppendLine("insert into OrderDetailAdder (UnitDetailId, AdderDetailId, JobScenarioId, AdderId)");
                    // This link row ties the unit to the adder line. It is added whether the line
                    // was created just now or already existed.
                    sb.AppendLine($"values ({ordDtl.Id}, {ordAdderRowId}, {ordDtl.JobScenarioId}, {adder.Id})");
                    command.CommandText = sb.ToString();

                    result.ResultCode += command.ExecuteNonQuery();
                    result.Message = SUCCESS;
                    if (localTrans) { command.Transaction.Commit(); }
                }
                else
                {
                    if (localTrans) { command.Transaction?.Rollback(); }
                    result.ResultCode = 0;
                    result.Message = "No AdderDetialId value";
                }
            }
            catch (Exception ex)
            {
                // This method reports failure with ResultCode 0, not -1. The exception travels
                // back in Result so that AddOrderDetailAdders can rethrow it.
                result.ResultCode = 0;
                result.Message = ERROR;
                result.Result = ex;
                if (localTrans) { RollbackChanges(); }
            }
            finally
            {
                // The command is disposed only when this method started the transaction, and that
                // includes a command the caller passed in without one. A command that arrived with
                // a transaction is left for the caller to dispose.
                if (localTrans) { command?.Dispose(); }
            }

            return result;
        }

        /// <summary>
        /// Adds an adder that is counted per unit. If the adder is not unique, every unit in the
        /// scenario shares one line, and each added unit raises that line's quantity by one. If it
        /// is unique, each unit gets its own line.
        /// </summary>
        private DBResult AddOrderDetailAdderForUnit(OrderDetail ordDtl, UnitLineItemAdder adder, DbCommand? command)
        {
            var result = new DBResult(0, SUCCESS);
            bool localTrans = false;
            var sb = new StringBuilder();
            long ordAdderRowId = -1;

            try
            {
                if (command == null) command = _dbConn.CreateCommand();
                if (command.Transaction == null)
                {
                    command.Transaction = BeginTransaction();
                    localTrans = true;
                }

                if (adder.IsUnique == 0)
                {
                    // Only a non-unique adder looks for an existing line to reuse. Any IsUnique
                    // value other than 0 skips this lookup and leaves ordAdderRowId at -1, so a
                    // new line is inserted below.
                    var adders = GetOrderDetailAddersForScenario(ordDtl.JobScenarioId, adder.Id);
                    if (adders.Count > 0)
                    {
                        ordAdderRowId = adders.First().AdderDetailId;
                        sb.AppendLine("update OrderDetail ");
                        // In an SQL UPDATE, the right-hand side reads the row's old values, so
                        // OrdQty + 1 in ListTotal is the new quantity. For example, OrdQty 2 and
                        // ListPrice 50 become OrdQty 3 and ListTotal 150.
                        sb.AppendLine($"set OrdQty = OrdQty + 1, Multiplier = {ordDtl.Multiplier}, ListTotal = {adder.ListPrice} * (OrdQty + 1)");
                        sb.AppendLine($"where Id = {ordAdderRowId};");

                        sb.AppendLine("update UserOrdDtlConfig ");
                        sb.AppendLine($"set PriceVersion = {ordDtl.UserOrdDtlConfig[0].PriceVersion} ");
                        sb.AppendLine($"where ItemNo = {ordAdderRowId};");

                        command.CommandText = sb.ToString();
                        result.ResultCode += command.ExecuteNonQuery();
                    }
                }

                // A line is created here for a unique adder, or for a non-unique adder that has no
                // line yet in this scenario.
                if (adder.IsUnique == 1 || ordAdderRowId == -1)
                {
                    var orderGuid = Guid.NewGuid().ToString();
                    var shipDate = DateTime.Now;
                    shipDate = shipDate.AddMonths(6);
                    long? reqShipDate = shipDate.Date.ToUnixDate();

                    if (ordDtl.JobScenario.OrderHeader.UserOrdHdrConfig.Any(c => c.IsShipDatePerJob == 1))
                    {
                        reqShipDate = ordDtl.JobScenario.OrderHeader.ReqShipDate.Value;
                    }
                    // The line description of a unique adder starts with the unit's Tag followed
                    // by a space, which tells the per-unit lines apart. A shared line keeps the
                    // plain adder description.
                    var description = adder.IsUnique == 1 ? ordDtl.Tag + " " + adder.Description : adder.Description;
                    var priorityIndex = 1000 + ordDtl.PriorityIndex.Value;
                    sb.Clear();
                    sb.AppendLine("insert into OrderDetail (");
                    sb.AppendLine("    JobScenarioId, OrderGUID, OrderDetailGUID, Unit_ShipDate, ");
                    sb.AppendLine("    ListPrice, ListTotal, ProductDesc, PartNo,");
                    sb.AppendLine("    ModelID, Unit_Type, OrdQty, Multiplier, PriorityIndex");
                    sb.AppendLine(")");
                    sb.AppendLine("values (");
                    sb.AppendLine($"    {ordDtl.JobScenarioId},'{ordDtl.OrderGUID}', '{orderGuid}', {reqShipDate}, ");
                    // The new line takes the unit's OrdQty and Multiplier. For example, a unit
                    // with OrdQty 2 and ListPrice 50 gives ListTotal 100.
                    sb.AppendLine($"    {adder.ListPrice}, {adder.ListPrice * ordDtl.OrdQty}, '{description?.Replace("'", "''")}', '{adder.PartNbr?.Replace("'", "''")}', ");
                    sb.AppendLine($"    '{adder.MfgPartNbr?.Replace("'", "''")}', '{"Adder"}', {ordDtl.OrdQty}, {ordDtl.Multiplier}, {priorityIndex}");
                    sb.AppendLine("); select last_insert_rowid();");

                    command.CommandText = sb.ToString();
                    ordAdderRowId = Convert.ToInt64(command.ExecuteScalar());
                    result.ResultCode++;

                    sb.Clear();
                    sb.AppendLine("insert into UserOrdDtlConfig (");
                    sb.AppendLine("ItemNo, UserOrdDtlConfigGUID, OrderDetailGUID, PriceVersion");
                    sb.AppendLine(")");
                    sb.AppendLine("values (");
                    sb.AppendLine($"{ordAdderRowId}, ");
                    sb.AppendLine($"'{Guid.NewGuid()}', ");
                    sb.AppendLine($"'{orderGuid}', ");
                    sb.AppendLine($"{ordDtl.UserOrdDtlConfig[0].PriceVersion});");

                    command.CommandText = sb.ToString();
                    result.ResultCode += command.ExecuteNonQuery();
                }
                // The unit's link to the line is inserted on every path, whether the line was
                // reused or created.
                sb.Clear();
                sb.AppendLine("insert into OrderDetailAdder (");
                sb.AppendLine("UnitDetailId, AdderDetailId, JobScenarioId, AdderId");
                sb.AppendLine(")");
                sb.AppendLine("values (");
                sb.AppendLine($"{ordDtl.Id}, {ordAdderRowId}, {ordDtl.JobScenarioId}, {adder.Id}");
                sb.AppendLine(")");

                command.CommandText = sb.ToString();
                result.ResultCode += command.ExecuteNonQuery();

                if (localTrans) { command.Transaction.Commit(); }
                result.Message = SUCCESS;
            }
            catch (Exception ex)
            {
                result.ResultCode = 0;
                result.Message = ex.Message;
                result.Result = ex;
                if (localTrans) { command.Transaction?.Rollback(); }
            }
            finally
            {
                if (localTrans) { command?.Dispose(); }
            }

            return result;
        }
        #endregion
        #endregion

        #region Delete order detail adders
        public DBResult DeleteOrderDetailAdders(List<KeyValuePair<OrderDetail, List<UnitLineItemAdder>>> ordDtlAdderList, DbTransaction? transaction = null)
        {
            // Starts as a success with ResultCode 0, so a null or empty list returns success
            // without changing anything.
            var result = new DBResult(0, SUCCESS);
            DbCommand cmdLastRowId = null;

            bool localTrans = transaction == null;
            try
            {
                if (localTrans) { transaction = BeginTransaction(); }
                // The command is created with the transaction already set. This makes
                // DeleteOrderDetailAdder and its helpers join the transaction instead of starting
                // their own.
                cmdLastRowId = _dbConn.CreateCommand();
                cmdLastRowId.Transaction = transaction;
                var ctrlPrm = cmdLastRowId.CreateParameter();
                ctrlPrm.ParameterName = "Id";
                ctrlPrm.DbType = DbType.Int64;
                cmdLastRowId.Parameters.Add(ctrlPrm);

                if (ordDtlAdderList != null && ordDtlAdderList.Count > 0)
                {
                    foreach (KeyValuePair<OrderDetail, List<UnitLineItemAdder>> pair in ordDtlAdderList)
                    {
                        foreach (var currAdder in pair.Value)
                        {
                            var intermResult = DeleteOrderDetailAdder(pair.Key, currAdder, cmdLastRowId);
                            if (intermResult.Result is Exception)
                            {
                                throw (intermResult.Result as Exception);
                            }
                            result.ResultCode += intermResult.ResultCode;
                        }
                    }

                    // The header total is recomputed through UpdateOrderHeaderListTotal only if
                    // some row was deleted or updated. It uses the first pair's scenario, so every
                    // pair is expected to belong to the same job.
                    if (result.ResultCode > 0)
                    {
                        UpdateOrderHeaderListTotal(ordDtlAdderList.First().Key.JobScenario, transaction);
                        result.Message = SUCCESS;
                    }

                    // This commit is reached only when the list has entries. For an empty list,
                    // the local transaction is only disposed in the finally block, and disposing
                    // an ADO.NET transaction that was never committed rolls it back.
                    if (localTrans) { SaveChanges(); }
                }
            }
            catch (Exception ex)
            {
                if (localTrans) { RollbackChanges(); }
                result.ResultCode = 0;
                result.Result = ex;
                result.Message = ex.Message;
            }
            finally
            {
                cmdLastRowId?.Dispose();
                if (localTrans) { transaction?.Dispose(); }
            }
            return result;
        }

        /// <summary>
        /// Sends the adder to the per-unit or the per-scenario delete helper, depending on
        /// IsPerUnit.
        /// </summary>
        private DBResult DeleteOrderDetailAdder(OrderDetail ordDtl, UnitLineItemAdder adder, DbCommand? command)
        {
            var result = new DBResult();
            bool localTrans = false;

            try
            {
                if (command == null) command = _dbConn.CreateCommand();
                if (command.Transaction == null)
                {
                    command.Transaction = BeginTransaction();
                    localTrans = true;
                }

                if (adder.IsPerUnit == 1)
                {
                    result = DeleteOrderDetailAdderForUnit(ordDtl, adder, command);
                }
                else
                {
                    result = DeleteOrderDetailAdderForScenario(ordDtl, adder, command);
                }

                // When this method owns the transaction, it commits only if the helper changed at
                // least one row. A result of 0 rolls back, which includes the case where the
                // helper caught an error.
                if (localTrans)
                {
                    if (result.ResultCode > 0) { command.Transaction.Commit(); }
                    else { command.Transaction.Rollback(); }
                }
            }
            catch (Exception ex)
            {
                result.ResultCode = 0;
                result.Result = ex;
                result.Message = ex.Message;
            }
            finally
            {
                if (localTrans) { command?.Dispose(); }
            }

            return result;
        }

        /// <summary>
        /// Removes this unit's use of a shared scenario adder. If this unit holds the last link,
        /// the whole adder line is deleted; otherwise only the unit's link is removed.
        /// </summary>
        private static DBResult DeleteOrderDetailAdderForScenario(OrderDetail ordDtl, UnitLineItemAdder adder, DbCommand? command)
        {
            var result = new DBResult();
            var sb = new StringBuilder();
            sb.AppendLine("select AdderDetailId ");
            sb.AppendLine("from OrderDetailAdder ");
            sb.AppendLine($"where UnitDetailId = {ordDtl.Id} and JobScenarioId = {ordDtl.JobScenarioId} and AdderId = {adder.Id}");
            command.CommandText = sb.ToString();
            // When the unit has no link, the scalar is null and rowId becomes 0, so the delete
            // that follows matches nothing.
            var rowId = Convert.ToInt64(command.ExecuteScalar());

            sb.Clear();
            sb.AppendLine("select count(AdderId) ");
            sb.AppendLine("from OrderDetailAdder ");
            sb.AppendLine($"where JobScenarioId = {ordDtl.JobScenarioId} and AdderId = {adder.Id}");
            command.CommandText = sb.ToString();
            // Counts the links to this adder across all units in the scenario.
            var cnt = Convert.ToInt32(command.ExecuteScalar());

            if (cnt == 1)
            {
                sb.Clear();
                sb.AppendLine("delete from OrderDetail ");
                sb.AppendLine($"where Id = {rowId}");
            }
            else
            {
                sb.Clear();
                sb.AppendLine("delete from OrderDetailAdder ");
                sb.AppendLine($"where AdderDetailId = {rowId} and UnitDetailId = {ordDtl.Id} and AdderId = {adder.Id}");
            }

            try
            {
                command.CommandText = sb.ToString();
                result.ResultCode = command.ExecuteNonQuery();
                // The id of the affected adder line is passed back in Result.
                result.Result = rowId;
                result.Message = SUCCESS;
            }
            catch (Exception ex)
            {
                result.ResultCode = 0;
                result.Message = ex.Message;
                result.Result = ex;
            }

            return result;
        }

        /// <summary>
        /// Undoes AddOrderDetailAdderForUnit. A unique adder's line belongs to this unit alone and
        /// is deleted outright. A shared line is deleted when this unit holds its last link;
        /// otherwise the unit's link is removed and the line's quantity drops by one.
        /// </summary>
        private static DBResult DeleteOrderDetailAdderForUnit(OrderDetail ordDtl, UnitLineItemAdder adder, DbCommand? command)
        {
            var result = new DBResult();
            var sb = new StringBuilder();
            sb.AppendLine("select AdderDetailId ");
            sb.AppendLine("from OrderDetailAdder ");
            sb.AppendLine($"where UnitDetailId = {ordDtl.Id} and JobScenarioId = {ordDtl.JobScenarioId} and AdderId = {adder.Id}");
            command.CommandText = sb.ToString();
            var rowId = Convert.ToInt64(command.ExecuteScalar());

            sb.Clear();
            if (adder.IsUnique == 1)
            {
                sb.AppendLine("delete from OrderDetail ");
                sb.AppendLine($"where Id = {rowId}");
            }
            else
            {
                sb.AppendLine("select count(AdderId) ");
                sb.AppendLine("from OrderDetailAdder ");
                sb.AppendLine($"where JobScenarioId = {ordDtl.JobScenarioId} and AdderId = {adder.Id}");
                command.CommandText = sb.ToString();
                var cnt = Convert.ToInt32(command.ExecuteScalar());

                if (cnt == 1)
                {
                    sb.Clear();
                    sb.AppendLine("delete from OrderDetail ");
                    sb.AppendLine($"where Id = {rowId}");
                }
                else
                {
                    sb.Clear();
                    sb.AppendLine("delete from OrderDetailAdder ");
                    sb.AppendLine($"where AdderDetailId = {rowId} and UnitDetailId = {ordDtl.Id} and AdderId = {adder.Id};");
                    sb.AppendLine("update OrderDetail ");
                    // As in the add path, OrdQty - 1 reads the old quantity. For example, OrdQty 3
                    // and ListPrice 50 become OrdQty 2 and ListTotal 100.
                    sb.AppendLine($"set OrdQty = OrdQty - 1, ListTotal = {adder.ListPrice} * (OrdQty - 1) ");
                    sb.AppendLine($"where Id = {rowId};");
                }
            }

            try
            {
                command.CommandText = sb.ToString();
                // ResultCode is the number of rows this statement changed.
                result.ResultCode = command.ExecuteNonQuery();
                result.Result = rowId;
                result.Message = SUCCESS;
            }
            catch (Exception ex)
            {
                result.ResultCode = 0;
                result.Message = ex.Message;
                result.Result = ex;
            }

            return result;
        }

        /// <summary>
        /// Removes this unit's links to adders whose id is not in the list, and those adder lines
        /// that no other unit links to. An empty or null list does so for every adder of the unit.
        /// </summary>
        public DBResult DeleteStrandedAdders(OrderDetail ordDtl, List<UnitLineItemAdder> adderList, DbTransaction? transaction = null)
        {
            var result = new DBResult(0, SUCCESS);
            var localTrans = transaction == null;
            var filter = "";
            // For example, adders with ids 4 and 9 give the filter " and AdderId not in (4,9)",
            // which spares those links. With no filter, every link of the unit is chosen.
            if (adderList?.Count > 0)
            {
                filter = " and AdderId not in (" + string.Join(",", adderList.Select(a => a.Id)) + ")";
            }

            // When the unit has no links to remove, nothing runs and the result stays a success
            // with ResultCode 0.
            List<OrderDetailAdder> ordDtlAdder = GetEntities<OrderDetailAdder>($"where UnitDetailId = {ordDtl.Id}{filter};");
            if (ordDtlAdder.Count > 0)
            {
                try
                {
                    // This command takes the transaction from the parameter, so a caller's
                    // transaction covers it.
                    var cmd = _dbConn.CreateCommand();
                    cmd.Transaction = transaction;
                    // A line is deleted only if no other unit still links to it. The unit's links
                    // are then removed with the same filter. The :unitId parameter is used in both
                    // statements.
                    cmd.CommandText = $"delete from OrderDetail where Id in (" + string.Join(',', ordDtlAdder.Select(a => a.AdderDetailId)) + ")"
                        + " and Id not in (select AdderDetailId from OrderDetailAdder where UnitDetailId <> :unitId);"
                        + $"delete from OrderDetailAdder where UnitDetailId = :unitId{filter};";
                    var pUnitId = cmd.CreateParameter();
                    pUnitId.ParameterName = "unitId";
                    pUnitId.Value = ordDtl.Id;
                    cmd.Parameters.Add(pUnitId);
                    result.ResultCode = cmd.ExecuteNonQuery();
                    if (localTrans) { SaveChanges(); }
                }
                catch (Exception ex)
                {
                    if (localTrans) { RollbackChanges(); }
                    if (result.Result != ex) { result.Result = ex; }
                    result.Message = ex.Message;
                    result.ResultCode = -1;
                }
            }

            return result;
        }
        #endregion

        #region Get OrderDetailAdders
        /// <summary>
        /// An adderId below 0, which is the default, returns every link of the unit. An adderId of
        /// 0 or more returns only the links to that adder.
        /// </summary>
        public List<OrderDetailAdder> GetOrderDetailAddersForUnit(long unitDtlId, long adderId = -1)
        {
            return adderId >= 0
                ? GetEntities<OrderDetailAdder>($"where UnitDetailId = {unitDtlId} and AdderId = {adderId}")
                : GetEntities<OrderDetailAdder>($"where UnitDetailId = {unitDtlId}");
        }
        /// <summary>
        /// Uses the same rule as GetOrderDetailAddersForUnit, but selects links by job scenario
        /// instead of by unit.
        /// </summary>
        public List<OrderDetailAdder> GetOrderDetailAddersForScenario(long jobScenariolId, long adderId = -1)
        {
            return adderId >= 0
                ? GetEntities<OrderDetailAdder>($"where JobScenarioId = {jobScenariolId} and AdderId = {adderId}")
                : GetEntities<OrderDetailAdder>($"where JobScenarioId = {jobScenariolId}");
        }
        /// <summary>
        /// Returns true when GetEntity finds a link for this scenario and adder, no matter which
        /// unit holds it.
        /// </summary>
        public bool HasPerScenarioAdder(long sceanarioId, long adderId)
        {
            var adder = GetEntity<OrderDetailAdder>($"where JobScenarioId = {sceanarioId} and AdderId = {adderId}");
            return adder != null ? true : false;
        }
        #endregion
        #endregion
    }
}
