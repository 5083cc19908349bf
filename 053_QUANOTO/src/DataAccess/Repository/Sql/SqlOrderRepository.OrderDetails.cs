/*
 * Deletes, recycles, restores, reads and updates order detail lines and their child records in the
 * SQLite order repository. Write methods share one transaction rule: when no transaction is passed
 * in, they open one with BeginTransaction and end it with SaveChanges or RollbackChanges; when a
 * caller passes one, the caller owns commit and rollback. Errors are not thrown to the caller;
 * they come back in DBResult, with the Exception in Result and a failure ResultCode.
 * DeleteOrderDetails runs DeleteOrderDetail once per item inside one transaction. Readers load the
 * OrderDetail row and can then load each child collection with its own query.
 */
#region using

using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Models.Ecat32Db;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;


#endregion


// ReSharper disable UseRawString

namespace QUANOTO.DataAccess.Repository.Sql
{
  public partial class SqlOrderRepository : SqlRepository, IOrderRepository, IRepository
  {
    #region public methods

    /// <summary>
    /// Deletes one line item with its adders and returns, in Result, the list of OrderDetail ids
    /// that were removed, including any pulled in by a split unit. On failure, Result holds the
    /// Exception and ResultCode is 0.
    /// </summary>
    public DBResult DeleteOrderDetail(OrderDetailAdderPair dtlAdderPair, bool calcOrderTotal = true, DbTransaction transaction = null)
    {
      DBResult retVal = new DBResult();
      List<long> orderDetailsForUnitLineItemAdder = new List<long>();
      // True only when the caller gave no transaction, so this method begins, commits and rolls
      // back on its own.
      bool doSaveChanges = transaction == null;

      if (dtlAdderPair != null)
      {
        try
        {
          if (doSaveChanges) { transaction = BeginTransaction(); }
          OrderDetail ordDtl = dtlAdderPair.OrderDetail;
          StringBuilder stmt = new StringBuilder();
          using (DbCommand cmd = _dbConn.CreateCommand())
          {
            // The cast means only a SQLite transaction (or null) is accepted; any other provider's
            // transaction throws here and ends in the catch block.
            cmd.Transaction = (SqliteTransaction)transaction;
            // One Id parameter is shared by the adder helpers and the final delete. Each statement
            // sets its value before it runs.
            DbParameter idParameter = cmd.CreateParameter();
            idParameter.ParameterName = "Id";
            idParameter.DbType = DbType.Int64;
            cmd.Parameters.Add(idParameter);
            if (dtlAdderPair.UnitLineItemsAdders?.Count > 0)
            {
              foreach (UnitLineItemAdder adder in dtlAdderPair.UnitLineItemsAdders)
              {
                // An IsPerUnit of 1 routes to the per-unit delete; every other value routes to the
                // scenario-level delete.
                if (adder.IsPerUnit == 1)
                { retVal = DeleteOrderDetailAdderForUnit(ordDtl, adder, cmd); }
                else
                { retVal = DeleteOrderDetailAdderForScenario(ordDtl, adder, cmd); }

                // The helpers report failure as an Exception in Result. Rethrowing sends control
                // to the catch so the owned transaction is rolled back. On success Result holds
                // the affected detail id, which is unboxed as long.
                if (retVal.Result is Exception ex) { throw ex; }
                orderDetailsForUnitLineItemAdder.Add((long)retVal.Result);
              }
            }

            // If the line belongs to a split unit, DeleteSplitUnit removes it through the same
            // command and returns every detail id it removed. Otherwise the single row is deleted
            // directly below.
            retVal = GetSplitUnitDetail(ordDtl.Id, false);
            SplitUnitDetail suDtl = retVal.Result as SplitUnitDetail;
            if (suDtl != null)
            {
              retVal = DeleteSplitUnit(suDtl, cmd);
              if (retVal.Result is Exception ex) { throw ex; }
              orderDetailsForUnitLineItemAdder.AddRange(retVal.Data<List<long>>());
            }
            else
            {

              stmt.Clear();
              stmt.AppendLine("delete from OrderDetail ");
              stmt.AppendLine("where Id = :Id");

              cmd.CommandText = stmt.ToString();
              idParameter.Value = ordDtl.Id;
              // Rows deleted: 1 for an existing Id, 0 when no row has that Id.
              retVal.ResultCode = cmd.ExecuteNonQuery();

              orderDetailsForUnitLineItemAdder.Add(ordDtl.Id);
            }

            // Lead-time and total upkeep runs only if the chosen branch reported at least one
            // affected row.
            if (retVal.ResultCode > 0)
            {
              //removes lead times when the scenario has no details left
              if (!EntityExists<OrderDetail>($"where JobScenarioId = {ordDtl.JobScenarioId}"))
              {
                Exception removeLeadTimesEx = RemoveAllLeadTimesForScenario(ordDtl.JobScenarioId, transaction).Result as Exception;
                if (removeLeadTimesEx != null) { throw removeLeadTimesEx; }
              }

              if (calcOrderTotal)
              {
                // Callers that delete in batches pass false here for all but the last item, so the
                // header total is recomputed once.
                Exception ex = UpdateOrderHeaderListTotal(ordDtl.JobScenario, transaction).Result as Exception;
                if (ex != null) { throw ex; }
              }

              // Runs whenever something was deleted, whether or not the total was recalculated.
              UpdateLeadTimeForScenario(ordDtl.JobScenarioId, transaction);
            }

            if (doSaveChanges) { SaveChanges(); }
            retVal.Message = SUCCESS;
            // Result is replaced with the id list, while ResultCode keeps the row count from the
            // delete step.
            retVal.Result = orderDetailsForUnitLineItemAdder;
          }
        }
        catch (Exception ex)
        {
          // With a caller's transaction nothing is rolled back here; the caller sees the Exception
          // in Result and must roll back itself.
          if (doSaveChanges) { RollbackChanges(); }
          retVal.ResultCode = 0;
          retVal.Message = ex.Message;
          retVal.Result = ex;
        }
      }

      // A null pair returns a fresh DBResult with nothing deleted.
      return retVal;
    }

