using Telerik.Reporting;

namespace QUANOTO.Platform.Reporting
{
    /// <summary>
    /// Electrical report null-checking sub page
    /// </summary>
    /// <remarks>
    /// Used as a sub-page instead of a conditional table row to keep alignment
    /// with the other report content.
    /// </remarks>
    public class ElectricalRatingSubReport : Report // NOTE: Not a UnitReport
    {
        #region Constants

        public const string Template = "ElectricalRating.trdx";
        internal const string BaseName = "ElectricalRating";
        internal const string ReportTitle = "Electrical Rating";

        #endregion // Constants

        #region Functions

        #region Functions : Public

        /// <summary>
        /// A public parameterless constructor is kept so the type can be referenced from the report
        /// designer files.
        /// </summary>
        public ElectricalRatingSubReport()
        {
        }

        /// <summary>
        /// A new template instance is loaded on every call, so each sub-report binds its own model.
        /// This throws if the template has no object data source named "odsModel".
        /// </summary>
        public static ReportSource CreateReportSource(ElectricalRatingModel model)
        {
            var report = Templates.LoadFromXml(Template);

            report.GetObjectDataSources()["odsModel"].DataSource = model;

            return new InstanceReportSource() { ReportDocument = report };
        }
        #endregion // Functions : Public

        #endregion // Functions
    }
}
