/*
 * Carries the data for the unit rating report and defines its table row type. M2UnitRatingModel
 * holds GenericReportInfo rows for the job, unit, cooling, heating and electrical sections, plus
 * an electrical data table. It also holds cooling and heating M2UnitTable rows, order identifiers,
 * the feature string, the unit tag and an error flag with message. All lists start null.
 */
using System;
using System.Collections.Generic;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class M2UnitRatingModel : QuanotoBaseReportModel
    {
        public List<GenericReportInfo> JobInfo { get; set; }
        public List<GenericReportInfo> UnitInfo { get; set; }
        public List<GenericReportInfo> CoolingSection { get; set; }
        public List<GenericReportInfo> HeatingSection { get; set; }
        public List<GenericReportInfo> ElectricalData { get; set; }
        public List<UnitRatingElectricalDataTable> ElectricalDataTable { get; set; }
        public List<M2UnitTable> CoolingTable { get; set; }
        public List<M2UnitTable> HeatingTable { get; set; }
        public string OrderGuid { get; set; }
        public string OrderDetailGuid { get; set; }
        public string FeatureString { get; set; }
        public string UnitTag { get; set; }
        public bool ContainException { get; set; } = false;
        public string Exception { get; set; }

        public M2UnitRatingModel() : base("Unit Rating", null)
        {
        }
    }

    /// <summary>
    /// One table row shared by the cooling and heating tables: capacities, air DB and WB, component
    /// input, entering and leaving fluid, fluid PD and additional info, all as text.
    /// </summary>
    public class M2UnitTable
    {
        public string Category { get; set; }
        public string TotalCapacity { get; set; }
        public string SensCapacity { get; set; }
        public string AirDB { get; set; }
        public string AirWB { get; set; }
        public string ComponentInput { get; set; }
        public string EntFluid { get; set; }
        public string LvgFluid { get; set; }
        public string FluidPD { get; set; }
        public string AdditionalInfo { get; set; }
    }
}
