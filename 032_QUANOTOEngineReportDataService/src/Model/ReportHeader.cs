namespace QUANOTO.Engine.Report.DataService.Model
{
    /// <summary>
    /// The header every report shows: the logo (PNG bytes), the title, the address line and the
    /// eCat price version.
    /// </summary>
    public class ReportHeader
    {
        public byte[] QuanotoLogo { get; set; }
        public string Title { get; set; }
        public string Address { get; set; }
        public string EcatVersion { get; set; }
    }
}
