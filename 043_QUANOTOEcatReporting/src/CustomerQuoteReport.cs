/*
 * Binds an order model to the CustomerQuote.trdx template through OrderReport, giving output named
 * CustomerQuote under the CustomerQuote report type.
 */
using Telerik.Reporting;

namespace QUANOTO.Ecat.Reporting;

internal class CustomerQuoteReport : OrderReport
{
    internal const string Template = "CustomerQuote.trdx";
    internal const string BaseName = "CustomerQuote";
    internal const string ReportTitle = "Customer Quote";

    internal CustomerQuoteReport(OrderModel model) : base(Template, model, BaseName, ReportType.CustomerQuote) {}
}
