namespace QUANOTO.Platform.Reporting {
    /// <summary>
    /// Report data for unit ratings, QUANOTO.ECAT.Models.Report.UnitRatings
    /// </summary>
    internal class UnitRatingReport : UnitReport {
        /// <summary>
        /// The report template file, from embedded resource
        /// </summary>
        internal const string Template = "UnitRating.trdx";
        /// <summary>
        /// Report template name, unique
        /// </summary>
        internal const string BaseName = "UnitRating";
        /// <summary>
        /// Title used on report when subheading is not used
        /// </summary>
        internal const string ReportTitle = "Unit Rating";

        /// <summary>
        /// Create an output for unit ratings
        /// </summary>
        /// <param name="model">Unit model</param>
        internal UnitRatingReport(UnitModel model)
            : base(UnitRatingReport.Template, model, UnitRatingReport.BaseName, ReportType.UnitRating) {
        }
    }
}
