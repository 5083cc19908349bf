/*
 * Declares the data-access contract for orders: order headers, job scenarios, order details
 * (units), and the records attached to them, such as adders, tags, nameplates, options, documents,
 * price details, lead times, change history, forecast flags and share mappings. Because it extends
 * IRepository, an implementer also supplies Open, Close, Dispose and the generic Create,
 * GetEntity, UpdateEntity and Delete helpers. Most members return DBResult, so callers read
 * outcomes and payloads from that wrapper. Some members instead return bool, int, long, double, a
 * List, or nothing. Write members mostly take an optional DbTransaction, so a caller can pass the
 * same transaction to several calls.
 */
using QUANOTO.DataAccess.Models;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.EcatCloud;
using QUANOTO.DataAccess.Repository.Models.IO;
using QUANOTO.Domain.Delegates;
using QUANOTO.Models.Ecat32Db;
using System.Collections.Generic;
using System.Data.Common;
using System;

namespace QUANOTO.DataAccess.Repository.Interfaces
{
    /// <summary>
    /// Any implementer must also implement every IRepository member, since this interface inherits
    /// it. Code holding an IOrderRepository can therefore call Open, Close and the generic entity
    /// helpers without casting.
    /// </summary>
    public interface IOrderRepository : IRepository
    {
        /// <summary>
        /// Gets the version of the QUANOTO database.
        /// </summary>
        /// <returns>Instance of the Version class.</returns>
        QUANOTO.DataAccess.Models.Domain.Version GetDbVersion();
        /// <summary>
        /// The returned DbTransaction is what a caller passes as the optional transaction argument
        /// on the write methods below when several writes belong together.
        /// </summary>
        DbTransaction BeginTransaction();
        /// <summary>
        /// This method takes no argument, so the transaction it returns comes from state held by
        /// the implementing instance, not from the caller.
        /// </summary>
        DbTransaction GetCurrentTransaction();
        /// <summary>
        /// Neither this method nor SaveChanges takes a transaction or returns a status. Which
        /// pending work they act on is therefore decided by the implementing instance, not by
        /// anything the caller passes.
        /// </summary>
        void RollbackChanges();
        void SaveChanges();
        /// <summary>
        /// Takes only the job id and, unlike CopyScenario and CopyUnits, has no transaction
        /// parameter.
        /// </summary>
        DBResult CopyOrder(long jobId);

        /// <summary>
        /// Copies all units and tags from a source JobScenario to a target JobScenario
        /// </summary>
        /// <param name="scenarioId">JobScenario Id to copy data from.</param>
        /// <param name="jobId">JobScenario Id to copy data to.</param>
        /// <returns>The result of the operation</returns>
        DBResult CopyScenario(long scenarioId, long jobId, DbTransaction transaction = null);
        /// <summary>
        /// The copy arguments travel in a single CopyUnitInput object rather than as separate ids.
        /// </summary>
        DBResult CopyUnits(CopyUnitInput input, DbTransaction transaction = null);
        DBResult AddCreditInfo(CreditInfo ci, DbTransaction transaction = null);
        DBResult UpdateCreditInfo(CreditInfo ci, DbTransaction transaction = null);
        /// <summary>
        /// All the lead-time getters from here to GetUnitLeadTimesForScenario are read-only and
        /// take no transaction. They differ only in the key they use: a lead-time record id, a job
        /// id, a scenario id, or a unit id.
        /// </summary>
        DBResult GetJobScenarioLeadTime(long id);
        DBResult GetJobScenarioLeadTimes();
        /// <summary>
        /// When omitted, primaryOnly is false.
        /// </summary>
        DBResult GetJobScenarioLeadTimeForJob(long jobId, bool primaryOnly = false);
        DBResult GetJobScenarioLeadTimeForScenario(long jsId);
        DBResult GetUnitLeadTimeSummaryForScenario(long id);
        DBResult GetUnitLeadTime(long id);
        DBResult GetUnitLeadTimeForUnit(long odId);
        DBResult GetUnitLeadTimesForScenario(long jsId);
        /// <summary>
        /// Takes only the scenario id, whereas UpdateLeadTimeForUnit below needs both the unit and
        /// scenario ids plus an already computed LeadTimeResult.
        /// </summary>
        DBResult UpdateLeadTimeForScenario(long jsId, DbTransaction transaction = null);
        DBResult UpdateLeadTimeForUnit(long unitId, long jsId, LeadTimeResult ltRes, DbTransaction transaction = null);
        /// <summary>
        /// Unlike most writers here, this returns void and takes no transaction, so the caller gets
        /// no DBResult to inspect.
        /// </summary>
        void AddChangeHistory(OrderChangeHistory chgHist);
        DBResult GetChangeHistory(long orderId);
        /// <summary>
        /// Both this method and GetLastOrderHistoryChange are keyed by order id, but one asks for a
        /// change id and the other for the change itself.
        /// </summary>
        DBResult GetLastOrderChangeId(long orderId);
        DBResult GetLastOrderHistoryChange(long orderId);