    /// <summary>
    /// Deletes several line items in one transaction; if any item fails, the whole batch is rolled
    /// back when this method owns the transaction. Returns all removed detail ids in Result.
    /// </summary>
    public DBResult DeleteOrderDetails(List<OrderDetailAdderPair> odList, DbTransaction transaction = null)
    {
      DBResult retVal = new DBResult();
      var doSaveChanges = transaction == null;
      List<long> dList = new List<long>();

      if (odList != null && odList.Count > 0)
      {
        try
        {
          if (doSaveChanges) { transaction = BeginTransaction(); }

          var counter = 0;
          foreach (OrderDetailAdderPair odAp in odList)
          {
            // Only the last item recalculates the header total. With 3 items, counter becomes 1, 2
            // and 3, so only the third call gets true, and it uses that item's JobScenario.
            var calcOrderTotal = ++counter == odList.Count;
            DBResult res = DeleteOrderDetail(odAp, transaction: transaction, calcOrderTotal: calcOrderTotal);

            if (res.Result is Exception deleteEx)
            {
              throw deleteEx;
            }

            // Each successful call returns its removed ids, which include split-unit siblings, so
            // the list can be longer than odList.
            dList.AddRange(res.Data<List<long>>());
          }

          if (doSaveChanges) { SaveChanges(); }
          // ResultCode is the number of removed ids, not the number of SQL rows affected.
          retVal.ResultCode = dList.Count;
          retVal.Result = dList;
          retVal.Message = SUCCESS;
        }
        catch (Exception ex)
        {
          if (doSaveChanges) { RollbackChanges(); }
          retVal.ResultCode = 0;
          retVal.Result = ex;
          // Message is the ERROR constant here, while the single-item delete puts the exception
          // text in Message.
          retVal.Message = ERROR;
        }
      }

      return retVal;
    }

