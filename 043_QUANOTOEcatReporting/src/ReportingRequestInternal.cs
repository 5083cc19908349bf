/*
 * Turns a public ReportingRequest into a read-only snapshot that the reporting pipeline can query.
 * The constructor maps the user role and decides whether pricing is shown. It expands or copies
 * the requested report types and removes pricing reports for users who may not see prices. From
 * the remaining types it sets one flag per report, the set of platform report types, and flags for
 * which details, services and databases are needed. It then builds OrderHeaderModel to get the
 * selected scenario and order details, and those decide whether unit and accessory drawings are
 * needed.
 */
using QUANOTO.Platform.Reporting;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using QUANOTO.DataAccess.Models.Domain;

namespace QUANOTO.Ecat.Reporting
{
    internal class ReportingRequestInternal
    {
        internal readonly ReportingRequest Request;
        internal readonly ReportingUserInformation UserInformation;
        internal readonly OrderHeaderModel OrderHeader;
        internal readonly JobScenarioModel SelectedJobScenario;
        internal readonly List<OrderDetailModel> SelectedOrderDetails;
        internal readonly List<OrderDetailModel> SelectedOrderDetails_Unit;
        internal readonly List<OrderDetailModel> SelectedOrderDetails_Accessory;
        internal readonly HashSet<ReportType> Types;
        /// <summary>
        /// Report types passed on to the platform reporting service, a subset of Types limited
        /// further by the user's role.
        /// </summary>
        internal readonly HashSet<Platform.Reporting.ReportType> PlatformTypes;
        internal readonly ReportingUserRole Role;
        internal readonly Platform.Reporting.ReportingUserRole PlatformRole;
        internal readonly bool ShowPricing;
        internal readonly bool IsMetric;
        internal readonly string EcatApplicationVersion;
        internal readonly string EcatPricingVersion;
        internal readonly string LastModifiedBy_Order;
        internal readonly string LastModifiedBy_Rest;

        internal readonly bool HasUnits;
        internal readonly bool HasAccessories;

        internal readonly bool NeedsOrderForm;
        internal readonly bool NeedsOrderSummary;
        internal readonly bool NeedsCustomerQuote;
        internal readonly bool NeedsBlowerRating;
        internal readonly bool NeedsUnitRating;
        internal readonly bool NeedsUnitSubmittal;
        internal readonly bool NeedsUnitWorksheet;
        internal readonly bool NeedsEnergyRecoveryRating;
        internal readonly bool NeedsHeatPumpTable;
        internal readonly bool NeedsSplitSystemLineSizing;
        internal readonly bool NeedsA2LRequirements;
        internal readonly bool NeedsWindRating;
        internal readonly bool NeedsLiveLoadRating;
        internal readonly bool NeedsControls;
        internal readonly bool NeedsDrawings;

        internal readonly bool NeedsDrawingService;
        internal readonly bool NeedsPlatformReports;

        internal readonly bool NeedsUnitDrawings;
        internal readonly bool NeedsAccessoryDrawings;

        internal readonly bool NeedsFeatureStringDetails;
        internal readonly bool NeedsFeaturePricingDetails;
        internal readonly bool NeedsControlsDetails;

        internal readonly bool NeedsFeatureDetails;

        internal readonly bool NeedsQuanotoEcatDb;
        internal readonly bool NeedsPerformanceDb;

