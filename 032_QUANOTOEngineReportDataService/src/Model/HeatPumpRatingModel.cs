/*
 * Carries the data for the heat pump unit rating report: job info rows, performance points, air
 * handling and condensing unit tags, a note, order identifiers, the feature string, and an error
 * flag with message. The lists start null. The base title is fixed as "Heat Pump Unit Rating".
 */
using System;
using System.Collections.Generic;

using QUANOTO.Extensions;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class HeatPumpRatingModel : QuanotoBaseReportModel
    {
        public List<HeatPumpRatingInfo> JobInfo { get; set; }
        public List<HeatPumpPerformanceData> HeatPumpPerformancesData { get; set; }
        public string AirHandlingUnitTag { get; set; }
        public string CondensingUnitTag { get; set; }
        public string HeatPumpNote { get; set; }
        public string OrderGuid { get; set; }
        public string OrderDetailGuid { get; set; }
        public bool ContainException { get; set; } = false;
        public string Exception { get; set; }
        public string FeatureString { get; set; }

        public HeatPumpRatingModel() : base("Heat Pump Unit Rating", null)
        {
        }
    }
}