    /// <summary>
    /// Returns one more than the highest PriorityIndex among the scenario's non-adder lines; a null
    /// Unit_Type counts as non-adder. For example, indexes 1, 2 and 5 give 6. With no such lines,
    /// max() is NULL and the default of 1 is kept. A failed query is logged and returns -1.
    /// </summary>
    public int GetNextPriorityIndex(long jsId)
    {
      var nextIndex = 1;
      using (DbCommand cmd = _dbConn.CreateCommand())
      {
        cmd.CommandText = $"select max(PriorityIndex) + 1 from OrderDetail where JobScenarioId = {jsId} and (Unit_Type is null or Unit_Type <> 'Adder')";
        
        try
        { 

          using (DbDataReader rdr = cmd.ExecuteReader())
          {
            if (rdr.Read())
            {
              if (!rdr.IsDBNull(0))
              { nextIndex = rdr.GetInt32(0); }
            }
          }

        }
        catch (Exception ex)
        {
          _logger?.LogError(ex, "[GetNextPriorityIndex]");
          nextIndex = -1;
        }

      }
      return nextIndex;
    }

    /// <summary>
    /// Returns the next SplitSysId across the whole SplitUnitDetail table, or 1 when the table is
    /// empty or max() is NULL. For example, a highest id of 7 gives 8. Unlike GetNextPriorityIndex
    /// there is no catch, so query errors reach the caller.
    /// </summary>
    public int GetNextSplitId()
    {
      var splitId = 1;

      using (var cmd = _dbConn.CreateCommand())
      {
        cmd.CommandText = "select max(SplitSysId) + 1 from SplitUnitDetail";
        using (var rdr = cmd.ExecuteReader())
        {
          if (rdr.Read())
          {
            if (!rdr.IsDBNull(0))
            { splitId = rdr.GetInt32(0); }

          }
        }
      }


      return splitId;
    }

    /// <summary>
    /// The scenario is loaded outside the try, so a failure there propagates instead of being
    /// returned. Lines are ordered by PriorityIndex, with Id as the tie-breaker. ResultCode is the
    /// line count, or -1 on error.
    /// </summary>
    public DBResult GetOrderLines(long scenarioId)
    {
      DBResult retVal = new DBResult();
      var js = GetEntity<Models.Domain.JobScenario>(scenarioId);

      try
      {
        retVal.Result = GetEntities<OrderDetail>($"where JobScenarioId = {scenarioId} order by PriorityIndex, Id", js);
        retVal.ResultCode = ((List<OrderDetail>)retVal.Result).Count;
        retVal.Message = SUCCESS;
      }
      catch (Exception ex)
      {
        retVal.ResultCode = -1;
        retVal.Result = ex;
        retVal.Message = ex.Message;
      }

      return retVal;
    }

    /// <summary>
    /// The ids are joined into an IN list; for example, [4, 9] gives "where Id in (4,9)". Children
    /// are not loaded. ResultCode is the number of rows found, or -1 on error.
    /// </summary>
    public DBResult GetOrderLines(List<long> dtlIds)
    {
      DBResult retVal = new DBResult(0, SUCCESS);

      try
      {
        retVal.Result = GetEntities<OrderDetail>($"where Id in ({string.Join(",", dtlIds)})");
        retVal.ResultCode = ((List<OrderDetail>)retVal.Result).Count;
      }
      catch (Exception ex)
      {
        retVal.ResultCode = -1;
        retVal.Result = ex;
        retVal.Message = ex.Message;
      }

      return retVal;
    }
    
    /// <summary>
    /// Loads one line with all its children. ResultCode is 1 whenever no exception occurs, so
    /// callers must check Result for null to detect a missing row.
    /// </summary>
    public DBResult GetOrderLine(long id, Models.Domain.JobScenario parent = null)
    {
      DBResult retVal = new DBResult(0, SUCCESS);
      try
      {
        retVal.Result = GetOrderDetail(id, true, parent);
        retVal.ResultCode = 1;
        retVal.Message = SUCCESS;
      }
      catch (Exception ex)
      {
        retVal.ResultCode = -1;
        retVal.Result = ex;
        retVal.Message = ex.Message;
      }
      return retVal;
    }

