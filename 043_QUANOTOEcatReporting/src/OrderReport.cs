/*
 * Loads an order template and keeps the report, the model, its object data sources and an instance
 * source, then binds the model to odsModel and the header's details to odsOrderDetails.
 */
using Telerik.Reporting;

namespace QUANOTO.Ecat.Reporting;

internal class OrderReport : BaseReport<OrderModel>
{
    private readonly ObjectDataSource odsModel;
    private readonly ObjectDataSource odsOrderDetails;

    internal OrderReport(string template, OrderModel model, string name, ReportType type) :
    base(name, type)
    {
        Report report = Templates.LoadFromXml(template);
        Report = report;
        Model = model;
        DataSources = report.GetObjectDataSources();
        Source = new InstanceReportSource { ReportDocument = report };

        odsModel = DataSources["odsModel"];
        odsModel.DataSource = model;
        // Details come from OrderHeader.OrderDetails, not from the model's copied list; both keys
        // must exist in the template, or the indexer throws.
        odsOrderDetails = DataSources["odsOrderDetails"];
        odsOrderDetails.DataSource = model.OrderHeader.OrderDetails;
    }
}