        /// <summary>
        /// Adds the OrderHeader parameter to the database.
        /// </summary>
        /// <param name="oh">OrderHeader class instance.</param>
        /// <param name="transaction">Optional existing DbTransaction to add to.</param>
        /// <returns>DBResult instance.</returns>
        DBResult AddOrderHeader(OrderHeader oh, bool addPrimaryScenario = true, DbTransaction transaction = null);

        /// <summary>
        /// Creates a new OrderHeader object with a DateCreated and LastUpdated set to the
        /// current date and time.
        /// </summary>
        /// <returns>A new instance of the OrderHeader class.</returns>
        DBResult CreateNewOrderHeader();

        /// <summary>
        /// Deletes an OrderHeader object from the database.
        /// </summary>
        /// <param name="id">Id of the record to delete.</param>
        /// <param name="transaction">Optional existing DbTransaction to add to.</param>
        /// <returns>Rows affected.</returns>
        DBResult DeleteOrderHeader(long id, DbTransaction transaction = null);

        /// <summary>
        /// Deletes an OrderHeader record from the database.
        /// </summary>
        /// <param name="oh">OrderHeader instance.</param>
        /// <param name="transaction">Optional existing DbTransaction to add to.></param>
        /// <returns>Rows affected.</returns>
        DBResult DeleteOrderHeader(OrderHeader oh, DbTransaction transaction = null);

        /// <summary>
        /// Gets all OrderHeader records from the database.
        /// </summary>
        /// <param name="includeChildren">Determines whether to get the children for each OrderHeader.</param>
        /// <returns>A list of OrderHeader instances as well as the elapsed time for the query.</returns>
        DBResult GetAllOrderHeaders(bool includeChildren = false, string orderBy = "");
        /// <summary>
        /// The range bounds are longs rather than DateTime values; the signature does not fix their
        /// unit.
        /// </summary>
        DBResult GetOrderHeadersByDate(long startDate, long endDate);
        /// <summary>
        /// This overload is keyed by Guid, while the one below is keyed by the numeric id. Neither
        /// gives unitSource a default, so callers must always supply that list, even if it is null.
        /// </summary>
        DBResult GetOrderHeader(Guid orderId, List<long> unitSource);

        /// <summary>
        /// Gets a single OrderHeader from the database.
        /// </summary>
        /// <param name="id">Id of the record to get.</param>
        /// <returns>A OrderHeader instance and the elapsed time for the query operation.</returns>
        DBResult GetOrderHeader(long id, List<long> unitSource);

        /// <summary>
        /// Determines whether an OrderHeader guid already exists.
        /// </summary>
        /// <param name="orderGuid">Guid of the record to check.</param>
        bool IsDuplicateOrderGuid(string orderGuid);

        /// <summary>
        /// Takes both an id and a guid string, whereas IsDuplicateOrderGuid checks the guid alone.
        /// </summary>
        bool IsDuplicateOrderHeader(long id, string guid);

        /// <summary>
        /// Updates an OrderHeader object in the database.
        /// </summary>
        /// <param name="oh">OrderHeader instance.</param>
        /// <param name="transaction">Optional existing DbTransaction to add to.></param>
        /// <returns>Rows affected.</returns>
        DBResult UpdateOrderHeader(OrderHeader oh, DbTransaction transaction = null);
        /// <summary>
        /// Returns a bare double instead of a DBResult and takes no transaction.
        /// </summary>
        double UpdateOrderHeaderPriceVersion(long orderId);
        /// <summary>
        /// This overload works from scenario and job ids; the next one takes a JobScenario object.
        /// In both, the transaction has no default value, so callers must pass one explicitly.
        /// </summary>
        DBResult UpdateOrderHeaderListTotal(long scenarioId, long jobId, DbTransaction transaction);
        DBResult UpdateOrderHeaderListTotal(JobScenario scenario, DbTransaction transaction);

