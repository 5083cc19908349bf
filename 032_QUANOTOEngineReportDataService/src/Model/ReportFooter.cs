namespace QUANOTO.Engine.Report.DataService.Model
{
    /// <summary>
    /// The footer text every report shows.
    /// </summary>
    public class ReportFooter
    {
        public string Footer { get; set; }
    }
}
