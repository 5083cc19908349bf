/*
 * Loads a unit template and keeps the report, model, data sources and source, then binds the model
 * to odsModel and, when the template has one, the detail line to odsOrderDetail.
 */
using Telerik.Reporting;

namespace QUANOTO.Ecat.Reporting;

internal class UnitReport : BaseReport<UnitModel>
{
    protected ObjectDataSource odsModel;
    protected ObjectDataSource odsOrderDetail;

    internal UnitReport(string template, UnitModel model, string name, ReportType type) :
    base(name, type)
    {
        Report report = Templates.LoadFromXml(template);
        Report = report;
        Model = model;
        DataSources = report.GetObjectDataSources();
        Source = new InstanceReportSource { ReportDocument = report };

        odsModel = DataSources["odsModel"];
        odsModel.DataSource = model;

        // This source is optional: templates without odsOrderDetail still load, and the field is
        // left null.
        if (DataSources.TryGetValue("odsOrderDetail", out odsOrderDetail))
            odsOrderDetail.DataSource = model.OrderDetail;
    }
}
