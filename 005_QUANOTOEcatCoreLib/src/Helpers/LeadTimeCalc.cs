/*
 * Recalculates and stores lead times for unit order lines, either across every order header whose
 * first status is in StatusIds or for the scenarios already loaded on one job. Both batch methods
 * open a repository transaction and walk each non-recycled job scenario. For each scenario they
 * call UpdateUnitLeadTime on every order detail and then UpdateLeadTimeForScenario, reporting
 * progress through the optional delegate. They finish with SaveChanges, or with RollbackChanges
 * when an exception escapes. UpdateUnitLeadTime writes through the repository's current
 * transaction, so it relies on BeginTransaction having been called first.
 */
using QUANOTO.Domain.Delegates;
using QUANOTO.Domain.Types;
using QUANOTO.DataAccess.Models.Domain;

using System;
using System.Collections.Generic;
using System.Linq;
using QUANOTO.DataAccess.Repository.Models.EcatCloud;
using QUANOTO.DataAccess.Repository.Interfaces;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.IO;
using DBResult = QUANOTO.DataAccess.Repository.Models.IO.DBResult;


namespace QUANOTO.Ecat.CoreLib.Helpers;

public class LeadTimeCalc
{
	/// <summary>
	/// Status IDs eligible for a bulk recalculation; an order qualifies only if the StatusID of its
	/// first OrderStatus entry is one of these.
	/// </summary>
	public static readonly int[] StatusIds = { 1, 2, 3, 4, 5 };

	#region Update Lead Time

	/// <summary>
	/// Returns a Result whose Data is the number of headers visited; if the header query fails
	/// (ResultCode not above zero), the Result is returned as constructed, with no message and no
	/// error set.
	/// </summary>
	public static Result UpdateAllLeadTimes(IOrderRepository orderRepo, ProcessNotificationDelegate progUpdate)
	{
		var result = new Result();

		var progressResult = new ProgressUpdateInfo()
		{
			Title = "Update Job Lead Time",
			Process = "Update lead time",
			PctComplete = 0,
		};

		if (orderRepo != null)
		{
			try
			{
				if (progUpdate != null) 
					progUpdate(progressResult);

				var jobSearchDBResult = orderRepo.GetAllOrderHeaders(false, "");
				if (jobSearchDBResult.ResultCode > 0)
				{
                    try
                    {
                        var transaction = orderRepo.BeginTransaction();

                        var orderHeaders = jobSearchDBResult.Data<List<OrderHeader>>();

                        double total = orderHeaders.Count;
                        progressResult.Total = (int)total;

                        double pctDone = 0;
                        double count = 0;

                        foreach (OrderHeader oh in orderHeaders)
                        {
                            // Headers with an empty status list or an ineligible status are
                            // skipped, but they still count toward progress.
                            if (oh.OrderStatus.Count > 0 && Array.Exists(StatusIds, element => element == oh.OrderStatus[0].StatusID))
                            {
                                jobSearchDBResult = orderRepo.GetJobScenariosForJob(oh, null);
                                // A failed scenario lookup yields an empty list, so that header is
                                // passed over rather than aborting the whole run.
                                var jobScenarios = jobSearchDBResult.ResultCode > 0
                                    ? jobSearchDBResult.Data<List<JobScenario>>()
                                    : [];

                                foreach (var js in jobScenarios)
                                {
                                    if (js.IsRecycled == 0)
                                    {
                                        foreach (var od in js.OrderDetails)
                                            UpdateUnitLeadTime(od, orderRepo);

                                        // Runs after every unit of the scenario has been written,
                                        // inside the same transaction.
                                        orderRepo.UpdateLeadTimeForScenario(js.Id, transaction);
                                    }
                                }
                            }

                            count++;

                            // Example: the 3rd of 8 headers gives 37.5, which the int cast
                            // truncates to 37; the division only happens inside the loop, so an
                            // empty header list never divides by zero.
                            pctDone = (count / total) * 100;
                            progressResult.Count = (int)count;
                            progressResult.PctComplete = (int)pctDone;

                            if (progUpdate != null) 
                                progUpdate(progressResult);
                        }

                        if (result.IsError)
                            throw result.Error;


                        result.Message = "success";
                        result.Data = count;

                        // Commits only after every header has been processed; any exception above
                        // skips this and rolls back in the catch below.
                        orderRepo.SaveChanges();
                    }
                    catch (Exception exT)
                    {
                        result.IsError = true;
                        result.Error = exT;
                        result.Message = exT.Message;

                        orderRepo.RollbackChanges();
                    }
				}
			}
			catch (Exception ex)
			{
				// Catches failures before the transaction opens, such as from the header query or
				// the first progress callback; no rollback is attempted on this path.
				result.IsError = true;
				result.Error = ex;
				result.Message = ex.Message;
			}
		}
		else
		{
			result.IsError = true;
			result.Message = "Null repository parameter";
		}

		return result;
	}

