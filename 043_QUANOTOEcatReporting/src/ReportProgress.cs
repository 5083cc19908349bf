/*
 * Progress counter for a batch of reports; PercentComplete is an integer, so 3 of 8 gives 37.
 */
namespace QUANOTO.Ecat.Reporting;

public class ReportProgress
{
    public int Current { get; set; }
    public int Total { get; set; }
    public int PercentComplete => Total > 0 ? (Current * 100) / Total : 0;
    public string CurrentReport { get; set; } = string.Empty;
}
