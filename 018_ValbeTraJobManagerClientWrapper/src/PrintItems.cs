/*
 * Groups several print data blocks under one set of job details and keeps the bytes
 * PrintoutsWriter returns for the required printouts.
 */
using ValbeTra.Interface;
using System.Collections.Generic;
using System.Linq;

namespace ValbeTra.JobManagerClientWrapper
{
    public record PrintItems(IList<byte[]> wintadsData, string folderPath, string jobName,
        string jobNumber, string salesContact, string repContact, string repOrganisation,
        string submittalStatus) : IPrintItems
    {
        /// <summary>
        /// Each byte[] is copied into its own List&lt;byte&gt;, so later edits to the input arrays
        /// don't show here; a null list or null element throws during construction.
        /// </summary>
        public IList<IList<byte>> WintadsDataList { get; set; } = wintadsData.Select<byte[], IList<byte>>(b => b.ToList()).ToList();
        public string FolderPath { get; set; } = folderPath;
        public string JobName { get; set; } = jobName;
        public string JobNumber { get; set; } = jobNumber;
        public string SalesContact { get; set; } = salesContact;
        public string RepContact { get; set; } = repContact;
        public string RepOrganisation { get; set; } = repOrganisation;
        public string SubmittalStatus { get; set; } = submittalStatus;

        /// <summary>
        /// Stays empty until SetRequiredPrintouts is called.
        /// </summary>
        public IList<byte> RequiredPrintouts { get; set; } = new List<byte>();
        public void SetRequiredPrintouts(IList<IRequiredPrintouts>? requiredPrintouts)
        {
            // Null becomes an empty list; unlike PrintItem, no open-documents flag is passed.
            RequiredPrintouts = PrintoutsWriter.WriteRequiredPrintouts(requiredPrintouts ?? new List<IRequiredPrintouts>());
        }
    }
}