    /// <summary>
    /// Reads the row and, if includeChildren is set, runs one query per child collection with the
    /// detail as parent. The child tables key on different columns: ItemNo, UnitID, OrderDetailID
    /// or OrderDetailId. With includeChildren false, only the row itself is returned.
    /// </summary>
    internal OrderDetail GetOrderDetail(long id, bool includeChildren = true, Models.Domain.JobScenario js = null)
    {
      OrderDetail ordDtl = GetEntity<OrderDetail>(id, js);

      if (ordDtl != null && includeChildren)
      {
        ordDtl.OrderDetailTags = GetEntities<OrderDetailTag>($"where ItemNo = {ordDtl.Id}", ordDtl);
        ordDtl.SpecialInfoRecs = GetEntities<SpecialInfo>($"where UnitID = {ordDtl.Id}", ordDtl);
        ordDtl.UnitPerformanceValues = GetEntities<UnitPerformanceValues>($"where OrderDetailID = {ordDtl.Id}", ordDtl);
        ordDtl.UnitOption = GetEntities<Models.Domain.UnitOption>($"where OrderDetailID = {ordDtl.Id}", ordDtl);
        ordDtl.UnitNameplate = GetEntities<Models.Domain.UnitNameplate>($"where OrderDetailId = {ordDtl.Id}", ordDtl);
        ordDtl.UserOrdDtlConfig = GetEntities<UserOrdDtlConfig>($"where ItemNo = {ordDtl.Id}", ordDtl);
        ordDtl.OrderDetailError = GetEntities<Models.Domain.OrderDetailError>($"where ItemNo = {ordDtl.Id}", ordDtl);
        ordDtl.ForecastableODs = GetEntities<Models.Domain.ForecastableOD>($"where OrderDetailId = {ordDtl.Id}", ordDtl);
        // IsForecastable is derived, not read: it is 1 if at least one ForecastableOD row exists
        // and 0 otherwise.
        ordDtl.IsForecastable = ordDtl.ForecastableODs.Count > 0 ? 1 : 0;
        ordDtl.RalritoUnitDetail = GetEntity<Models.Domain.RalritoUnitDetail>($"where OrderDetailId = {ordDtl.Id}", ordDtl);
        ordDtl.UnitDocument = GetEntities<Models.Domain.UnitDocument>($"where OrderDetailId = {ordDtl.Id}", ordDtl);
        ordDtl.UnitPriceDetail = GetEntities<Models.Domain.UnitPriceDetail>($"where OrderDetailId = {ordDtl.Id}", ordDtl);
      }

      return ordDtl;
    }

