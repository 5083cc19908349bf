using QUANOTO.DataAccess.Models.Domain;
using System;
using System.Collections.Generic;

namespace QUANOTO.Ecat.Reporting
{
    /// <summary>
    /// Input for one reporting run. VerifyRequest reports problems as messages rather than
    /// throwing, so callers can collect them all before building ReportingRequestInternal.
    /// </summary>
    public class ReportingRequest
    {
        internal const string DefaultEcatApplicationVersion = "6.TEST";
        internal const string DefaultEcatPricingVersion = "6.TEST";

        /// <summary>
        /// Desktop: OrderFormModel.LoadDataForReport(orderHeader) - inside OrderFormModel.vb
        /// WebApi: OrderHeaderService.OrderHeaderModel(orderHeaders(0), includeFeatures) - called inside ReportingController.vb for POST(ReportingDto request)
        /// </summary>
        public required OrderHeader OrderHeader { get; init; }

        /// <summary>
        /// Zero is rejected by VerifyRequest; the internal constructor asserts a positive id.
        /// </summary>
        public required long SelectedJobScenarioId { get; init; }

        /// <summary>
        /// NULLABLE: Only used when processing reports for specific OrderDetails
        /// Desktop: OrderFormViewModel.SelectedJobScenario.OrderDetailModels.Where(x => x.IsSelected) - inside OrderFormModel.vb
        /// </summary>
        public HashSet<Guid> SelectedOrderDetailGuids { get; init; }

        /// <summary>
        /// Desktop: OrderFormModel.SetPrintType(ReportType.UnitRating, userId) - to _rptType inside OrderFormModel.vb
        /// WebApi: reportController.GetProcessorAndPdf(reportingRq) - from IQueryable<OrderHeader> inside ReportingController.vb for POST(ReportingDto request)
        /// </summary>
        public required ReportingUserInformation UserInformation { get; init; }

        /// <summary>
        /// Desktop: _orderFormModel.VersionText - inside OrderDrawingViewModel.vb
        /// WebApi: version - from IQueryable<VCurrent> inside ReportingController.vb for POST(ReportingDto request)
        /// </summary>
        public required string EcatApplicationVersion { get; init; }

        /// <summary>
        /// Desktop: _pricingVersion - inside OrderFormModel.vb
        /// WebApi: versionPricing - from IQueryable<VCurrent> inside ReportingController.vb for POST(ReportingDto request)
        /// </summary>
        public required string EcatPricingVersion { get; init; }

        /// <summary>
        /// The user who last modified the order header / order detail
        /// Desktop: _currentUser
        /// Web API: userId
        /// </summary>
        public required string LastModifiedBy_Order { get; init; }

        /// <summary>
        /// The user who last modified the individual order detail
        /// Desktop: _currentUser
        /// Web API: userId
        /// </summary>
        public required string LastModifiedBy_Rest { get; init; }

        /// <summary>
        /// Desktop: OrderFormViewModel.OrderFormModel.ShowMetricCalc
        /// WebApi: HttpContext.Request.Headers["X-IsMetric"]
        /// </summary>
        public required bool? IsMetric { get; init; }

        /// <summary>
        /// Containing ReportType.All expands to every report type; engineers then lose the pricing
        /// report types.
        /// </summary>
        public required HashSet<ReportType> Types { get; init; }

        /// <summary>
        /// Returns one message per problem found; an empty list means the request can be processed.
        /// </summary>
        public List<string> VerifyRequest()
        {
            List<string> messages = [];

            if (OrderHeader == null)
                messages.Add("ReportingRequest.OrderHeader must not be null");
            else
            {
                // Only checked when OrderHeader exists, so a null header yields a single message
                // rather than a null reference.
                if (OrderHeader.JobScenarios == null)
                    messages.Add("ReportingRequest.OrderHeader.JobScenarios has must not be null");
                else if (OrderHeader.JobScenarios.Count == 0)
                    messages.Add("ReportingRequest.OrderHeader.JobScenarios has no scenarios");
            }

            if (SelectedJobScenarioId == 0)
                messages.Add("ReportingRequest.SelectedJobScenarioId is an invalid scenario id");

            // Null is allowed and means the whole scenario; only a set that is present but empty
            // is an error.
            if (SelectedOrderDetailGuids?.Count == 0)
                messages.Add("ReportingRequest.SelectedOrderDetailGuids was set but contains no order detail guids. ReportingRequest.SelectedOrderDetailGuids is only required when obtaining reports for selected units in a selected scenario");

            if (UserInformation == null)
                messages.Add("ReportingRequest.UserInformation must not be null");

            if (EcatApplicationVersion == null)
                messages.Add("ReportingRequest.EcatApplicationVersion must not be null");

            if (EcatPricingVersion == null)
                messages.Add("ReportingRequest.EcatPricingVersion must not be null");

            if (LastModifiedBy_Rest == null)
                messages.Add("ReportingRequest.LastModifiedBy_Rest must not be null");

            if (LastModifiedBy_Order == null)
                messages.Add("ReportingRequest.LastModifiedBy_Order must not be null");

            // Required properties can still be set to null explicitly, so each is checked here.
            if (IsMetric == null)
                messages.Add("ReportingRequest.IsMetric must not be null");

            if (Types == null)
                messages.Add("ReportingRequest.Types must not be null");

            return messages;
        }
    }
}
