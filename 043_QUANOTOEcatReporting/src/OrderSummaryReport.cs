/*
 * Binds an order model to the OrderSummary.trdx template through OrderReport, giving output named
 * OrderSummary under the OrderSummary report type.
 */
using Telerik.Reporting;

namespace QUANOTO.Ecat.Reporting;

internal class OrderSummaryReport : OrderReport
{
    internal const string Template = "OrderSummary.trdx";
    internal const string BaseName = "OrderSummary";
    internal const string ReportTitle = "Order Summary";

    internal OrderSummaryReport(OrderModel model) : base(Template, model, BaseName, ReportType.OrderSummary) {}
}
