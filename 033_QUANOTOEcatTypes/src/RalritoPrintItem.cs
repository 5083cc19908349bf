/*
 * Settable record carrying what an IPrintItem needs: WintadsData bytes, a folder path, job and
 * contact details, submittal status, unit identifiers and a byte list of required printouts, all
 * filled through setters.
 */
using ValbeTra.Interface;
using System.Collections.Generic;

namespace QUANOTO.Ecat.Types
{
    public record class RalritoPrintItem : IPrintItem
    {
        public IList<byte> WintadsData { get; set; }
        public string FolderPath { get; set; }
        public string JobName { get; set; }
        public string JobNumber { get; set; }
        public string SalesContact { get; set; }
        public string RepContact { get; set; }
        public string RepOrganisation { get; set; }
        public string SubmittalStatus { get; set; }
        public long UnitId { get; set; }
        public string Id { get; set; }
        public IList<byte> RequiredPrintouts { get; set; }
        public RalritoPrintItem() { }
    }
}
