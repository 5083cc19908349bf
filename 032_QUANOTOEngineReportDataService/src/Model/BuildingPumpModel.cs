/*
 * Data for the building pump report. The constructor hands the static ReportName to the base
 * header, so it must be set before construction and is shared by all instances. The detail lists
 * and the image path stay null until they are assigned.
 */
using System;
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class BuildingPumpModel : QuanotoBaseReportModel
    {
        public OrderHeaderORGRBB OrderHeader { get; set; }
        public IEnumerable<OrderDetailORGRBB> OrderDetails { get; set; }
        public List<FanPumpDetail> JobInfo { get; set; }
        public List<FanPumpDetail> PumpSpecification { get; set; }
        public List<FanPumpDetail> OperatingCondition { get; set; }
        public List<FanPumpDetail> MotorSelection { get; set; }
        public List<FanPumpDetail> PumpPerformance { get; set; }
        public string name { get; set; }
        public static string ReportName { get; set; }
        public string BuildingPumpImgPath { get; set; }
        public bool HasPumpDataError { get; set; }
        public string Exception { get; set; }

        public BuildingPumpModel() : base(ReportName, null) { }
    }
}