        /// <summary>
        /// Gets all Spec_Type records from the database.
        /// </summary>
        /// <returns>A list of the Spec_Type entities.</returns>
        DBResult GetSpecTypes();
        /// <summary>
        /// calcOrderTotal defaults to true here and on the single delete and update methods. The
        /// list-based DeleteOrderDetails has no such flag.
        /// </summary>
        DBResult AddOrderDetail(OrderDetailAdderPair dtlAdderPair, bool calcOrderTotal = true, DbTransaction transaction = null);
        DBResult DeleteOrderDetail(OrderDetailAdderPair dtlAdderPair, bool calcOrderTotal = true, DbTransaction transaction = null);
        DBResult DeleteOrderDetails(List<OrderDetailAdderPair> odList, DbTransaction transaction = null);
        /// <summary>
        /// Returns a raw int scoped to one scenario, while GetNextSplitId takes no scope at all.
        /// </summary>
        int GetNextPriorityIndex(long jsId);
        int GetNextSplitId();
        /// <summary>
        /// There are two overloads: one returns the lines of a scenario, the other the lines for an
        /// explicit list of detail ids.
        /// </summary>
        DBResult GetOrderLines(long scenarioId);
        DBResult GetOrderLines(List<long> dtlIds);
        /// <summary>
        /// The optional parent JobScenario defaults to null.
        /// </summary>
        DBResult GetOrderLine(long id, JobScenario parent = null);
        /// <summary>
        /// Each OrderDetail is paired with its own adder list through KeyValuePair. Neither this
        /// method nor RestoreOrderDetail takes a transaction.
        /// </summary>
        DBResult RecyleOrderDetails(List<KeyValuePair<OrderDetail, List<UnitLineItemAdder>>> details);
        DBResult RestoreOrderDetail(List<KeyValuePair<OrderDetail, List<UnitLineItemAdder>>> details);
        DBResult UpdateOrderDetail(OrderDetail ordDtl, bool calcOrderTotal = true, DbTransaction transaction = null);
        /// <summary>
        /// There are single-item and list overloads, so a batch can be sent in one call.
        /// </summary>
        DBResult UpdateOrderDetailMultiplierShipDate(UnitMultiplierShipDate data, DbTransaction transaction = null);
        DBResult UpdateOrderDetailMultiplierShipDate(List<UnitMultiplierShipDate> data, DbTransaction transaction = null);
        DBResult UpdateOrderDetails(IEnumerable<OrderDetail> ordDtlList, bool calcOrderTotal = true, DbTransaction transaction = null);
        /// <summary>
        /// Errors are passed as a dictionary from int codes to messages for a single detail id.
        /// </summary>
        DBResult AddOrderDetailError(long dtlId, Dictionary<int, string> errors, DbTransaction transaction = null);
        DBResult CheckAndAddPriceVersionError(double priceVer);
        /// <summary>
        /// The optional errors filter defaults to null. The four methods that follow each take only
        /// the id list, with the error kind fixed by the method chosen.
        /// </summary>
        DBResult RemoveOrderDetailErrors(List<long> idList, List<Enums.OrderDetailErrorType> errors = null, DbTransaction transaction = null);
        DBResult RemoveAltitudeOrderDetailErrors(List<long> idList, DbTransaction transaction = null);
        DBResult RemoveNameplateOrderDetailErrors(List<long> idList, DbTransaction transaction = null);
        DBResult RemovePerformanceOrderDetailErrors(List<long> idList, DbTransaction transaction = null);
        DBResult RemovePriceOrderDetailErrors(List<long> idList, DbTransaction transaction = null);
        /// <summary>
        /// The transaction parameter has no default here, unlike the other tag methods, so it must
        /// always be supplied.
        /// </summary>
        DBResult AddOrderDetailTag(OrderDetailTag odt, DbTransaction transaction);
        /// <summary>
        /// Besides the tag id, this method takes the parent OrderDetail.
        /// </summary>
        DBResult DeleteOrderDetailTag(long id, OrderDetail parent, DbTransaction transaction = null);
        /// <summary>
        /// includeSplits is false when omitted.
        /// </summary>
        DBResult GetOrderDetailTags(long dtlId, bool includeSplits = false);
        DBResult UpdateOrderDetailTag(OrderDetailTag tag, DbTransaction transaction = null);
        DBResult AddOrderStatus(OrderStatus os, DbTransaction transaction = null);
        DBResult UpdateOrderStatus(OrderStatus os, DbTransaction transaction = null);
        /// <summary>
        /// Although it is a validity check, this returns a DBResult rather than a bool.
        /// </summary>
        DBResult IsOrderStatusValid(long statusId);
        DBResult AddOrderProbabilityPercentage(OrderProbabilityPercentage opp, DbTransaction transaction = null);
        /// <summary>
        /// Returns the list directly instead of wrapping it in a DBResult.
        /// </summary>
        List<OrderProbabilityPercentage> GetOrderProbabilityPercentageForOrderHeader(OrderHeader ordHdr);
        DBResult UpdateOrderProbabilityPercentage(OrderProbabilityPercentage opp, DbTransaction transaction = null);
        DBResult AddJobScenario(JobScenario js, DbTransaction transaction = null);
        /// <summary>
        /// This is the only member that takes a ProcessNotificationDelegate callback, and it takes
        /// no transaction.
        /// </summary>
        DBResult BuildJobScenarios(ProcessNotificationDelegate callback);
        DBResult DeleteJobScenario(JobScenario js, DbTransaction transaction = null);
        /// <summary>
        /// This method returns a DBResult, while the two Id variants below return a raw long. The
        /// second of those is looked up from a detail id.
        /// </summary>
        DBResult GetDefaultJobScenario(long jobId);
        long GetDefaultJobScenarioId(long jobId);
        long GetDefaultJobScenarioIdForUnit(long dtlId);
        /// <summary>
        /// includeChildren defaults to true and unitSource to null.
        /// </summary>
        DBResult GetJobScenario(long scenarioId, bool includeChildren = true, List<long> unitSource = null);
        /// <summary>
        /// This overload selects a scenario by its job id and scenario number instead of by
        /// scenario id.
        /// </summary>
        DBResult GetJobScenario(long jobId, int scenarioNbr);
        DBResult GetJobScenariosForJob(OrderHeader job, List<long> unitSource = null);
        /// <summary>
        /// The target slot is given as an int position.
        /// </summary>
        DBResult MoveJobScenario(JobScenario jobScenario, int newPosition, DbTransaction transaction = null);
        DBResult RecycleJobScenario(JobScenario jobScenario, DbTransaction transaction = null);
        DBResult ReorderJobScenarios(long jobId, DbTransaction transaction = null);
        DBResult ResetPrimaryScenario(JobScenario jobScenario, DbTransaction transaction = null);
        DBResult RestoreJobScenario(JobScenario jobScenario, DbTransaction transaction = null);
        /// <summary>
        /// includeUnits defaults to true, so the scenario's units are included unless the caller
        /// passes false.
        /// </summary>
        DBResult UpdateJobScenario(JobScenario jobScenario, bool includeUnits = true, DbTransaction transaction = null);
        /// <summary>
        /// The special-info add, update and delete methods all take IEnumerable batches rather than
        /// single records.
        /// </summary>
        DBResult AddSpecialInfo(IEnumerable<SpecialInfo> specInfoRecs, DbTransaction transaction = null);
        DBResult DeleteSpecialInfo(IEnumerable<long> idList, DbTransaction transaction = null);
        DBResult UpdateSpecialInfo(IEnumerable<SpecialInfo> specInfoRecs, DbTransaction transaction = null);
        DBResult AddUnitNameplate(UnitNameplate unp, DbTransaction transaction = null);
        DBResult DeleteUnitNameplate(long id, DbTransaction transaction = null);
        /// <summary>
        /// Nameplates, like options below, can be fetched by numeric id, by guid string, or by
        /// owning order detail id.
        /// </summary>
        DBResult GetUnitNameplate(long id);
        DBResult GetUnitNameplate(string guid);
        DBResult GetUnitNameplateForOrderDetail(long ordDtlId);
        DBResult UpdateUnitNameplate(UnitNameplate unp, DbTransaction transaction = null);
        DBResult AddUnitOption(UnitOption uo, DbTransaction transaction = null);
        DBResult DeleteUnitOption(long id, DbTransaction transaction = null);
        DBResult GetUnitOption(long id);
        DBResult GetUnitOption(string guid);
        DBResult GetUnitOptionForOrderDetail(long ordDtlId);
        DBResult UpdateUnitOption(UnitOption uo, DbTransaction transaction = null);
        DBResult AddUnitPerformanceValues(UnitPerformanceValues upv, DbTransaction transaction = null);
        DBResult UpdateUnitPerformanceValues(UnitPerformanceValues upv, DbTransaction transaction = null);
        /// <summary>
        /// These four lookups take no parameters.
        /// </summary>
        DBResult GetCustJobRel();
        DBResult GetJobType();
        DBResult GetMarketingCodes();
        DBResult GetStatus();
        DBResult AddOrderDetailAdder(OrderDetailAdder adder, DbTransaction transaction = null);
        /// <summary>
        /// Both this method and the next take the same detail-to-adder-list pairs used by
        /// RecyleOrderDetails.
        /// </summary>
        DBResult AddOrderDetailAdders(List<KeyValuePair<OrderDetail, List<UnitLineItemAdder>>> ordDtlAdderList, DbTransaction transaction = null);
        DBResult DeleteOrderDetailAdders(List<KeyValuePair<OrderDetail, List<UnitLineItemAdder>>> ordDtlAdderList, DbTransaction transaction = null);
        /// <summary>
        /// Takes one detail and its adder list, not the paired list.
        /// </summary>
        DBResult DeleteStrandedAdders(OrderDetail ordDtl, List<UnitLineItemAdder> adderList, DbTransaction transaction = null);
        /// <summary>
        /// This method and the three below return a raw List or bool instead of a DBResult. In the
        /// two getters, adderId is -1 when omitted.
        /// </summary>
        List<OrderDetailAdder> GetOrderDetailAddersForUnit(long unitDtlId, long adderId = -1);
        List<OrderDetailAdder> GetOrderDetailAddersForScenario(long jobScenarioId, long adderId = -1);
        bool HasPerScenarioAdder(long jobScenarioId, long adderId);
        bool HasUnitDetailAdder(long unitDtlId, long adderId);
        DBResult AddSplitUnitDetail(SplitUnitDetail suDtl, DbTransaction transaction = null);
        /// <summary>
        /// Takes an optional DbConnection instead of a DbTransaction.
        /// </summary>
        DBResult GetSplitPairIds(List<long> odIds, DbConnection conn = null);
        /// <summary>
        /// altitude is 0 when omitted, as in the overload that takes a SplitUnitDetail.
        /// </summary>
        DBResult GetSplitUnit(long dtlId, int altitude = 0);
        DBResult GetSplitUnit(SplitUnitDetail suDtl, int altitude = 0);
        DBResult GetSplitUnitDetail(long dtlId, bool fillDetails = false);
        /// <summary>
        /// The DML type is passed as an enum, so one method serves whichever operation the caller
        /// selects.
        /// </summary>
        DBResult SaveSplitUnit(SplitUnit splitUnit, Enums.DMLType dmlType, DbTransaction transaction = null);
        DBResult AddUnitDocument(UnitDocument unitDoc, DbTransaction transaction = null);
        DBResult GetUnitDocuments(long orderDetailId);
        /// <summary>
        /// Unlike HasPerScenarioAdder, this existence check returns a DBResult.
        /// </summary>
        DBResult HasUnitDocument(UnitDocument unitDoc);
        DBResult DeleteUnitDocuments(long orderDetailId, DbTransaction transaction = null);
        /// <summary>
        /// Takes the file name and raw bytes directly instead of a UnitDocument.
        /// </summary>
        DBResult SaveUnitDocument(string fileName, byte[] document, long orderDetailId, DbTransaction transaction = null);
        DBResult UpdateUnitDocument(UnitDocument unitDoc, DbTransaction transaction = null);
        DBResult AddUnitPriceDetail(UnitPriceDetail upd, DbTransaction transaction = null);
        DBResult AddUnitPriceDetails(List<UnitPriceDetail> updList, DbTransaction transaction = null);
        DBResult DeleteUnitPriceDetails(List<long> updIdList, DbTransaction transaction = null);
        DBResult DeleteUnitPriceDetailsForOrderDetail(long orderDetailId, DbTransaction transaction = null);
        DBResult GetUnitPriceDetails(long orderDetailId);
        DBResult UpdateUnitPriceDetail(UnitPriceDetail upd, DbTransaction transaction = null);
        DBResult UpdateUnitPriceDetails(List<UnitPriceDetail> updList, DbTransaction transaction = null);
        DBResult AddUserOrdDtlConfig(UserOrdDtlConfig odc, DbTransaction transaction = null);
        DBResult UpdateUserOrdDtlConfig(UserOrdDtlConfig odc, DbTransaction transaction = null);
        DBResult AddUserOrdHdrConfig(UserOrdHdrConfig ohc, DbTransaction transaction = null);
        DBResult UpdateUserOrdHdrConfig(UserOrdHdrConfig ohc, DbTransaction transaction = null);
        DBResult GetRepOrderInfoTypes();
        DBResult GetRepOrderInfosForOH(long jobId);
        DBResult DeleteRepOrderInfo(long repOrderInfoId, DbTransaction transaction = null);
        DBResult AddRepOrderInfo(RepOrderInfo repOrderInfo, DbTransaction transaction = null);
        DBResult UpdateRepOrderInfo(RepOrderInfo repOrderInfo, DbTransaction transaction= null);
        /// <summary>
        /// Takes CRM contact records, named by their fully qualified type.
        /// </summary>
        DBResult UpdateRepOrderInfoBasedOnClientID(List<QUANOTO.DataAccess.Repository.Models.CRMModels.Models.ContactRecord> contactRecords, DbTransaction transaction = null);
        /// <summary>
        /// Get all OrderHeaders that are selected for use in the Forecast system
        /// </summary>
        /// <returns>List of all OrderHeader Objects.</returns>
        List<OrderHeader> GetAllSelectedForForecastableAsync();
        /// <summary>
        /// This method returns a DBResult, but the other three forecast methods return void.
        /// </summary>
        DBResult AddForecastableOH(long orderHeaderId);
        void DeleteForecastableOH(long orderHeaderId);
        void AddForecastableOD(long orderDetailId);
        void DeleteForecastableOD(long orderDetailId);

