/*
 * Data for the BL unit rating report, titled "BL Unit Rating" through the base constructor. Every
 * section list starts empty, so report code can add rows without a null check; PumpChartPath stays
 * null until it is set.
 */
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class BLUnitRatingModel : QuanotoBaseReportModel
    {    
        public string UnitTag { get; set; }
        public List<BLUnitRatingDetail> JobInfo { get; set; } = new List<BLUnitRatingDetail>();
        public List<BLUnitRatingDetail> PhysicalSpec { get; set; } = new List<BLUnitRatingDetail>();
        public List<BLUnitRatingDetail> BoilerInfo { get; set; } = new List<BLUnitRatingDetail>();
        public List<BLUnitRatingDetail> ElectricalInfo { get; set; } = new List<BLUnitRatingDetail>();
        public List <BLElectricalTable> ElectricalTable { get; set; } = new List<BLElectricalTable>();
        public string PumpChartPath { get; set; }
        public BLUnitRatingModel() : base("BL Unit Rating", null) { }
    }
}
