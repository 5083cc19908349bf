/*
 * Holds performance data as lists of text values, one list per quantity, such as outside air,
 * capacities or heating COP. All lists start null.
 */
using System;
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class GenericUnitRatingPerformanceDataTable 
    {
        public List<String> OutsideAir { get; set; }
        public List<String> MixedAir { get; set; }
        public List<String> LeavingAir { get; set; }
        public List<String> HeatPumpCapacity { get; set; }
        public List<String> HeatPumpIntegratedCapacity { get; set; }
        public List<String> HeatingCOP { get; set; }

    }
}
