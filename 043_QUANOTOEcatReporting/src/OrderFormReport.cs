/*
 * Binds an order model to the OrderForm.trdx template through OrderReport, giving output named
 * OrderForm under the OrderForm report type.
 */
using Telerik.Reporting;

namespace QUANOTO.Ecat.Reporting;

internal class OrderFormReport : OrderReport
{
    internal const string Template = "OrderForm.trdx";
    internal const string BaseName = "OrderForm";
    internal const string ReportTitle = "Order Form";

    internal OrderFormReport(OrderModel model) : base(Template, model, BaseName, ReportType.OrderForm) {}
}
