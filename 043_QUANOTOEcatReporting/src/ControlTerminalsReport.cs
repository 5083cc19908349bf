/*
 * Binds a unit model to the ControlTerminals.trdx template through UnitReport, giving output named
 * ControlTerminals under the Controls report type.
 */
using Telerik.Reporting;

namespace QUANOTO.Ecat.Reporting;

internal class ControlTerminalsReport : UnitReport
{
    internal const string Template = "ControlTerminals.trdx";
    internal const string BaseName = "ControlTerminals";
    internal const string ReportTitle = "Control Terminals";

    internal ControlTerminalsReport(UnitModel model) : base(Template, model, BaseName, ReportType.Controls) {}
}