    /// <summary>
    /// Loads all lines of a scenario ordered by PriorityIndex. A non-empty unitSource adds a
    /// filter; for example, [2, 7] appends " and UnitInputSourceId in (2,7)", while null or empty
    /// adds nothing. With children, each line costs 11 more queries, so 5 lines take 1 + 55
    /// queries.
    /// </summary>
    internal List<OrderDetail> GetOrderDetailsForScenario(Models.Domain.JobScenario js, bool includeChildren = true, List<long> unitSource = null)
    {
      var unitSourceTxt = unitSource?.Count > 0 ? $" and UnitInputSourceId in ({string.Join(",", unitSource)})" : "";
      List<OrderDetail> ordDtls = GetEntities<OrderDetail>($"where JobScenarioId = {js.Id}{unitSourceTxt} order by PriorityIndex asc", js);

      if (includeChildren)
      {
        ordDtls.ForEach(ordDtl =>
        {
          ordDtl.OrderDetailTags = GetEntities<OrderDetailTag>($"where ItemNo = {ordDtl.Id}", ordDtl);
          ordDtl.SpecialInfoRecs = GetEntities<SpecialInfo>($"where UnitID = {ordDtl.Id}", ordDtl);
          ordDtl.UnitPerformanceValues = GetEntities<UnitPerformanceValues>($"where OrderDetailID = {ordDtl.Id}", ordDtl);
          ordDtl.UnitOption = GetEntities<Models.Domain.UnitOption>($"where OrderDetailID = {ordDtl.Id}", ordDtl);
          ordDtl.UnitNameplate = GetEntities<Models.Domain.UnitNameplate>($"where OrderDetailId = {ordDtl.Id}", ordDtl);
          ordDtl.UserOrdDtlConfig = GetEntities<UserOrdDtlConfig>($"where ItemNo = {ordDtl.Id}", ordDtl);
          ordDtl.OrderDetailError = GetEntities<Models.Domain.OrderDetailError>($"where ItemNo = {ordDtl.Id}", ordDtl);
          ordDtl.ForecastableODs = GetEntities<Models.Domain.ForecastableOD>($"where OrderDetailId = {ordDtl.Id}", ordDtl);
          ordDtl.IsForecastable = ordDtl.ForecastableODs.Count > 0 ? 1 : 0;
          ordDtl.RalritoUnitDetail = GetEntity<Models.Domain.RalritoUnitDetail>($"where OrderDetailId = {ordDtl.Id}", ordDtl);
          ordDtl.UnitDocument = GetEntities<Models.Domain.UnitDocument>($"where OrderDetailId = {ordDtl.Id}", ordDtl);
          ordDtl.UnitPriceDetail = GetEntities<Models.Domain.UnitPriceDetail>($"where OrderDetailId = {ordDtl.Id}", ordDtl);
        });
      }

      return ordDtls;
    }

    /// <summary>
    /// Soft-deletes lines by setting IsRecycled to 1 and deletes each pair's adders through the
    /// same command. It always opens its own transaction. ResultCode sums the updated rows and the
    /// adder results, and the commit and total update happen only when that sum is above 0. On
    /// error, ResultCode is -1.
    /// </summary>
    public DBResult RecyleOrderDetails(List<KeyValuePair<OrderDetail, List<UnitLineItemAdder>>> details)
    {
      DBResult retVal = new DBResult();

      if (details != null && details.Count > 0)
      {
        StringBuilder stmt = new StringBuilder();

        try
        {
          stmt.AppendLine("update OrderDetail");
          stmt.AppendLine("set IsRecycled = 1");
          stmt.AppendLine("where Id = :Id");

          using (DbCommand cmd = _dbConn.CreateCommand())
          {
            cmd.CommandText = stmt.ToString();
            DbParameter paramId = cmd.CreateParameter();
            paramId.ParameterName = "Id";
            paramId.DbType = DbType.Int64;
            cmd.Parameters.Add(paramId);

            // The transaction is opened after the command is built and is bound to it before any
            // statement runs.
            cmd.Transaction = BeginTransaction();

            foreach (var ordDtlAdderPair in details)
            {
              paramId.Value = ordDtlAdderPair.Key.Id;
              retVal.ResultCode += cmd.ExecuteNonQuery();

              if (ordDtlAdderPair.Value != null)
              {
                foreach (var adder in ordDtlAdderPair.Value)
                {
                  DBResult res = DeleteOrderDetailAdder(ordDtlAdderPair.Key, adder, cmd);

                  if (res.Result is Exception ex) { throw ex; }

                  retVal.ResultCode += res.ResultCode;
                }
              }
            }

            //Update Order DateTotal
            if (retVal.ResultCode > 0)
            {
              // The header total is recalculated once, from the first pair's JobScenario, inside
              // the transaction opened above.
              UpdateOrderHeaderListTotal(details.First().Key.JobScenario, GetCurrentTransaction());

              retVal.Message = SUCCESS;
              SaveChanges();
            }
          }

        }
        catch (Exception ex)
        {
          retVal.ResultCode = -1;
          retVal.Result = ex;
          retVal.Message = ERROR;
          RollbackChanges();
        }
      }

      return retVal;
    }

