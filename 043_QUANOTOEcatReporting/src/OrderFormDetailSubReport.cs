/*
 * Picks one of five OrderFormDetail templates from the detail line's flags, binds the line to that
 * template's odsModel source and returns the loaded report as an instance source.
 */
using Telerik.Reporting;

namespace QUANOTO.Ecat.Reporting;

public class OrderFormDetailSubReport : Report
{
    public const string ReportName = "OrderFormDetailSubReport";

    public OrderFormDetailSubReport() { }

    public static ReportSource CreateReportSource(OrderDetailModel model)
    {
        string templateSuffix;
        if (model.IsUnit)
        {
            // A unit chooses among four templates by its two flags; a supply air fan without SPA,
            // for example, loads OrderFormDetail_UnitSupplyAirFanNoSpa.trdx, and any line that is
            // not a unit loads OrderFormDetail_Accessory.trdx.
            if (model.HasSupplyAirFan && model.HasSpa)
                templateSuffix = "UnitSupplyAirFanSpa";
            else if (model.HasSupplyAirFan && !model.HasSpa)
                templateSuffix = "UnitSupplyAirFanNoSpa";
            else if (!model.HasSupplyAirFan && model.HasSpa)
                templateSuffix = "UnitNoSupplyAirFanSpa";
            else
                templateSuffix = "UnitNoSupplyAirFanNoSpa";
        }
        else
        {
            templateSuffix = "Accessory";
        }

        Report report = Templates.LoadFromXml($"OrderFormDetail_{templateSuffix}.trdx");
        var odss = report.GetObjectDataSources();
        var odsModel = odss["odsModel"];
        odsModel.DataSource = model;
        return new InstanceReportSource { ReportDocument = report };
    }
}
