/*
 * Copies job scenarios and units between scenarios, and inserts, builds, deletes and loads order
 * headers together with their child records. Each write method takes an optional DbTransaction.
 * When none is passed, the method opens its own with BeginTransaction, commits it with SaveChanges
 * on success, and calls RollbackChanges on any exception, so callers can run several of these
 * methods inside one outer transaction. Every method reports through a DBResult: ResultCode is -1
 * on failure, and Result then holds the exception. On success Result holds the data, such as a
 * header, a list or an id map. CopyUnits copies each selected unit into the target scenario,
 * records old-to-new ids, then adds all adders in one call. AddOrderHeader inserts the header
 * first so that its new id can be stamped onto every child record it then writes.
 */
using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Extensions;
using QUANOTO.Models;
using QUANOTO.Models.Ecat32Db;
using Microsoft.Extensions.Logging;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace QUANOTO.DataAccess.Repository.Sql
{
    public partial class SqlOrderRepository
    {
        #region Copy Scenario

        /// <summary>
        /// Loads scenario scenarioId and appends a copy of it to job jobId. The copy is renumbered
        /// and renamed after the job's existing scenarios. If the job header is not found, nothing
        /// is written and the result keeps code 0 with SUCCESS.
        /// </summary>
        public DBResult CopyScenario(long scenarioId, long jobId, DbTransaction transaction = null)
        {
            DBResult result = new DBResult(0, SUCCESS);
            // Only a transaction opened here is committed or rolled back here; a transaction
            // passed in by the caller is left for the caller to finish.
            bool beginTransaction = transaction == null;

            try
            {
                if (beginTransaction)
                {
                    transaction = BeginTransaction();
                }

                JobScenario? jsCopy = GetJobScenario(scenarioId).Data<JobScenario>();
                OrderHeader? oh = GetEntity<OrderHeader>(jobId);

                if (oh != null)
                {
                    oh.JobScenarios = GetJobScenariosForJob(oh).Data<List<JobScenario>>();

                    jsCopy.JobId = jobId;
                    // The copy takes the next number after the job's highest ScenarioNbr, so gaps
                    // are not reused: existing numbers 1, 2 and 4 give 5.
                    jsCopy.ScenarioNbr = oh.JobScenarios.Select(js => js.ScenarioNbr).Max() + 1;
                    jsCopy.Name = $"Scenario [{jsCopy.ScenarioNbr}]";

                    // Counts scenarios that already carry the generated name. If one is named
                    // "Scenario [5]", the count is 1 and the copy becomes "Scenario [5]-2".
                    int dupNameCount = oh.JobScenarios.Count(j => j.Name == jsCopy.Name);

                    if (dupNameCount > 0) jsCopy.Name += $"-{dupNameCount + 1}";

                    result = AddJobScenario(jsCopy, transaction);

                    // AddJobScenario reports failure through Result instead of throwing, so the
                    // exception is rethrown here to reach the rollback in the catch block.
                    if (result.Result is Exception ex)
                    {
                        throw ex;
                    }

                    if (beginTransaction) SaveChanges();
                }
            }
            catch (Exception ex)
            {
                if (beginTransaction) RollbackChanges();

                result.ResultCode = -1;
                result.Message = ERROR;
                // Stores the caught exception in Result unless it is already the same object
                // placed there by AddJobScenario.
                if (result.Result != ex) result.Result = ex;
            }

            return result;
        }

        #endregion Copy Scenario

        #region Copy Units

        /// <summary>
        /// Copies every distinct unit keyed in input.Adders into the target scenario, along with
        /// its adders. On success it returns code 1 with Result holding a map from each source unit
        /// id to its new id. If input, its Adders or ToJobScenario is null, nothing happens and the
        /// code stays 0.
        /// </summary>
        public DBResult CopyUnits(CopyUnitInput input, DbTransaction transaction = null)
        {
            DBResult result = new DBResult(0, SUCCESS);

            if (input != null && input.Adders != null && input.ToJobScenario != null)
            {
                bool beginTransaction = transaction == null;
                // Besides feeding line loading, the map works as a guard: a unit already copied,
                // for example the other half of a split system listed as its own key, is skipped
                // on later iterations.
                Dictionary<long, long> UnitIdMap = new Dictionary<long, long>(); // key = oldUnitId : value = newUnitId (used for line loading)
                List<KeyValuePair<OrderDetail, List<UnitLineItemAdder>>> adderLists = new List<KeyValuePair<OrderDetail, List<UnitLineItemAdder>>>();
                List<UnitLineItemAdder>? unitAdders = null;

                JobScenario? toJs = input.ToJobScenario ?? GetEntity<JobScenario>(input.ToScenarioId);

                try
                {
                    if (beginTransaction)
                    {
                        transaction = BeginTransaction();
                    }

                    // Copies receive consecutive priority indexes starting from the target
                    // scenario's next free index; each copied unit advances the counter by one.
                    int priorityIndexStart = GetNextPriorityIndex(toJs.Id);

                    foreach (KeyValuePair<OrderDetail, List<UnitLineItemAdder>> kvp in input.Adders)
                    {
                        OrderDetail dtl = kvp.Key;
                        if (!UnitIdMap.ContainsKey(dtl.Id))
                        {
                            // A unit that is either half of a split system pulls in the whole
                            // pair. Both the air handler and the condenser are copied, and a new
                            // SplitUnitDetail links their new ids.
                            SplitUnitDetail? suDtl = GetEntity<SplitUnitDetail>($@"where AHUId = {dtl.Id} or CUId = {dtl.Id}");

                            // SPLIT SYSTEM
                            if (suDtl != null)
                            {
                                #region split system details

                                // A fresh split id keeps the copied pair from being grouped with
                                // the source pair.
                                suDtl.SplitSysId = GetNextSplitId();

                                #region split ahu
                                {
                                    // The air handler is reloaded from storage and retargeted to
                                    // the destination scenario with a new GUID, so the insert
                                    // creates a new row rather than touching the source.
                                    suDtl.AirHandler = GetOrderDetail(suDtl.AHUId, true)!;
                                    suDtl.AirHandler.JobScenarioId = toJs.Id;
                                    suDtl.AirHandler.OrderDetailGUID = Guid.NewGuid().ToString();
                                    suDtl.AirHandler.PriorityIndex = priorityIndexStart++;

                                    if (input.UpdateUnitTag)
                                    {
                                        GenerateCopiedUnitTags(suDtl.AirHandler);
                                    }

                                    // AddOrderDetail returns the new row id in ResultCode. That id
                                    // goes into the map and replaces AHUId, so the split link
                                    // written later points at the copy.
                                    result = AddOrderDetail(new OrderDetailAdderPair(suDtl.AirHandler), false, transaction);

                                    if (result.Result is Exception) throw result.Result as Exception;

                                    // Adders are looked up by the source id, before AHUId is
                                    // overwritten below. A half that has no entry in input.Adders
                                    // yields a default pair with a null Value and gets no adders.
                                    unitAdders = input.Adders.FirstOrDefault(a => a.Key.Id == suDtl.AHUId).Value;
                                    if (unitAdders != null && unitAdders.Count > 0)
                                    {
                                        adderLists.Add(new KeyValuePair<OrderDetail, List<UnitLineItemAdder>>(suDtl.AirHandler, unitAdders));
                                    }
                                    UnitIdMap.Add(suDtl.AHUId, result.ResultCode);
                                    suDtl.AHUId = result.ResultCode;
                                }
                                #endregion split ahu

                                #region condenser
                                {
                                    // The condenser goes through the same steps as the air
                                    // handler, taking the next priority index after it.
                                    suDtl.Condenser = GetOrderDetail(suDtl.CUId, true)!;
                                    suDtl.Condenser.JobScenarioId = toJs.Id;
                                    suDtl.Condenser.OrderDetailGUID = Guid.NewGuid().ToString();
                                    suDtl.Condenser.PriorityIndex = priorityIndexStart++;

                                    if (input.UpdateUnitTag)
                                    {
                                        GenerateCopiedUnitTags(suDtl.Condenser);
                                    }

                                    result = AddOrderDetail(new OrderDetailAdderPair(suDtl.Condenser), false, transaction);

                                    if (result.Result is Exception) throw result.Result as Exception;

                                    unitAdders = input.Adders.FirstOrDefault(a => a.Key.Id == suDtl.CUId).Value;
                                    if (unitAdders != null && unitAdders.Count > 0)
                                    {
                                        adderLists.Add(new KeyValuePair<OrderDetail, List<UnitLineItemAdder>>(suDtl.Condenser, unitAdders));
                                    }
                                    UnitIdMap.Add(suDtl.CUId, result.ResultCode);
                                    suDtl.CUId = result.ResultCode;
                                }
                                #endregion condenser

                                // The link row is inserted only after both halves exist, since it
                                // stores their new ids.
                                result = AddSplitUnitDetail(suDtl, transaction);

                                if (result.Result is Exception) throw result.Result as Exception;

                                #endregion split system details
                            }
                            // UNIT or SPLIT AHU
                            else
                            {
                                #region ahu

                                // A standalone unit is reloaded, attached to the target scenario
                                // object as well as its id, and given a new GUID and priority
                                // index.
                                OrderDetail js = GetOrderDetail(dtl.Id, true)!;
                                js.JobScenario = toJs;
                                js.JobScenarioId = toJs.Id; ;
                                js.OrderDetailGUID = Guid.NewGuid().ToString();
                                js.PriorityIndex = priorityIndexStart++;

                                if (input.UpdateUnitTag)
                                {
                                    GenerateCopiedUnitTags(js);
                                }

                                result = AddOrderDetail(new OrderDetailAdderPair(js), false, transaction);

                                if (result.Result is Exception) throw result.Result as Exception;

                                // The map entry is keyed by the source id and holds the id
                                // returned by the insert.
                                UnitIdMap.Add(dtl.Id, result.ResultCode);

                                unitAdders = input.Adders.FirstOrDefault(a => a.Key.Id == dtl.Id).Value;
                                if (unitAdders != null && unitAdders.Count > 0)
                                {
                                    adderLists.Add(new KeyValuePair<OrderDetail, List<UnitLineItemAdder>>(js, unitAdders));
                                }

                                #endregion ahu
                            }
                        }

                        if (result.Result is Exception) throw result.Result as Exception;
                    }

                    // All adders are written in one call after every unit is copied. The keys in
                    // adderLists are the new copies, so adders attach to them and not to the
                    // source units.
                    if (adderLists.Count > 0)
                    {
                        result = AddOrderDetailAdders(adderLists, transaction);

                        if (result.Result is Exception error)
                        {
                            throw error;
                        }
                    }
                    else
                    {
                        result.ResultCode = 0;
                    }

                    // List totals are recomputed only for a primary target scenario. With adders,
                    // this depends on the code AddOrderDetailAdders returned; without adders, the
                    // else branch has already set the code to 0.
                    if (toJs.IsPrimary && result.ResultCode == 0)
                    {
                        UpdateOrderHeaderListTotal(toJs, transaction);
                    }

                    // Whatever the intermediate codes were, a completed copy reports 1 and returns
                    // the id map.
                    result.ResultCode = 1;
                    result.Result = UnitIdMap;

                    if (beginTransaction) SaveChanges();
                }
                catch (Exception ex)
                {
                    if (beginTransaction) RollbackChanges();

                    result.ResultCode = -1;
                    result.Message = ERROR;
                    if (result.Result != ex) result.Result = ex;
                }
            }

            return result;
        }

        /// <summary>
        /// Marks a copied unit's tags as copies. If quantity and tag count are both above 1 and the
        /// unit tag has a dash, "AHU-1" with tags "AHU-1" and "AHU-2" becomes tags "AHU_copy-1" and
        /// "AHU_copy-2" and unit tag "AHU_copy-1,2". If the unit tag has no dash, child tags "A"
        /// and "B" become "A_copy" and "B_copy", and the unit tag becomes "A_copy,B_copy". A
        /// single-quantity unit "RTU1" simply becomes "RTU1_copy".
        /// </summary>
        protected static void GenerateCopiedUnitTags(OrderDetail od)
        {
            //Fix unit Tag and tags if unit was multiple quantities
            if (od.OrdQty > 1 && od.OrderDetailTags.Count > 1)
            {
                string newUnitTag = string.Empty;
                List<string> newTags = new List<string>();

                //Handle the unit tag
                if (od.Tag.Contains('-'))
                {
                    string[] splitUnitTag = od.Tag.Split('-', StringSplitOptions.None);
                    // The new base is the text before the first dash plus "_copy"; everything
                    // after that first dash is rebuilt from the child tags.
                    newUnitTag = splitUnitTag[0] += "_copy";
                }

                //Handle the tag
                foreach (OrderDetailTag odt in od.OrderDetailTags)
                {
                    // Each child tag takes the parent's new GUID so it attaches to the copy, and
                    // gets its own new GUID.
                    odt.OrderDetailGUID = od.OrderDetailGUID;
                    odt.OrderDetailTagGUID = Guid.NewGuid().ToString();
                    if (!string.IsNullOrEmpty(newUnitTag) && odt.Tag.Contains('-'))
                    {
                        string[] splitTag = odt.Tag.Split('-', StringSplitOptions.None);
                        // Only the second segment is kept: "AHU-2" contributes "2", and "A-B-C"
                        // contributes "B".
                        string unitTag = splitTag[1];
                        odt.Tag = newUnitTag + "-" + unitTag;
                        newTags.Add(unitTag);
                    }
                    else
                    {
                        odt.Tag += "_copy";
                        newTags.Add(odt.Tag);
                    }
                }            

                string joinedTag = string.Join(",", newTags);

                if (!string.IsNullOrEmpty(newUnitTag))
                    od.Tag = newUnitTag + "-" + joinedTag;
                else
                    od.Tag = joinedTag;              
            }
            else
                od.Tag += "_copy";            
        }

        #endregion Copy Units

        #region OrderHeader

        /// <summary>
        /// Inserts the header, sets oh.Id from the returned key, then writes scenarios, user
        /// config, credit info, status, status time and rep info under that id. On success
        /// ResultCode is the new id and Result is the header. A null header returns an empty
        /// DBResult without touching the database.
        /// </summary>
        public DBResult AddOrderHeader(OrderHeader? oh, bool addPrimaryScenario = true, DbTransaction? transaction = null)
        {
            DBResult result = new DBResult();

            if (oh != null)
            {
                bool beginTransaction = transaction == null;

                try
                {
                    if (beginTransaction)
                    {
                        transaction = BeginTransaction();
                    }

                    DbCommand? cmd = BuildInsertOrdHdrCommand(_dbConn, oh);

                    if (cmd != null)
                    {
                        cmd.Transaction = transaction;
                        // The insert command is expected to return the new key; zero, a negative
                        // value or a non-numeric value is treated as a failed insert.
                        result.ResultCode = cmd.ExecuteScalar().ToLong();

                        if (!(result.ResultCode > 0))
                        {
                            throw new Exception("Unkown database error during insert.");
                        }

                        oh.Id = result.ResultCode;

                        // Create a default primary scenario. Other ops logiv can change the behavior to not create a Job Scenario
                        if (oh.JobScenarios.Count == 0 & addPrimaryScenario)
                        {
                            oh.JobScenarios.Add(new JobScenario(oh.Id, "Scenario 1", 1, 0));
                        }

                        // A scenario insert that throws aborts the whole header insert. One that
                        // returns no id without an exception is only logged, and the loop
                        // continues.
                        foreach (JobScenario js in oh.JobScenarios)
                        {
                            js.JobId = oh.Id;
                            js.OrderHeader = oh;
                            DBResult r = AddJobScenario(js, transaction);

                            if (r.Result is Exception ex)
                            {
                                throw ex;
                            }
                            else if (!(r.ResultCode > 0))
                            {
                                _logger?.LogError("[Add Order Header] Unable to create Job Scenario");
                            }
                        }

                        // HANDLE USER ORDER HDR CONFIG
                        UserOrdHdrConfig uohc = oh.UserOrdHdrConfig.FirstOrDefault();

                        if (uohc == null)
                        {
                            uohc = new UserOrdHdrConfig(oh.OrderGUID);
                        }
                        else
                        {
                            uohc.UserOrdHdrConfigGUID = Guid.NewGuid().ToString();
                        }

                        uohc.JobID = oh.Id;

                        result = AddUserOrdHdrConfig(uohc, transaction);

                        if (result.Result is Exception) throw result.Result as Exception;

                        // HANDLE CREDIT INFO
                        CreditInfo ci = oh.CreditInfo.FirstOrDefault();

                        if (ci == null)
                        {
                            ci = new CreditInfo(oh.OrderGUID);
                        }
                        else
                        {
                            ci.CreditInfoGUID = Guid.NewGuid().ToString();
                        }

                        ci.JobID = oh.Id;

                        result = AddCreditInfo(ci, transaction);

                        if (result.Result is Exception) throw result.Result as Exception;

                        // HANDLE ORDER STATUS
                        OrderStatus stat = oh.OrderStatus.FirstOrDefault();

                        if (stat == null)
                        {
                            stat = new OrderStatus(oh.OrderGUID);
                        }
                        else
                        {
                            stat.OrderStatusGUID = Guid.NewGuid().ToString();
                        }

                        OrderStatusUpdateTime status = oh.OrderStatusUpdateTime;

                        // The status update time is stamped with local DateTime.Now, whether it
                        // was supplied or created here.
                        if(status is null)
                        {
                            status = new OrderStatusUpdateTime { JobId = oh.Id, UpdatedDate = DateTime.Now };
                        }
                        else
                        {
                            status.JobId = oh.Id;
                            status.UpdatedDate = DateTime.Now;
                        }

                        AddOrderStatusUpdateTime(status, transaction);

                        stat.JobID = oh.Id;

                        result = AddOrderStatus(stat, transaction);

                        if (result.Result is Exception) throw result.Result as Exception;

                        // HANDLE REP INFO
                        if (oh.RepOrderInfos.Count > 0)
                        {
                            foreach (RepOrderInfo roi in oh.RepOrderInfos)
                            {
                                roi.JobID = oh.Id;

                                result = AddRepOrderInfo(roi, transaction);

                                if (result.Result is Exception exA)
                                {
                                    _logger?.LogError(exA, "[AddOrderHeader]");
                                }
                            }
                        }

                        if (beginTransaction) SaveChanges();
                    }

                    // These values are set after the commit, so they reflect the header as
                    // written, including its new Id.
                    result.ResultCode = oh.Id;
                    result.Result = oh;
                    result.Message = SUCCESS;
                }
                catch (Exception ex)
                {
                    if (beginTransaction) RollbackChanges();

                    result.ResultCode = -1;
                    result.Message = ex.Message;
                    result.Result = ex;
                }
            }

            return result;
        }

        /// <summary>
        /// Builds an unsaved header in memory, named "Job N" from the job number sequence and set
        /// to the "New Work" status. Nothing is inserted here.
        /// </summary>
        public DBResult CreateNewOrderHeader()
        {
            DBResult result = new DBResult(0, SUCCESS);

            int nextOrderNbr = GetNextJobNumberSeq();

            OrderHeader newOH = new OrderHeader(Guid.NewGuid());

            try
            {
                newOH.JobNumber = $"Job {nextOrderNbr}";
                // Uses the first entry of newOH.OrderStatus. If that entry is missing or the
                // status lookup returns null, the exception is returned as code -1 and the
                // sequence is not advanced.
                OrderStatus os = newOH.OrderStatus[0];
                os.Status = GetEntity<Status>("where StatusName = 'New Work'");
                os.StatusID = os.Status.Id;

                result.Result = newOH;
                result.ResultCode = 1;

                // The sequence is incremented last, so a number is consumed only after the header
                // was built successfully.
                IncrementJobNbrSeq();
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
        /// Deletes one header row by id through a bound Int64 parameter. ResultCode is the affected
        /// row count, which is 0 when no row matched.
        /// </summary>
        public DBResult DeleteOrderHeader(long id, DbTransaction? transaction = null)
        {
            DBResult result = new DBResult();
            bool beginTransaction = transaction == null;

            try
            {
                if (beginTransaction)
                {
                    transaction = BeginTransaction();
                }

                StringBuilder sSql = new StringBuilder();
                sSql.AppendLine($@"delete from OrderHeader");
                sSql.AppendLine($@"where Id = :p0");

                DbCommand cmd = _dbConn.CreateCommand();

                cmd.CommandText = sSql.ToString();
                cmd.Transaction = transaction;

                DbParameter pId = cmd.CreateParameter();
                pId.ParameterName = "p0";
                pId.Value = id;
                pId.DbType = DbType.Int64;
                cmd.Parameters.Add(pId);

                result.ResultCode = cmd.ExecuteNonQuery();

                if (beginTransaction) SaveChanges();

                result.Message = SUCCESS;
            }
            catch (Exception ex)
            {
                if (beginTransaction) RollbackChanges();

                result.ResultCode = -1;
                result.Message = ERROR;
                result.Result = ex;
            }

            return result;
        }

        public DBResult DeleteOrderHeader(OrderHeader oh, DbTransaction? transaction = null)
        {
            // A null header returns an empty DBResult and issues no delete.
            return oh != null ? DeleteOrderHeader(oh.Id, transaction) : new DBResult();
        }

        /// <summary>
        /// Loads every header, passing orderBy through to GetEntities, with ResultCode set to the
        /// count. Status, forecast rows, probabilities and share mapping are always loaded; credit
        /// info, user config, rep info and scenarios are loaded only when includeChildren is true.
        /// Each header costs several extra queries.
        /// </summary>
        public DBResult GetAllOrderHeaders(bool includeChildren, string orderBy = "")
        {
            DBResult result = new DBResult();

            try
            {
                result.Result = GetEntities<OrderHeader>(orderBy);
                result.ResultCode = ((List<OrderHeader>)result.Result).Count;

                foreach (OrderHeader oh in (List<OrderHeader>)result.Result)
                {
                    oh.OrderStatus = GetOrderStatusForOrderHeader(oh);
                    oh.ForecastableOHs = GetEntities<ForecastableOH>($"where JobID = {oh.Id}", oh);
                    // IsForecastable is 1 when at least one ForecastableOH row exists for the job,
                    // and 0 otherwise.
                    oh.IsForecastable = oh.ForecastableOHs.Count > 0 ? 1 : 0;
                    oh.OrderProbabilityPercentages = GetOrderProbabilityPercentageForOrderHeader(oh);
                    oh.JobShareOrderMapping = GetEntity<JobShareOrderMapping>($"where JobID = {oh.Id}");

                    if (includeChildren)
                    {
                        oh.CreditInfo = GetEntities<CreditInfo>($"where JobID = {oh.Id}", oh);
                        oh.UserOrdHdrConfig = GetEntities<UserOrdHdrConfig>($"where JobID = {oh.Id}", oh);
                        oh.RepOrderInfos = GetEntities<RepOrderInfo>($"where JobID = {oh.Id}", oh);
                        oh.JobScenarios = GetJobScenariosForJob(oh).Data<List<JobScenario>>();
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

        public DBResult GetOrderHeadersByDate(long startDate, long endDate)
        {
            DBResult result = new DBResult(0, SUCCESS);

            try
            {
                // SQL between is inclusive, so headers modified exactly at startDate or endDate
                // are included.
                result.Result = GetEntities<OrderHeader>($"where LastModifiedDate between {startDate} and {endDate}");
                result.ResultCode = ((List<OrderHeader>)result.Result).Count;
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
        /// Looks the header up by GUID. The code is 1 when it is found and its children are loaded,
        /// and 0 with a null Result when nothing matches.
        /// </summary>
        public DBResult GetOrderHeader(Guid orderGuid, List<long>? unitSource)
        {
            DBResult result = new DBResult(0, SUCCESS);

            try
            {
                result.Result = GetEntity<OrderHeader>($"where OrderGUID = '{orderGuid}'");

                OrderHeader? oh = result.Result as OrderHeader;
                if (oh != null)
                {
                    LoadOrderHeaderChildren(oh, unitSource);
                    result.ResultCode = 1;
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
        /// Same as the GUID overload, but the lookup is by primary key.
        /// </summary>
        public DBResult GetOrderHeader(long id, List<long>? unitSource)
        {
            DBResult result = new DBResult(0, SUCCESS);

            try
            {
                result.Result = GetEntity<OrderHeader>(id);

                OrderHeader? oh = result.Result as OrderHeader;
                if (oh != null)
                {
                    LoadOrderHeaderChildren(oh, unitSource);
                    result.ResultCode = 1;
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
        /// Fills a loaded header's child collections. unitSource is passed only to the scenario
        /// loader. The stored status gets its Status and ProbabilityPercentage attached. Without a
        /// SpecTypeID, a zero-probability placeholder is built instead of a lookup, and without a
        /// stored status a new unsaved OrderStatus is added.
        /// </summary>
        internal void LoadOrderHeaderChildren(OrderHeader oh, List<long>? unitSource)
        {
            if (oh != null)
            {
                oh.ForecastableOHs = GetEntities<ForecastableOH>($"where JobID = {oh.Id}", oh);
                oh.IsForecastable = oh.ForecastableOHs.Count > 0 ? 1 : 0;
                oh.CreditInfo = GetEntities<CreditInfo>($"where JobID = {oh.Id}", oh);
                oh.UserOrdHdrConfig = GetEntities<UserOrdHdrConfig>($"where JobID = {oh.Id}", oh);
                oh.RepOrderInfos = GetEntities<RepOrderInfo>($"where JobID = {oh.Id}", oh);
                oh.JobScenarios = GetJobScenariosForJob(oh, unitSource).Data<List<JobScenario>>();
                oh.OrderProbabilityPercentages = GetOrderProbabilityPercentageForOrderHeader(oh);
                oh.JobShareOrderMapping = GetEntity<JobShareOrderMapping>($"where JobID = {oh.Id}");

                OrderStatus stat = GetEntity<OrderStatus>($"where JobID = {oh.Id}", oh);

                if (stat != null)
                {
                    stat.Status = GetEntity<Status>($"where Id = {stat.StatusID}");
                    if (stat.SpecTypeID.HasValue)
                    {
                        stat.ProbabilityPercentage = GetEntity<ProbabilityPercentage>($"where StatusID = {stat.StatusID} AND SpecTypeID = {stat.SpecTypeID}");
                    }
                    else
                    {
                        // The placeholder carries the status id but Id 0 and probability 0, so it
                        // matches no stored ProbabilityPercentage row.
                        stat.ProbabilityPercentage = new ProbabilityPercentage { SpecTypeID = null, Id = 0, StatusID = (int)stat.StatusID.Value, Probability = 0 };
                    }
                }
                else
                {
                    stat = new OrderStatus(oh.OrderGUID) { OrderHeader = oh };
                }

                // The status is appended to the existing OrderStatus list rather than replacing
                // it.
                oh.OrderStatus.Add(stat);
            }
        }

        #endregion OrderHeader
    }
}
