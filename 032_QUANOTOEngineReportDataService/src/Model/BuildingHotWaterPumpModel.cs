/*
 * Data for the building hot water pump report. The constructor passes the static ReportName to the
 * base header, so it must be set before an instance is created, and one value is shared by all
 * instances. The section lists are null until they are assigned.
 */
using System;
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class BuildingHotWaterPumpModel : QuanotoBaseReportModel
    {
        public OrderHeaderORGRBB OrderHeader { get; set; }
        public IEnumerable<OrderDetailORGRBB> OrderDetails { get; set; }
        public List<FanPumpDetail> JobInfo { get; set; }
        public List<FanPumpDetail> PumpSpecification { get; set; }
        public List<FanPumpDetail> OperatingCondition { get; set; }
        public List<FanPumpDetail> MotorSelection { get; set; }
        public List<FanPumpDetail> PumpPerformance { get; set; }
        public string Name { get; set; }
        public static string ReportName { get; set; }
        public bool HasPumpDataError { get; set; }
        public string Exception { get; set; }
        public string BuildingHotWaterPumpImgPath { get; set; }
        public BuildingHotWaterPumpModel() : base(ReportName, null) { }
    }
}