        internal ReportingRequestInternal(ReportingRequest request)
        {
            // These assertions repeat the checks in VerifyRequest and only run in debug builds, so
            // callers should verify the request before constructing this.
            Debug.Assert(request.OrderHeader != null, "request.OrderHeader is not null");
            Debug.Assert(request.OrderHeader.JobScenarios != null, "request.OrderHeader.JobScenarios is not null");
            Debug.Assert(request.OrderHeader.JobScenarios.Count > 0, "request.OrderHeader.JobScenarios.Count > 0");
            Debug.Assert(request.SelectedJobScenarioId > 0, "request.SelectedJobScenarioId > 0L");
            if (request.SelectedOrderDetailGuids != null)
                Debug.Assert(request.SelectedOrderDetailGuids.Count > 0, "request.SelectedOrderDetailGuids.Count > 0");

            // Derived\Inferred Data

            Request = request;

            UserInformation = request.UserInformation;
            Role = UserInformation.Role;

            // Any role without a platform counterpart throws, which stops construction.
            PlatformRole = Role switch
            {
                ReportingUserRole.SalesRep => Platform.Reporting.ReportingUserRole.SalesRep,
                ReportingUserRole.Engineer => Platform.Reporting.ReportingUserRole.Engineer,
                ReportingUserRole.Internal => Platform.Reporting.ReportingUserRole.Internal,
                ReportingUserRole.Developer => Platform.Reporting.ReportingUserRole.Developer,
                _ => throw new ArgumentOutOfRangeException(nameof(request), $"Unsupported user role '{Role}'."),
            };

            // Only engineers are hidden from pricing. Every other role sees prices.
            ShowPricing = Role != ReportingUserRole.Engineer;
            // A missing IsMetric is treated as false.
            IsMetric = Request.IsMetric.GetValueOrDefault();
            EcatApplicationVersion = Request.EcatApplicationVersion;
            EcatPricingVersion = Request.EcatPricingVersion;
            LastModifiedBy_Order = Request.LastModifiedBy_Order;
            LastModifiedBy_Rest = Request.LastModifiedBy_Rest;

            if (Request.Types.Contains(ReportType.All))
            {
                Types = ReportingService.GetAllReportTypes();
            }
            else
            {
                // Builds a copy so that the removals below do not change the caller's set.
                HashSet<ReportType> types = new();

                foreach (ReportType t in Request.Types.Select(t => t))
                {
                    _ = types.Add(t);
                }

                Types = types;
            }

            // These removals happen before the flags below are set, so an engineer's
            // pricing-report flags are always false.
            if (!ShowPricing)
            {
                Types.Remove(ReportType.OrderForm);
                Types.Remove(ReportType.OrderSummary);
                Types.Remove(ReportType.CustomerQuote);
                Types.Remove(ReportType.UnitWorksheet);
            }

            NeedsOrderForm = Types.Contains(ReportType.OrderForm);
            NeedsOrderSummary = Types.Contains(ReportType.OrderSummary);
            NeedsCustomerQuote = Types.Contains(ReportType.CustomerQuote);
            NeedsUnitRating = Types.Contains(ReportType.UnitRating);
            NeedsBlowerRating = Types.Contains(ReportType.BlowerRating);
            NeedsUnitSubmittal = Types.Contains(ReportType.UnitSubmittal);
            NeedsUnitWorksheet = Types.Contains(ReportType.UnitWorksheet);
            NeedsEnergyRecoveryRating = Types.Contains(ReportType.EnergyRecoveryRating);
            NeedsHeatPumpTable = Types.Contains(ReportType.HeatPumpTable);
            NeedsSplitSystemLineSizing = Types.Contains(ReportType.SplitSystemLineSizing);
            NeedsA2LRequirements = Types.Contains(ReportType.A2LRequirements);
            NeedsWindRating = Types.Contains(ReportType.WindRating);
            NeedsLiveLoadRating = Types.Contains(ReportType.LiveLoadRating);
            NeedsControls = Types.Contains(ReportType.Controls);
            NeedsDrawings = Types.Contains(ReportType.Drawings);

            // Wind and live-load ratings need the drawing service as well as drawings.
            NeedsDrawingService = Types.Contains(ReportType.Drawings) || Types.Contains(ReportType.WindRating) || Types.Contains(ReportType.LiveLoadRating);

            // The capacity of 8 is only a starting size, and the set grows as needed.
            PlatformTypes = new(8);

            if (NeedsUnitRating)
                _ = PlatformTypes.Add(Platform.Reporting.ReportType.UnitRating);

            // Energy recovery, line sizing, heat pump and A2L reports go to the platform only for
            // Internal or Developer users.
            if (UserInformation.IsInternal)
            {
                if (NeedsEnergyRecoveryRating)
                    _ = PlatformTypes.Add(Platform.Reporting.ReportType.EnergyRecoveryRating);

                if (NeedsSplitSystemLineSizing)
                    _ = PlatformTypes.Add(Platform.Reporting.ReportType.SplitSystemLineSizing);

                if (NeedsHeatPumpTable)
                    _ = PlatformTypes.Add(Platform.Reporting.ReportType.HeatPumpTable);

                if (NeedsA2LRequirements)
                    _ = PlatformTypes.Add(Platform.Reporting.ReportType.A2LRequirements);
            }

            if (NeedsBlowerRating)
                _ = PlatformTypes.Add(Platform.Reporting.ReportType.BlowerRating);

            // Submittal or worksheet needs feature string details. Only the worksheet needs
            // feature pricing.
            NeedsFeatureStringDetails = NeedsUnitSubmittal || NeedsUnitWorksheet;
            NeedsFeaturePricingDetails = NeedsUnitWorksheet;
            // This is true for submittal, worksheet or controls. For example, Types {Controls}
            // gives no feature string or pricing details, but controls details and feature details
            // are both true.
            NeedsControlsDetails = NeedsFeatureStringDetails || NeedsUnitSubmittal || NeedsControls;
            NeedsFeatureDetails = NeedsFeatureStringDetails || NeedsFeaturePricingDetails || NeedsControlsDetails;

            // Composed Dependencies

            OrderHeader = new OrderHeaderModel(request);
            // These assignments must follow the OrderHeaderModel construction, because HasUnits,
            // HasAccessories and the drawing flags below read these lists.
            SelectedJobScenario = OrderHeader.SelectedJobScenario;
            SelectedOrderDetails = OrderHeader.SelectedOrderDetails;
            SelectedOrderDetails_Unit = OrderHeader.SelectedOrderDetails_Unit;
            SelectedOrderDetails_Accessory = OrderHeader.SelectedOrderDetails_Accessory;

            HasUnits = SelectedOrderDetails_Unit.Count > 0;
            HasAccessories = SelectedOrderDetails_Accessory.Count > 0;

            // This is based on the requested report flags, not on the contents of PlatformTypes.
            NeedsPlatformReports = NeedsUnitRating || NeedsBlowerRating || NeedsA2LRequirements || NeedsEnergyRecoveryRating || NeedsHeatPumpTable || NeedsSplitSystemLineSizing;
            // Drawings are requested separately for units and accessories, and only when the
            // selection has items of that kind.
            NeedsUnitDrawings = HasUnits && Types.Contains(ReportType.Drawings);
            NeedsAccessoryDrawings = HasAccessories && Types.Contains(ReportType.Drawings);

            NeedsQuanotoEcatDb = NeedsUnitSubmittal || NeedsUnitWorksheet || NeedsControls;
            // The performance database serves drawings and the unit rating, A2L, wind and
            // live-load reports.
            NeedsPerformanceDb = NeedsUnitDrawings || NeedsAccessoryDrawings || NeedsUnitRating || NeedsA2LRequirements || NeedsWindRating || NeedsLiveLoadRating;
        }
    }
}
