/*
 * Base for report models that owns a header and a footer detail and exposes their version, address
 * and last-modified fields as flat properties.
 */
using System;

namespace QUANOTO.Platform.Reporting;

public abstract class BaseReportModel
{
    /// <summary>
    /// These getters read Header and Footer at call time, so they throw if either is set to null.
    /// </summary>
    public string Address { get { return Header.Address; } }
    public string Version { get { return Header.Version; } }
    public string LastModifiedBy { get { return Footer.OrderLastModifiedBy; } }
    public string LastModifiedDateTime { get { return Footer.OrderLastModifiedDateTime; } }

    public ReportHeaderDetail Header { get; set; }
    public ReportFooterDetail Footer { get; set; }

    /// <summary>
    /// Creates empty header and footer details so the pass-through getters have objects to read.
    /// </summary>
    public BaseReportModel()
    {
        Header = new ReportHeaderDetail();
        Footer = new ReportFooterDetail();
    }
    /// <summary>
    /// Takes the application version and the job's last-modified data from the request, so
    /// request.Job must be non-null.
    /// </summary>
    internal BaseReportModel(ReportingRequestInternal request)
    {
        Header = new ReportHeaderDetail(request.EcatApplicationVersion);
        Footer = new ReportFooterDetail(request.Job.LastModifiedBy, request.Job.LastModifiedDateTime);
    }
    public BaseReportModel(string versionApp, string orderLastModifiedBy, DateTime orderLastModifiedDateTime)
    {
        Header = new ReportHeaderDetail(versionApp);
        Footer = new ReportFooterDetail(orderLastModifiedBy, orderLastModifiedDateTime);
    }
}