        DBResult GetOrderStatusUpdateTime(long jobId);
        DBResult AddOrderStatusUpdateTime(OrderStatusUpdateTime osut, DbTransaction transaction = null);
        DBResult DeleteOrderStatusUpdateTime(long jobId);
        DBResult UpdateOrderStatusUpdateTime(OrderStatusUpdateTime osut, DbTransaction transaction = null);
        DBResult GetOrderStatusUpdateTimesOverThirtyDays();
        /// <summary>
        /// RequiresDBUpdate returns a plain bool, and this method returns the UpdateDataDelegate
        /// list.
        /// </summary>
        List<UpdateDataDelegate> GetUpdateProcesses();
        bool RequiresDBUpdate();
        DBResult AddRalritoUnit(RalritoUnitDetail ralritoUnit, DbTransaction transaction = null);
        /// <summary>
        /// This overload also takes the JobScenario the unit belongs to.
        /// </summary>
        DBResult AddRalritoUnit(RalritoUnitDetail ralritoUnit, JobScenario scenario, DbTransaction transaction = null);
        /// <summary>
        /// Takes the data as a byte list.
        /// </summary>
        DBResult AddWintadsData(IList<byte> data);
        DBResult DeleteRalritoUnit(long orderDtlId, DbTransaction transaction = null);
        DBResult GetRalritoUnitTypes();
        DBResult UpdateRalritoUnit(RalritoUnitDetail ralritoUnit, DbTransaction transaction = null);

        DBResult GetJobShareOrderMappings();
        DBResult GetJobShareOrderMappingByJobId(long jobId);
        DBResult AddJobShareOrderMapping(JobShareOrderMapping mapping, DbTransaction transaction = null);
        DBResult UpdateJobShareOrderMapping(JobShareOrderMapping mapping, DbTransaction transaction = null);
        DBResult DeleteJobShareOrderMappingById(long mappingId, DbTransaction transaction = null);
        /// <summary>
        /// Takes only the optional transaction and no filter.
        /// </summary>
        DBResult ClearJobShareOrderMappings(DbTransaction transaction = null);
    }
}
