/*
 * Holds the sections of a chiller unit rating report, each as a list of GenericReportingFields,
 * plus a rating note and a unit tag.
 */
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class UnitRatingChillerModel : QuanotoBaseReportModel
    {
        public List<GenericReportingFields> JobInfo { get; set; }
        public List<GenericReportingFields> PhysicalSpec { get; set; }
        public List<GenericReportingFields> ConditionsService { get; set; }
        public List<GenericReportingFields> Cooler { get; set; }
        public List<GenericReportingFields> Condenser { get; set; }
        public List<GenericReportingFields> RatingInfo { get; set; }
        public List<GenericReportingFields> ElectricalCharacteristic { get; set; }
        public List<GenericReportingFields> ElectricalTable { get; set; }
        public List<GenericReportingFields> NPLVPoints { get; set; }
        public List<GenericReportingFields> CapacitySteps { get; set; }
        public string RatingNote { get; set; }
        public string UnitTag { get; set; }

        /// <summary>
        /// No property has an initializer, so every list and string is null until a builder assigns
        /// it. The constructor passes "Unit Rating Chiller" and null to the base model.
        /// </summary>
        public UnitRatingChillerModel() : base("Unit Rating Chiller", null) { }

    }
}