    /// <summary>
    /// Reverses RecyleOrderDetails: it clears IsRecycled and adds each pair's adders back, all in
    /// one transaction that this method opens. Only the update row counts go into ResultCode; adder
    /// results are not added.
    /// </summary>
    public DBResult RestoreOrderDetail( List<KeyValuePair<OrderDetail, List<UnitLineItemAdder>>> details)
    {
      DBResult retVal = new DBResult();

      if (details != null && details.Count > 0)
      {
        StringBuilder stmt = new StringBuilder();

        using (DbCommand cmd = _dbConn.CreateCommand())
        {
          try
          {
            stmt.AppendLine("update OrderDetail ");
            stmt.AppendLine("set IsRecycled = 0");
            stmt.AppendLine("where Id = :Id");

            cmd.CommandText = stmt.ToString();

            DbParameter paramId = cmd.CreateParameter();
            paramId.ParameterName = "Id";
            paramId.DbType = DbType.Int64;
            cmd.Parameters.Add(paramId);

            cmd.Transaction = BeginTransaction();

            foreach (var ordDtlAdderPair in details)
            {
              paramId.Value = ordDtlAdderPair.Key.Id;
              retVal.ResultCode += cmd.ExecuteNonQuery();

              if (ordDtlAdderPair.Value != null)
              {
                foreach (var adder in ordDtlAdderPair.Value)
                {
                  DBResult res;

                  // Here 0 selects the order-level add and every other value selects the per-unit
                  // add.
                  if (adder.IsPerUnit == 0)
                  {
                    res = AddOrderDetailAdderForOrder(ordDtlAdderPair.Key, adder, cmd);
                  }
                  else
                  {
                    res = AddOrderDetailAdderForUnit(ordDtlAdderPair.Key, adder, cmd);
                  }

                  // Any non-null Result from an add helper is treated as failure, so those helpers
                  // must leave Result null on success.
                  if (res.Result != null)
                  { throw res.Result as Exception; }
                }
              }
            }

            //Update Order DateTotal
            if (retVal.ResultCode > 0)
            {
              UpdateOrderHeaderListTotal(details.First().Key.JobScenario, GetCurrentTransaction());

              retVal.Message = SUCCESS;
              SaveChanges();
            }


          }
          catch (Exception ex)
          {
            // A failure here returns ResultCode 0, whereas RecyleOrderDetails returns -1.
            retVal.ResultCode = 0;
            retVal.Result = ex;
            retVal.Message = ERROR;
            RollbackChanges();
          }

        }

      }

      return retVal;
    }

