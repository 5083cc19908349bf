/*
 * Renders a Telerik report to a file, taking the output format from the file extension, and
 * returns the rendered bytes.
 */
using Telerik.Reporting.Processing;

namespace QUANOTO.Engine.Report;

public static class ReportExtension
{
    public static byte[] SaveAs(this Telerik.Reporting.Report report, string fullPath)
    {
        //Render the report in the format given by the file extension
        var reportProcessor = new ReportProcessor();

        var instanceReportSource = new Telerik.Reporting.InstanceReportSource() { ReportDocument = report };

        // For "report.pdf", the extension ".pdf" becomes the format name "pdf".
        string format = Path.GetExtension(fullPath)?.Replace(".", "");

        RenderingResult result = reportProcessor.RenderReport(format, instanceReportSource, null);

        // FileMode.Create overwrites any existing file at that path.
        using (FileStream fs = new FileStream(fullPath, FileMode.Create))
        {
            fs.Write(result.DocumentBytes, 0, result.DocumentBytes.Length);
        }
        return result.DocumentBytes;
    }
}