	/// <summary>
	/// Adapter for a generic process runner: data must be an IOrderRepository, otherwise an error
	/// Result is returned without touching any repository.
	/// </summary>
	public static Result UpdateAllLeadTimesDelegate(object data, ProcessNotificationDelegate progUpdate)
	{
		if (data is not IOrderRepository orderRepo)
			return new(true, "Process All Lead Times", "Missing or bad parameters");

		return UpdateAllLeadTimes(orderRepo, progUpdate);
	}   

	/// <summary>
	/// Unlike the bulk method, works from the scenarios already on oh instead of querying them, and
	/// stops at the first unit or scenario update whose Result holds an Exception.
	/// </summary>
	public static Result UpdateLeadTimeForJob(IOrderRepository orderRepo, OrderHeader oh, ProcessNotificationDelegate progUpdate)
	{
		var result = new Result();

		var progressResult = new ProgressUpdateInfo()
		{
			Title = "Update Job Lead Time",
			Process = "Update lead time"
		};

		if (orderRepo != null && oh != null)
		{
			try
			{
				var transaction = orderRepo.BeginTransaction();

                // Total counts the order details of all scenarios, recycled ones included, while
                // count advances only for non-recycled scenarios, so the final percentage stays
                // below 100 when any scenario is recycled.
                double total = oh.JobScenarios.Sum(js => js.OrderDetails.Count);
				double pctDone = 0;
				double count = 0;

				progressResult.Total = (int)total;

				if (progUpdate != null) 
					progUpdate(progressResult);

                DBResult dbResult = null;

				foreach (JobScenario js in oh.JobScenarios)
				{
                    if (js.IsRecycled == 0)
                    {
                        foreach (var od in js.OrderDetails)
                        {
                            // Incremented before the update so the first detail reports 1 of
                            // total.
                            count++;

                            dbResult = UpdateUnitLeadTime(od, orderRepo);
                            if (dbResult.Result is Exception)
                                throw dbResult.Result as Exception;

                            pctDone = count / total * 100;
                            progressResult.PctComplete = (int)pctDone;
                            progressResult.Count = (int)count;

                            if (progUpdate != null) 
                                progUpdate(progressResult);
                        }

                        dbResult = orderRepo.UpdateLeadTimeForScenario(js.Id, transaction);
                        if (dbResult.Result is Exception)
                            throw dbResult.Result as Exception;

                        // A -1 code without an exception flags the Result as an error, but the
                        // loop still continues over the remaining scenarios.
                        if (dbResult.ResultCode == -1)
                        {
                            result.IsError = true;
                            result.Message = dbResult.Message;
                        }
                    }
				}

                result.Message = "success";
                result.Data = count;

                // A -1 from any scenario makes this throw, which sends control to the catch and
                // rolls back the whole job.
                if (result.IsError)
                    throw result.Error;

                orderRepo.SaveChanges();
            }
			catch (Exception ex)
			{
				result.IsError = true;
				result.Error = ex;
				result.Message = ex.Message;

				orderRepo.RollbackChanges();
			}
		}
		else
		{
            result.IsError = true;
			result.Message = "missing params";
		}

		return result;
	}

	/// <summary>
	/// Writes a lead time only for non-recycled details whose Unit_Type is a unit; any other detail
	/// gets back a default DBResult. The condenser lead time is the largest LeadTime among
	/// SpecialInfoRecs. Max ignores null values, and 0 is used when there are no records or all are
	/// null.
	/// </summary>
	public static DBResult UpdateUnitLeadTime(OrderDetail od, IOrderRepository orderRepo)
	{
        var result = new DBResult();

		if (orderRepo != null)
		{
			if (od.IsRecycled == 0 && StaticData.IsUnit(od.Unit_Type))
            {
                int? condenserLT = 0;

                if (od.SpecialInfoRecs.Count > 0)
                    condenserLT = od.SpecialInfoRecs.Max(x => x.LeadTime);

                LeadTimeResult leadTime = StaticData.CalculateUnitLeadTime(od.ProductDesc, condenserLT.GetValueOrDefault());
                // A null calculation result, or a total of zero or less, is reported as ResultCode
                // -1 instead of writing a lead time.
                if (leadTime?.TotalLeadTime > 0)
                    result = orderRepo.UpdateLeadTimeForUnit(od.Id, od.JobScenarioId, leadTime, orderRepo.GetCurrentTransaction());
                else
                {
                    result.ResultCode = -1;
                    result.Message = "Missing lead time data";
                }
            }
		}
		else
		{
			result.ResultCode = -1;
			result.Message = "Missing order repository";
		}

		return result;
	}

	#endregion
}
