/*
 * Mutable data holder for a progress report: title, process, percentage, total and count.
 */
namespace QUANOTO.Domain.Delegates;

public class ProgresUpdateInfo
{
    public string Title { get; set; }

    public string Process { get; set; }

    public int PctComplete { get; set; }

    public int Total { get; set; }

    public int Count { get; set; }
}
