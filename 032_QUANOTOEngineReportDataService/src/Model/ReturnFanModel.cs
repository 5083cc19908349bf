/*
 * Carries a return fan report: order data, five FanPumpDetail sections, sound power rows, max duct
 * static pressure, an error flag with its text, and an image path.
 */
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model;

public class ReturnFanModel : QuanotoBaseReportModel
{
    public OrderHeaderORGRBB OrderHeader { get; set; }
    public IEnumerable<OrderDetailORGRBB> OrderDetails { get; set; }
    public List<FanPumpDetail> JobInfo { get; set; }
    public List<FanPumpDetail> WheelSpecification { get; set; }
    public List<FanPumpDetail> OperatingCondition { get; set; }
    public List<FanPumpDetail> MotorSelection { get; set; }
    public List<FanPumpDetail> FanPerformance { get; set; }
    public List<FanSoundPower> FanSoundPowers { get; set; }
    public string MaxDuctSP { get; set; }
    public string Name { get; set; }
    public bool HasFanDataError { get; set; }
    public string Exception { get; set; }
    public static string ReportName { get; set; }
    public string ReturnFanImgPath { get; set; }

    /// <summary>
    /// The title comes from the static ReportName, which every instance shares. Set it before
    /// constructing, or the base receives null.
    /// </summary>
    public ReturnFanModel() : base(ReportName)
    {
    }
}