    /// <summary>
    /// Updates the row built by BuildUpdateOrdDtlCommand and then writes its children in the same
    /// transaction. The first UserOrdDtlConfig, performance values, nameplate and unit option are
    /// upserted; all tags and special infos are upserted; and the price details are replaced.
    /// Returns the detail in Result, or -1 with the Exception on failure.
    /// </summary>
    public DBResult UpdateOrderDetail(OrderDetail ordDtl, bool calcOrderTotal = true, DbTransaction transaction = null)
    {
      DBResult retVal = new DBResult();
      var doSaveChanges = transaction == null;

      if (ordDtl != null)
      {
        try
        {
          if (doSaveChanges) { transaction = BeginTransaction(); }

          DbCommand cmd = BuildUpdateOrdDtlCommand(_dbConn, ordDtl);

          if (cmd != null)
          {
            cmd.Transaction = transaction;

            retVal.ResultCode = cmd.ExecuteNonQuery();

            // Children are written only when the main row was updated. A ResultCode of 0 tells
            // callers the row was not found.
            if (retVal.ResultCode > 0)
            {
              // UserOrdDtlConfig, UnitPerformanceValues and UnitNameplate are read without a null
              // check, so those collections must be non-null or the update fails. UnitOption below
              // uses a null-conditional.
              UserOrdDtlConfig uodc = ordDtl.UserOrdDtlConfig.FirstOrDefault();
              if (uodc != null)
              {
                DBResult uodcResult = UpdateUserOrdDtlConfig(uodc, transaction);

                // Upsert rule: an update that succeeds with 0 rows means no record exists yet, so
                // it is inserted instead. A new config therefore costs one update with 0 rows plus
                // one insert.
                if (uodcResult.ResultCode == 0 && uodcResult.Message == SUCCESS)
                {
                  uodcResult = AddUserOrdDtlConfig(uodc, transaction);
                }

                if (uodcResult.Result is Exception)
                { throw (Exception)uodcResult.Result; }

                retVal.ResultCode += uodcResult.ResultCode;
              }

              UnitPerformanceValues upv = ordDtl.UnitPerformanceValues.FirstOrDefault();
              if (upv != null)
              {
                DBResult upvResult = UpdateUnitPerformanceValues(upv, transaction);

                if (upvResult.ResultCode == 0 && upvResult.Message == SUCCESS)
                {
                  upvResult = AddUnitPerformanceValues(upv, transaction);
                }

                if (upvResult.Result is Exception)
                { throw (Exception)upvResult.Result; }

                retVal.ResultCode += upvResult.ResultCode;
              }

              Models.Domain.UnitNameplate unameplate = ordDtl.UnitNameplate.FirstOrDefault();
              if (unameplate != null)
              {
                // The parent's Id and GUID are copied in before the upsert so that an inserted
                // nameplate links to this line.
                unameplate.OrderDetailId = ordDtl.Id;
                unameplate.OrderDetailGUID = ordDtl.OrderDetailGUID;

                DBResult nameplateResult = UpdateUnitNameplate(unameplate, transaction);

                if (nameplateResult.ResultCode == 0 && nameplateResult.Message == SUCCESS)
                {
                  nameplateResult = AddUnitNameplate(unameplate, transaction);
                }

                if (nameplateResult.Result is Exception)
                { throw (Exception)nameplateResult.Result; }

                retVal.ResultCode += nameplateResult.ResultCode;
              }

              Models.Domain.UnitOption unitOption = ordDtl.UnitOption?.FirstOrDefault();
              if (unitOption != null)
              {
                unitOption.OrderDetailId = ordDtl.Id;
                unitOption.OrderDetailGUID = ordDtl.OrderDetailGUID;

                DBResult unitOptionResult = UpdateUnitOption(unitOption, transaction);

                if (unitOptionResult.ResultCode == 0 && unitOptionResult.Message == SUCCESS)
                {
                  unitOptionResult = AddUnitOption(unitOption, transaction);
                }

                if (unitOptionResult.Result is Exception)
                { throw (Exception)unitOptionResult.Result; }

                retVal.ResultCode += unitOptionResult.ResultCode;
              }

              //adding order tags
              if (ordDtl.OrderDetailTags?.Count > 0)
              {
                // Tags are upserted one by one, but their counts are not added to ResultCode.
                foreach (OrderDetailTag odTag in ordDtl.OrderDetailTags)
                {
                  DBResult tagResult = UpdateOrderDetailTag(odTag, transaction);

                  if (tagResult.ResultCode == 0 && tagResult.Message == SUCCESS)
                  {
                    tagResult = AddOrderDetailTag(odTag, transaction);
                  }

                  if (tagResult.Result is Exception)
                  { throw (Exception)tagResult.Result; }
                }

              }

              //add/update special instructions
              if (ordDtl.SpecialInfoRecs?.Count > 0)
              {
                // Records are split by Id: 0 means new and is inserted, above 0 means existing and
                // is updated. For example, Ids [0, 12, 0] give two inserts and one update.
                List<SpecialInfo> addList = new List<SpecialInfo>();
                addList.AddRange(ordDtl.SpecialInfoRecs.Where(x => x.Id == 0));

                DBResult specialInfoResult = AddSpecialInfo(addList, transaction);
                if (specialInfoResult.Result is Exception)
                { throw (Exception)specialInfoResult.Result; }

                List<SpecialInfo> updateList = new List<SpecialInfo>();
                updateList.AddRange(ordDtl.SpecialInfoRecs.Where(x => x.Id > 0));

                specialInfoResult = UpdateSpecialInfo(updateList, transaction);

                if (specialInfoResult.Result is Exception)
                { throw (Exception)specialInfoResult.Result; }
              }

              if (ordDtl.UnitPriceDetail?.Count > 0)
              {
                // Price details are replaced as a whole: all stored rows for the line are deleted,
                // then only entries with Id 0 are inserted. Entries that already carry an Id are
                // removed along with the old rows.
                DBResult priceDetailResult = DeleteUnitPriceDetailsForOrderDetail(ordDtl.Id, transaction);

                if (priceDetailResult.Result is Exception)
                { throw (Exception)priceDetailResult.Result; }

                priceDetailResult = AddUnitPriceDetails(ordDtl.UnitPriceDetail.Where(x => x.Id == 0).ToList(), transaction);

                if (priceDetailResult.Result is Exception)
                { throw (Exception)priceDetailResult.Result; }
              }

              if (calcOrderTotal)
              {
                Exception ex = UpdateOrderHeaderListTotal(ordDtl.JobScenario, transaction).Result as Exception;
                if (ex != null) { throw ex; }
              }

            }
            else
            {
              // ResultCode stays 0 in this case, and the message is replaced with SUCCESS below.
              retVal.Message = "no changes";
            }

            if (doSaveChanges) { SaveChanges(); }
            retVal.Result = ordDtl;
            retVal.Message = SUCCESS;

          }

        }
        catch (Exception ex)
        {
          if (doSaveChanges) { RollbackChanges(); }
          retVal.ResultCode = -1;
          retVal.Message = ERROR;
          if (retVal.Result != ex) { retVal.Result = ex; }
        }

      }

      return retVal;
    }

