/*
 * Builds a forecasting working-job record, with one line item per priced order line, from an order
 * header and the uploader's identity. It picks rep and forecaster contacts by info type and
 * filters the lines of scenario 1. It passes those lines to ForecastPricingHelper, whose total
 * fills both job totals and whose per-line prices fill each line item. Unix-second dates on the
 * order become UTC date strings, and the probability is chosen from the order's own percentage,
 * the status name and the status probability.
 */
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.DataAccess.Repository.Helpers;
using QUANOTO.DataAccess.Repository.Models.EcatCloud;
using QUANOTO.DataAccess.Repository.Models.Domain;
using QUANOTO.EcatCloud.Application.Models;
using QUANOTO.FeatureStrings;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.DataAccess.Repository.MapHelpers
{
    public static class ForecastWorkingJobExtention
    {
        /// <summary>
        /// Throws when the order has no job scenario with ScenarioNbr 1; missing credit info,
        /// status or probability entries are tolerated and only leave their fields empty or
        /// defaulted.
        /// </summary>
        public static ForecastingWorkingJob MapToWorkingJob(this ForecastingWorkingJob workingJob, OrderHeader order, string uploader, string uploaderName, string uploaderClientID, List<SpecType> specTypes, int isForecasted = 1)
        {
            // Info types 2, 3 and 4 fill the Rep1, Rep2 and Rep3 fields and type 1 the forecaster
            // fields. A missing type leaves Rep1's name, email, account id and split and the
            // forecaster's name and email null, while Rep2 and Rep3 fall back to empty strings and
            // a split of 0.
            RepOrderInfo repInfo1 = order.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == 2).FirstOrDefault();
            RepOrderInfo repInfo2 = order.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == 3).FirstOrDefault();
            RepOrderInfo repInfo3 = order.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == 4).FirstOrDefault();
            RepOrderInfo forecaster = order.RepOrderInfos.Where(r => r.RepOrderInfoTypeId == 1).FirstOrDefault();
            
            CreditInfo creditInfo = order.CreditInfo.FirstOrDefault();
            OrderStatus orderstatus = order.OrderStatus.FirstOrDefault();

            // Only non-recycled lines with an empty Unit_Type count, and this one list feeds both
            // the pricing call and the line items below, so the totals and per-line prices cover
            // exactly the same lines.
            List<OrderDetail> lines = order.JobScenarios.First(js => js.ScenarioNbr == 1).OrderDetails.Where(od => od.IsRecycled == 0 && string.IsNullOrEmpty(od.Unit_Type)).ToList();
            (decimal total, List<LineItemPricing> prices) = ForecastPricingHelper.CalculateForecastTotal(lines);

            OrderProbabilityPercentage orderProbabilityPercentage = order.OrderProbabilityPercentages.FirstOrDefault();

            // Falls back to 0 when there is no status or no probability attached to it.
            var probability = orderstatus?.ProbabilityPercentage?.Probability ?? 0;

            // Compared without case, so a status named "NEW WORK" also matches.
            var isNewWork = string.Equals(orderstatus?.Status?.StatusName, "New Work", StringComparison.OrdinalIgnoreCase);

            // SpecType is empty when specTypes is empty, otherwise the name of the type whose Id
            // equals the status SpecTypeID, or null if none does. For Probability an order
            // percentage above 0 wins; otherwise "New Work" forces 0 and any other status uses its
            // own probability, so a percentage of 0 with a status probability of 60 gives 60, or 0
            // under "New Work". JobUniqueId joins Id and OrderGUID with a tilde, for example 42~
            // followed by the GUID.
            workingJob = new ForecastingWorkingJob()
            {
                Id = 0,
                // Orders Section
                Rep1ContactName = repInfo1?.ContactName,
                Rep1ContactEmail = repInfo1?.ContactEmail,
                Rep1AccountID = repInfo1 != null ? repInfo1.AccountID.ToString() : null,
                Rep1Split = (decimal?)repInfo1?.RepComPer,
                Rep1ClientID = !string.IsNullOrEmpty(repInfo1?.ClientID) ? repInfo1?.ClientID.ToString() : string.Empty,
                Rep2ContactName = !string.IsNullOrEmpty(repInfo2?.ContactName) ? repInfo2?.ContactName : string.Empty,
                Rep2ContactEmail = !string.IsNullOrEmpty(repInfo2?.ContactEmail) ? repInfo2?.ContactEmail : string.Empty,
                Rep2AccountID = repInfo2?.AccountID is null ? string.Empty : repInfo2?.AccountID.ToString() ?? string.Empty,
                Rep2Split = (decimal?)(repInfo2?.RepComPer ?? 0),
                Rep2ClientID = !string.IsNullOrEmpty(repInfo2?.ClientID) ? repInfo2?.ClientID.ToString() : string.Empty,
                Rep3ContactName = !string.IsNullOrEmpty(repInfo3?.ContactName) ? repInfo3?.ContactName : string.Empty,
                Rep3ContactEmail = !string.IsNullOrEmpty(repInfo3?.ContactEmail) ? repInfo3?.ContactEmail : string.Empty,
                Rep3AccountID = repInfo3?.AccountID is null ? string.Empty : repInfo3?.AccountID.ToString() ?? string.Empty,
                Rep3Split = (decimal?)(repInfo3?.RepComPer ?? 0),
                Rep3ClientID = !string.IsNullOrEmpty(repInfo3?.ClientID) ? repInfo3?.ClientID.ToString() : string.Empty,

                ForecasterName = forecaster?.ContactName,
                ForecasterEmail = forecaster?.ContactEmail,
                ForecasterClientID = !string.IsNullOrEmpty(forecaster?.ClientID) ? forecaster?.ClientID.ToString() : string.Empty,
                ForecastedOrderDate = orderstatus?.OrderDate is null ? string.Empty : DateTimeOffset.FromUnixTimeSeconds((long)orderstatus?.OrderDate).ToUniversalTime().ToString(),
                ForecastTotal = total,
                JobName = order.JobName,
                JobOrderDate = orderstatus?.OrderDate is null ? string.Empty : DateTimeOffset.FromUnixTimeSeconds((long)orderstatus?.OrderDate).ToUniversalTime().ToString(),
                JobTotal = total,
                JobUniqueId = $"{order.Id}~{order.OrderGUID}",
                LastUpdateDateTime = DateTime.UtcNow.ToString(),
                UploaderEmail = uploader,
                UploaderName = uploaderName,
                UploaderClientID = uploaderClientID,
                IsForecasted = isForecasted,
                JobStatus = orderstatus?.Status.StatusName,
                SpecType = specTypes.Count > 0 ? specTypes?.Where(s => s.Id == orderstatus?.SpecTypeID)?.FirstOrDefault()?.SpecName : string.Empty,
                NationalAccountId = (int?)order?.NationalID ?? 0,
                RequestedShipDate = order.ReqShipDate is null ? string.Empty : DateTimeOffset.FromUnixTimeSeconds((long)order.ReqShipDate).ToUniversalTime().ToString(),
                ForecastedRequestedShipDate = order.ReqShipDate is null ? string.Empty : DateTimeOffset.FromUnixTimeSeconds((long)order.ReqShipDate).ToUniversalTime().ToString(),
                Probability = orderProbabilityPercentage?.Percentage > 0 ? orderProbabilityPercentage.Percentage : isNewWork ? 0 : probability,
                ShipToZipCode = orderstatus?.ShipToZipCode,
                ForecastingLineItems = new List<ForecastingWorkingLineItem>()
            };



            // Each line's ProductDesc is parsed into a FeatureString for Gen and FsType. Its Total
            // and ForecastTotal both take the price the helper returned for the same line Id,
            // along with that entry's Multiplier.
            foreach (var line in lines)
            {
                if (string.IsNullOrEmpty(line.Unit_Type) && line.IsRecycled == 0)
                {
                    FeatureString fs = FeatureString.CreateInstance(line.ProductDesc);
                    var lineTotal = prices.FirstOrDefault(l => l.Id == line.Id).Price;
                    workingJob.ForecastingLineItems.Add(new ForecastingWorkingLineItem()
                    {
                        Id = 0,
                        Description = line.ProductDesc,
                        Gen = fs.Gen,
                        Quantity = line.OrdQty,
                        Tag = line.Tag,
                        Total = lineTotal,
                        ForecastTotal = lineTotal,
                        FsType = fs.FsType.ToString(),
                        WorkingJobId = 0,
                        Multiplier = prices.FirstOrDefault(l => l.Id == line.Id).Multiplier
                    });
                }
            }

            // The caller gets the newly built object; the workingJob argument it passed in is not
            // changed.
            return workingJob;
        }
    }
}
