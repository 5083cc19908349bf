/*
 * Holds one job's print data and job details, all writable after construction, and keeps the bytes
 * PrintoutsWriter returns for a chosen set of printouts.
 */
using ValbeTra.Interface;
using System.Collections.Generic;
using System.Runtime.InteropServices.JavaScript;

namespace ValbeTra.JobManagerClientWrapper
{
    public record PrintItem(byte[] wintadsData, string folderPath, string jobName,
        string jobNumber, string salesContact, string repContact, string repOrganisation,
        string submittalStatus, string id) : IPrintItem
    {
        /// <summary>
        /// The byte[] is assigned as is, so this list is the caller's array: its length is fixed,
        /// and Add or Remove throws NotSupportedException.
        /// </summary>
        public IList<byte> WintadsData { get; set; } = wintadsData;
        public string FolderPath { get; set; } = folderPath;
        public string JobName { get; set; } = jobName;
        public string JobNumber { get; set; } = jobNumber;
        public string SalesContact { get; set; } = salesContact;
        public string RepContact { get; set; } = repContact;
        public string RepOrganisation { get; set; } = repOrganisation;
        public string SubmittalStatus { get; set; } = submittalStatus;
        public string Id { get; set; } = id;

        /// <summary>
        /// Empty until SetRequiredPrintouts runs.
        /// </summary>
        public IList<byte> RequiredPrintouts { get; set; } = new List<byte>();

        public void SetRequiredPrintouts(IList<IAvailablePrintout>? requiredPrintouts, bool openDocumentsAfterGenerating)
        {
            // A null selection is passed on as an empty list, and the result replaces any earlier
            // value.
            RequiredPrintouts = PrintoutsWriter.WriteRequiredPrintouts(requiredPrintouts ?? new List<IAvailablePrintout>(), openDocumentsAfterGenerating);

        }

    }
}
