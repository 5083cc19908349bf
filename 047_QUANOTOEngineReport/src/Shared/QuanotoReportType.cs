/*
 * Report selectors: EcatReportType carries the EcatReport value that ReportEngine switches on, and
 * other QuanotoReportType instances map to no report.
 */
using QUANOTO.Engine.Report.Shared;

namespace QUANOTO.Engine.Report.Shared;
public class QuanotoReportType
{
    public QuanotoReportType()
    {
    }
}

public class EcatReportType : QuanotoReportType
{
    public EcatReportType() : base()
    {
    }

    public EcatReportType(EcatReport type)
    {
        ReportType = type;
    }

    public EcatReport ReportType { get; set; }
}
