/*
 * Builds a new forecasting snapshot row from an order by combining its rep and commission
 * contacts, status data and priced scenario 1 line items into one flat object. Line items are the
 * scenario 1 details that are not recycled and have no unit type. A pricing helper prices those
 * lines and returns the job total. When the supplied forecast total is below that job total, each
 * line's forecast amount is cut by the same fraction, so the lines follow the lower forecast. The
 * result is a fresh object, and the caller must take it from the return value.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Helpers;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.EcatCloud;
using QUANOTO.EcatCloud.Application.Models;
using QUANOTO.FeatureStrings;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.DataAccess.Repository.MapHelpers
{
	public static class ForecastSnapshotJobExtention
	{
		/// <summary>
		/// A <see cref="ForecastingSnapshotJob"/> extension method that maps to snapshot job.
		/// </summary>
		/// <param name="snapshotJob">The snapshotJob to act on.</param>
		/// <param name="order">The order.</param>
		/// <param name="specTypes">The spec types.</param>
		/// <param name="forecastTotal">The forecast total.</param>
		/// <param name="forecastOrderDate">The forecast order date.</param>
		/// <returns>snapshot job</returns>
		public static ForecastingSnapshotJob MapToSnapshotJob(this ForecastingSnapshotJob snapshotJob,
			OrderHeader order, List<SpecType> specTypes, decimal forecastTotal,
			DateTime forecastOrderDate,
			string? uploaderEmail, string? uploaderName, string? uploaderClientID,
			int isForecasted = 1)
		{
			// Each role is picked by type id: 1 is the forecaster and 2 to 4 are commission
			// receivers one to three. Only the first matching row is used, and the variable is
			// null when the order has no row of that type.
			RepOrderInfo primarySalesRep = order.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == 1).FirstOrDefault();
			RepOrderInfo primaryCommissionReceiver = order.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == 2).FirstOrDefault();
			RepOrderInfo secondCommissionReceiver = order.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == 3).FirstOrDefault();
			RepOrderInfo thirdCommissionReceiver = order.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == 4).FirstOrDefault();

			var creditInfo = order.CreditInfo.FirstOrDefault();
			// Order status feeds the order date, status name, spec type, zip code and fallback
			// probability, and it may be null. The scenario lookup below uses First, so an order
			// with no scenario numbered 1 throws InvalidOperationException.
			var orderstatus = order.OrderStatus.FirstOrDefault();

			//pull all order details from Scenario 1
			var orderDetails = order.JobScenarios.First(js => js.ScenarioNbr == 1).OrderDetails.Where(od => od.IsRecycled == 0 && string.IsNullOrEmpty(od.Unit_Type)).ToList();


			//Forecast Price
			(decimal lineItemTotal, List<LineItemPricing> lineItems) = ForecastPricingHelper.CalculateForecastTotal(orderDetails);

			// This is the fraction by which the forecast falls short of the priced total, and it
			// is negative when the forecast is higher. With a line total of 1000, a forecast of
			// 900 gives 0.1 and a forecast of 1100 gives -0.1. A line total of 0 skips the
			// division and leaves 0.
			decimal diffPercent = 0.00m;
			if (lineItemTotal != forecastTotal && lineItemTotal != 0)
			{
				if (forecastTotal > lineItemTotal)
				{
					diffPercent = ((forecastTotal - lineItemTotal) / lineItemTotal) * -1;
				}
				else
				{
					diffPercent = ((lineItemTotal - forecastTotal) / lineItemTotal) * 1;
				}
			}
			else
			{
				diffPercent = 0.00m;
			}

			// Id 0 marks a new, unsaved row.
			ForecastingSnapshotJob jobOut = new ForecastingSnapshotJob { Id = 0 };
			//Commission Receiver #1 Rep1
			jobOut.Rep1ContactName = primaryCommissionReceiver?.ContactName;
			jobOut.Rep1ContactEmail = primaryCommissionReceiver?.ContactEmail;
			jobOut.Rep1AccountID = primaryCommissionReceiver?.AccountID.ToString();
			// Rep1 fields stay null when there is no primary commission receiver, while the Rep2
			// and Rep3 text fields fall back to empty strings.
			jobOut.Rep1Split = (decimal?)primaryCommissionReceiver?.RepComPer;
			jobOut.Rep1ClientID = primaryCommissionReceiver?.ClientID.ToString();

			//Commission Receiver #2 Rep2
			jobOut.Rep2ContactName = !string.IsNullOrEmpty(secondCommissionReceiver?.ContactName) ? secondCommissionReceiver?.ContactName : string.Empty;
			jobOut.Rep2ContactEmail = !string.IsNullOrEmpty(secondCommissionReceiver?.ContactEmail) ? secondCommissionReceiver.ContactEmail : string.Empty;
			jobOut.Rep2AccountID = secondCommissionReceiver?.AccountID != null ? secondCommissionReceiver?.AccountID.ToString() : string.Empty;
			// Rep2Split stays null when there is no second receiver, whereas Rep3Split below falls
			// back to 0.
			jobOut.Rep2Split = (decimal?)(secondCommissionReceiver?.RepComPer);

			// The receiver's ClientID is kept only when it is non-empty; otherwise the field is an
			// empty string.
			if ((!string.IsNullOrEmpty(secondCommissionReceiver?.ClientID) && !string.IsNullOrEmpty(secondCommissionReceiver?.ClientID)))
			{
				jobOut.Rep2ClientID = secondCommissionReceiver?.ClientID;
			}
			else
			{
				jobOut.Rep2ClientID = string.Empty;
			}

			//Commission Receiver #3 Rep3
			jobOut.Rep3ContactName = !string.IsNullOrEmpty(thirdCommissionReceiver?.ContactName) ? thirdCommissionReceiver?.ContactName : string.Empty;
			jobOut.Rep3ContactEmail = !string.IsNullOrEmpty(thirdCommissionReceiver?.ContactEmail) ? thirdCommissionReceiver.ContactEmail : string.Empty;
			jobOut.Rep3AccountID = thirdCommissionReceiver?.AccountID != null ? thirdCommissionReceiver?.AccountID.ToString() : string.Empty;
			jobOut.Rep3Split = (decimal?)(thirdCommissionReceiver?.RepComPer ?? 0);

			if ((!string.IsNullOrEmpty(thirdCommissionReceiver?.ClientID) && !string.IsNullOrEmpty(thirdCommissionReceiver?.ClientID)))
			{
				jobOut.Rep3ClientID = thirdCommissionReceiver?.ClientID;
			}
			else
			{
				jobOut.Rep3ClientID = string.Empty;
			}

			//Forecast
			jobOut.ForecasterName = primarySalesRep?.ContactName;
			jobOut.ForecasterEmail = primarySalesRep?.ContactEmail;
			jobOut.ForecasterClientID = primarySalesRep?.ClientID?.ToString() ?? string.Empty;
			// The value is converted to UTC and written in the current culture's default format,
			// so the stored text depends on the server's culture settings.
			jobOut.ForecastedOrderDate = forecastOrderDate.ToUniversalTime().ToString(); //should be a forecast order date assigned at the time the forecast is run.
			jobOut.ForecastTotal = forecastTotal;
			jobOut.JobName = order.JobName;
			// OrderDate is read as Unix seconds, so 86400 becomes one day after the Unix epoch, in
			// UTC.
			jobOut.JobOrderDate = orderstatus?.OrderDate != null ? DateTimeOffset.FromUnixTimeSeconds((long)orderstatus?.OrderDate).ToUniversalTime().ToString() : string.Empty;
			jobOut.JobTotal = lineItemTotal; //listed on the contract page.
			// Order id and GUID are joined with a tilde, as in 42~ followed by the GUID.
			jobOut.JobUniqueId = $"{order.Id}~{order.OrderGUID}";
			jobOut.LastUpdateDateTime = DateTime.UtcNow.ToString();
			jobOut.UploaderEmail = uploaderEmail; //may not need.
			jobOut.UploaderName = uploaderName; //may not need.
			jobOut.UploaderClientID = uploaderClientID; //may not need.
			jobOut.IsForecasted = isForecasted;
			jobOut.JobStatus = orderstatus?.Status.StatusName;
			// This takes the spec name whose Id matches the status SpecTypeID. It is empty when
			// the list is empty, and null when nothing matches.
			jobOut.SpecType = specTypes.Count > 0 ? specTypes?.Where(s => s.Id == orderstatus?.SpecTypeID).FirstOrDefault()?.SpecName : string.Empty;
			jobOut.NationalAccountId = (int?)(order?.NationalID ?? 0);
			jobOut.Approval1 = 0;
			jobOut.Approval1ClientID = string.Empty;
			jobOut.Approval2 = 0;
			jobOut.Approval2ClientID = string.Empty;
			jobOut.Approval3 = 0;
			jobOut.Approval4 = 0;
			// Year and month come from the current UTC clock, not from forecastOrderDate.
			jobOut.ForecastYear = DateTime.UtcNow.Year;
			jobOut.ForecastMonth = DateTime.UtcNow.Month;
			// ReqShipDate is read as a Windows file time, converted to local time and shown as a
			// short date. Both ship date fields get the same value.
			jobOut.RequestedShipDate = order.ReqShipDate != null ? DateTime.FromFileTime((long)order.ReqShipDate).ToShortDateString() : string.Empty;
			jobOut.ForecastedRequestedShipDate = order.ReqShipDate != null ? DateTime.FromFileTime((long)order.ReqShipDate).ToShortDateString() : string.Empty;
			// The first order override is used when it is above 0, then the status probability,
			// then 0. For example, an override of 0 with a status probability of 60 gives 60.
			jobOut.Probability = order.OrderProbabilityPercentages.FirstOrDefault()?.Percentage > 0 ? order.OrderProbabilityPercentages.FirstOrDefault().Percentage : orderstatus != null ? orderstatus.ProbabilityPercentage.Probability : 0;
			jobOut.ShipToZipCode = orderstatus?.ShipToZipCode;
			jobOut.ForecastingLineItems = new List<ForecastingSnapshotLineItem>();

			//NOTE:  jobOut and snapshotJob are the same object ((This)refrence).
			snapshotJob = jobOut;

			//Add Line items now
			foreach (OrderDetail line in orderDetails)
			{
				// This repeats the filter from the orderDetails query, so every line in that list
				// passes.
				if (string.IsNullOrEmpty(line.Unit_Type) && line.IsRecycled == 0)
				{
					// Gen and FsType are parsed from the product description.
					FeatureString fs_ = FeatureString.CreateInstance(line.ProductDesc);
					// The price is matched to the detail by Id from the helper's pricing list.
					var fillPrice = lineItems.FirstOrDefault(l => l.Id == line.Id).Price;

					// ForecastTotal lowers the price only when diffPercent is positive. A price of
					// 200 with diffPercent 0.1 gives 180, and a higher forecast leaves the price
					// unchanged.
					snapshotJob.ForecastingLineItems.Add(new ForecastingSnapshotLineItem()
					{
						Id = 0,
						Description = line.ProductDesc,
						Gen = fs_.Gen,
						Quantity = line.OrdQty,
						Tag = line.Tag,
						Total = fillPrice,
						ForecastTotal = diffPercent > 0.00m ? (fillPrice - fillPrice * (diffPercent)) : fillPrice,
						FsType = fs_.FsType.ToString(),
						SnapshotJobId = 0,
						Multiplier = lineItems.FirstOrDefault(l => l.Id == line.Id).Multiplier,
					});
				}
			}

			// The returned object is the new jobOut, not the instance the method was called on,
			// and that instance is left unchanged.
			return snapshotJob;
		}
	}
}
