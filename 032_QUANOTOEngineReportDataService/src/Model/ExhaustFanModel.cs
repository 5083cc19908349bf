/*
 * Carries the data for an exhaust fan report: the ORGRBB order header and details, FanPumpDetail
 * rows for job info, wheel, operating condition, motor and performance, sound power rows,
 * MaxDuctSP and an image path. HasFanDataError pairs a flag with the Exception text. All lists
 * start null.
 */
using System;
using System.Collections.Generic;
using QUANOTO.DataAccess.Models.Domain;
using QUANOTO.Extensions;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class ExhaustFanModel : QuanotoBaseReportModel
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
        public bool HasFanDataError { get; set; } = false;
        public string Exception { get; set; }
        /// <summary>
        /// Static with no initializer, so it stays null unless some code sets it, and every
        /// instance shares one value.
        /// </summary>
        public static string ReportName { get; set; }
        public string ExhaustFanImgPath { get; set; }

        /// <summary>
        /// Passes the current ReportName to the base. It must be set before construction, or the
        /// base title is null.
        /// </summary>
        public ExhaustFanModel() : base(ReportName, null)
        {
        }
    }
    

}
