/*
 * Binds a unit model to the UnitWorksheet.trdx template through UnitReport, giving output named
 * UnitWorksheet under the UnitWorksheet report type.
 */
using Telerik.Reporting;

namespace QUANOTO.Ecat.Reporting;

internal class UnitWorksheetReport : UnitReport
{
    internal const string Template = "UnitWorksheet.trdx";
    internal const string BaseName = "UnitWorksheet";
    internal const string ReportTitle = "Unit Worksheet";

    internal UnitWorksheetReport(UnitModel model) : base(Template, model, BaseName, ReportType.UnitWorksheet) {}
}
