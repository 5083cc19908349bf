/*
 * Turns protobuf-encoded byte buffers into lists of interface records. Each method parses the
 * whole buffer as one Performancedata message, then copies every entry's fields into a new
 * AvailablePrintout or CompletedPrintout. An empty buffer gives an empty list without being
 * parsed.
 */
using ValbeTra.Interface;
using Performancedata;

namespace ValbeTra.JobManagerClientWrapper;

internal class PrintoutsReader
{
    internal static IList<IAvailablePrintout> GetAvailablePrintouts(byte[] bytes)
    {
        if (bytes.Length == 0)
        {
            return new List<IAvailablePrintout>();
        }
        
        var availablePrintouts = AvailablePrintouts.Parser.ParseFrom(bytes);

        if (availablePrintouts == null)
        {
            return new List<IAvailablePrintout>();
        }

        var printouts = new List<IAvailablePrintout>();

        // Options in each new record is the parsed message's own repeated field, not a copy, so
        // editing one list edits the other.
        foreach (var pout in availablePrintouts.AvailablePrintouts_)
        {
            printouts.Add(new AvailablePrintout
            {
                Printout = pout.Printout,
                Options = pout.Options
            });
        }

        return printouts;
    }

    internal static IList<ICompletedPrintout> GetCompletedPrintouts(byte[] bytes)
    {
        if (bytes.Length == 0)
        {
            return new List<ICompletedPrintout>();
        }
        
        var printoutsCompleted = PrintoutsCompleted.Parser.ParseFrom(bytes);

        if (printoutsCompleted == null)
        {
            return new List<ICompletedPrintout>();
        }

        var printouts = new List<ICompletedPrintout>();

        // Printouts and Errors are shared with the parsed message in the same way, not copied.
        foreach (var pout in printoutsCompleted.PrintoutsCompleted_)
        {
            printouts.Add(new CompletedPrintout
            {
                Id = pout.Id,
                Printouts = pout.Printouts,
                Errors = pout.Errors
            });
        }

        return printouts;
    }
}
