/*
 * A record that pairs a printout name with its list of option strings; both must be given when it
 * is created.
 */
using System.Collections.Generic;
using ValbeTra.Interface;

namespace ValbeTra.JobManagerClientWrapper
{
    public record AvailablePrintout : IAvailablePrintout
    {
        public required string Printout { get; set; }
        public required IList<string> Options { get; set; }
    }
}
