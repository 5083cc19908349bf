/*
 * Binds a unit model to the UnitSubmittal.trdx template through UnitReport, giving output named
 * UnitSubmittal under the UnitSubmittal report type.
 */
using Telerik.Reporting;

namespace QUANOTO.Ecat.Reporting;

internal class UnitSubmittalReport : UnitReport
{
    internal const string Template = "UnitSubmittal.trdx";
    internal const string BaseName = "UnitSubmittal";
    internal const string ReportTitle = "Unit Submittal";

    internal UnitSubmittalReport(UnitModel model) : base(Template, model, BaseName, ReportType.UnitSubmittal) {}
}
