/*
 * Carries a recirculating pump report: order header and details, five FanPumpDetail sections, an
 * error flag with an exception text, and an image path. The base title comes from a static
 * property.
 */
using System;
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model;

public class RecirculatingPumpModel : QuanotoBaseReportModel
{
    public OrderHeaderORGRBB OrderHeader { get; set; }
    public IEnumerable<OrderDetailORGRBB> OrderDetails { get; set; }
    public string name { get; set; }
    public List<FanPumpDetail> JobInfo { get; set; }
    public List<FanPumpDetail> PumpSpecification { get; set; }
    public List<FanPumpDetail> OperatingCondition { get; set; }
    public List<FanPumpDetail> MotorSelection { get; set; }
    public List<FanPumpDetail> PumpPerformance { get; set; }
    /// <summary>
    /// ReportName is static, so it is shared by every instance. It is read when the base
    /// constructor runs, so it must be set before construction, or the title will be null.
    /// </summary>
    public static string ReportName { get; set; }

    public bool HasPumpDataError { get; set; }

    public string Exception { get; set; }
    public string RecirculatingPumpImgPath { get; set; }

    public RecirculatingPumpModel() : base(ReportName)
    {
    }
}
