/*
 * Heat pump table report that hands only its template, base name and report type to UnitReport;
 * ReportingStatic marks its type internal.
 */
namespace QUANOTO.Platform.Reporting
{
    internal class HeatPumpTableReport : UnitReport
    {
        internal const string Template = "HeatPumpTable.trdx";
        internal const string BaseName = "HeatPumpTable";
        internal const string ReportTitle = "Heat Pump Table";

        internal HeatPumpTableReport(UnitModel model) : base(Template, model, BaseName, ReportType.HeatPumpTable)
        {
            
        }
    }
}
