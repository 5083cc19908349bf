/*
 * Holds footer text and the order's last-modified user and time, all as strings.
 */
namespace QUANOTO.Ecat.Reporting
{
    public class ReportFooterDetail
    {
        public string? Footer { get; set; }
        public string? OrderLastModifiedBy { get; set; }
        public string? OrderLastModifiedDateTime { get; set; }

        public ReportFooterDetail() { }
        public ReportFooterDetail(string? orderLastModifiedBy, DateTime orderLastModifiedDateTime)
        {
            OrderLastModifiedBy = orderLastModifiedBy;
            // The time is formatted once here by Static.FormatDateTime; the parameterless
            // constructor leaves all three values null.
            OrderLastModifiedDateTime = Static.FormatDateTime(orderLastModifiedDateTime);
        }
    }
}