    /// <summary>
    /// Sets the Multiplier and Unit_ShipDate of one line by DtlId. The ship date is bound as Int64,
    /// so it is stored as an integer. ResultCode is the number of rows updated, 0 for an unknown
    /// id, or -1 on error.
    /// </summary>
    public DBResult UpdateOrderDetailMultiplierShipDate(UnitMultiplierShipDate data, DbTransaction transaction = null)
    {
      DBResult retVal = new DBResult(0, SUCCESS);
      var doSaveChanges = transaction == null;

      try
      {

        StringBuilder stmt = new StringBuilder();
        stmt.AppendLine("update OrderDetail ");
        stmt.AppendLine("set Multiplier = :Multiplier, Unit_ShipDate = :UnitShipDate ");
        stmt.AppendLine("where Id = :Id");

        using (DbCommand cmd = _dbConn.CreateCommand())
        {
          cmd.CommandText = stmt.ToString();
          DbParameter multiplierParameter = cmd.CreateParameter();
          multiplierParameter.ParameterName = "Multiplier";
          multiplierParameter.DbType = DbType.Double;
          multiplierParameter.Value = data.Multiplier;
          cmd.Parameters.Add(multiplierParameter);

          DbParameter unitShipDateParameter = cmd.CreateParameter();
          unitShipDateParameter.ParameterName = "UnitShipDate";
          unitShipDateParameter.DbType = DbType.Int64;
          unitShipDateParameter.Value = data.UnitShipDate;
          cmd.Parameters.Add(unitShipDateParameter);

          DbParameter idParameter = cmd.CreateParameter();
          idParameter.ParameterName = "Id";
          idParameter.DbType = DbType.Int64;
          idParameter.Value = data.DtlId;
          cmd.Parameters.Add(idParameter);


          // The owned transaction starts only after the command and its parameters are ready, so
          // it covers just this one statement.
          if (doSaveChanges) { transaction = BeginTransaction(); }
          cmd.Transaction = transaction;
          retVal.ResultCode = cmd.ExecuteNonQuery();
          if (doSaveChanges) { SaveChanges(); }

        }
      }
      catch (Exception ex)
      {
        if (doSaveChanges) { RollbackChanges(); }
        retVal.ResultCode = -1;
        retVal.Message = ex.Message;
        retVal.Result = ex;
      }

      return retVal;


    }

    #endregion
  }
}
