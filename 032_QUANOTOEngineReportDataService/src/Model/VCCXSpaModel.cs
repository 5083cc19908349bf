/*
 * Carries data for an electronic SPA report: the feature string, order identifiers, unit tag, RBB
 * SPA number and performance version, and SPA items held both as a list and as a single item.
 */
using System;
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class VCCXSpaModel : QuanotoBaseReportModel
    {
        public string FeatureString { get; set; } = null!;
        public List<ElectronicSpaItem> SpaItems { get; set; } = null!;
        public string OrderGuid { get; set; } = null!;
        public string OrderDetailGuid { get; set; } = null!;
        public string UnitTag { get; set; } = null!;
        public ElectronicSpaItem SpaItem { get; set; } = null!;
        public DateTime LastModifiedDate { get; set; }
        public string RBBSpaNumber { get; set; } = null!;
        public string PerformanceVersion { get; set; } = null!;

        /// <summary>
        /// Passes "Electronic SPA" and null to the base model. SpaItems and SpaItem both start as
        /// null and are set separately.
        /// </summary>
        public VCCXSpaModel() : base("Electronic SPA", null) { }
    }
}
