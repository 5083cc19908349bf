/*
 * Data for the chiller unit rating report, titled "Unit Rating" by the base constructor. It holds
 * lists of label rows for each section, two electrical data tables, NPLV points and capacity
 * steps, plus the order and unit identifiers. No list is created here, so each one is null until
 * the code filling the model assigns it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class ChillerUnitRatingModel : QuanotoBaseReportModel
    {
        public List<GenericReportInfo> JobInfo { get; set; }
        public List<GenericReportInfo> PhysicalSpec { get; set; }
        public List<GenericReportInfo> ServiceConditions { get; set; }
        public List<GenericReportInfo> Cooler { get; set; }
        public List<GenericReportInfo> Condenser { get; set; }
        public List<GenericReportInfo> RatingInfo { get; set; }
        public List<GenericReportInfo> ElectricalCharacteristic { get; set; }
        //electrical data table
        public List<UnitRatingElectricalDataTable> ElectricalDataTable { get; set; }
        public List<UnitRatingElectricalDataTable2> ElectricalDataTable2 { get; set; }
        //NPLV info
        public List<GenericReportingFields> NPLVPoints { get; set; }
        public List<GenericReportingFields> CapacitySteps { get; set; }
        public string FeatureString { get; set; }
        public string UnitTag { get; set; }
        public string OrderGuid { get; set; }
        public string OrderDetailGuid { get; set; }
        public string ChillerNote { get; set; }
        
        /// <summary>
        /// ContainException flags a failure and Exception holds its text; both are set by the code
        /// that fills the model.
        /// </summary>
        public bool ContainException { get; set; }
        public string Exception { get; set; }

        public Image AHRICertImg { get; set; }
        public ChillerUnitRatingModel() : base("Unit Rating", null) { }
    }
}
