/*
 * Holds the result of one finished print job: its identifier, the printouts it produced, and any
 * error messages.
 */
using ValbeTra.Interface;

namespace ValbeTra.JobManagerClientWrapper;

public record CompletedPrintout : ICompletedPrintout
{
    public required string Id { get; set; }
    public required IList<string> Printouts { get; set; }
    public required IList<string> Errors { get; set; }
}
