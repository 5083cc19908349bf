/*
 * Loads the ControllerComponents.trdx template for one unit model through UnitReport; it uses the
 * same Controls report type as the control terminals report.
 */
using Telerik.Reporting;

namespace QUANOTO.Ecat.Reporting;

internal class ControllerComponentsReport : UnitReport
{
    internal const string Template = "ControllerComponents.trdx";
    internal const string BaseName = "ControllerComponents";
    internal const string ReportTitle = "Controller Components";

    internal ControllerComponentsReport(UnitModel model) : base(Template, model, BaseName, ReportType.Controls) {}
}
