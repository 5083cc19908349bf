/*
 * Carries a Point List report: job info and terminal details as generic field lists plus the unit
 * tag. Both lists start null.
 */
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model;

public class PointsListModel : QuanotoBaseReportModel
{
    public List<GenericReportingFields> JobInfo { get; set; }
    public List<GenericReportingFields> TerminalDetails { get; set; }

    public string UnitTag { get; set; }

    public PointsListModel():base("Point List")
    {
       
    }
}
