using Telerik.Reporting;

namespace QUANOTO.Platform.Reporting {
    /// <summary>
    /// Report data for unit performance, QUANOTO.ECAT.Models.Report.UnitPerformance
    /// </summary>
    internal class UnitReport : BaseReport<UnitModel> {
        protected ObjectDataSource odsModel;

        /// <summary>
        /// Create an output for unit performance
        /// </summary>
        /// <param name="model">Unit model</param>
        internal UnitReport(string template, UnitModel model, string name, ReportType type) : base(name, type) {
            // The template has to load before its data sources can be read.
            Report = Templates.LoadFromXml(template);
            Model = model;

            DataSources = ExReport.GetObjectDataSources(Report);
            Source = new InstanceReportSource() { ReportDocument = Report };
            // The template must define an object data source named "odsModel", or this lookup
            // fails.
            odsModel = DataSources["odsModel"];
            odsModel.DataSource = Model;
        }
    }
}
