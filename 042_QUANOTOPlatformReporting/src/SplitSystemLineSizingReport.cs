/*
 * Split system line sizing report built entirely by UnitReport from its template, base name and
 * report type; ReportingStatic lists its type as internal.
 */
namespace QUANOTO.Platform.Reporting
{
    internal class SplitSystemLineSizingReport : UnitReport
    {
        internal const string Template = "SplitSystemLineSizing.trdx";
        internal const string BaseName = "SplitSystemLineSizing";
        internal const string ReportTitle = "Split System Line Sizing";

        internal SplitSystemLineSizingReport(UnitModel model) : base(Template, model, BaseName, ReportType.SplitSystemLineSizing)
        {
            
        }
    }
}
