/*
 * Loads Header.trdx, binds a HeaderModel made from the title, address and version to its odsModel
 * source, and returns the report as an instance source.
 */
using Telerik.Reporting;

namespace QUANOTO.Ecat.Reporting;

public class HeaderSubReport
{
    const string Template = "Header.trdx";

    public HeaderModel Model {get; set;} = null!;

    public static ReportSource CreateReportSource(string title, string address, string version)
    {
        Report report = Templates.LoadFromXml(Template);
        var model = new HeaderModel(title,address, version);
        var odss = report.GetObjectDataSources();
        // The template must define odsModel; if it does not, the dictionary indexer throws.
        var odsModel = odss["odsModel"];
        odsModel.DataSource = model;
        return new InstanceReportSource { ReportDocument = report };
    }
}
