/*
 * Gathers several units' raw data with the target folder, job, contact and submittal details
 * behind ISaveUnitsToFile.
 */
using System.Collections.Generic;
using System.Linq;
using ValbeTra.Interface;
using Google.Protobuf;

namespace ValbeTra.JobManagerClientWrapper;

public record SaveUnitsToFile(
    IList<byte[]> wintadsData,
    string folderPath,
    string jobName,
    string jobNumber,
    string salesContact,
    string repContact,
    string repOrganisation,
    string submittalStatus)
    : ISaveUnitsToFile
{
    /// <summary>
    /// Each array is copied into its own List&lt;byte&gt;, so later edits to the input arrays are
    /// not seen; a null list or element throws ArgumentNullException.
    /// </summary>
    public IList<IList<byte>> WintadsDataList { get; set; } = wintadsData.Select(b => (IList<byte>)b.ToList()).ToList();
    public string FolderPath { get; set; } = folderPath;
    public string JobName { get; set; } = jobName;
    public string JobNumber { get; set; } = jobNumber;
    public string SalesContact { get; set; } = salesContact;
    public string RepContact { get; set; } = repContact;
    public string RepOrganisation { get; set; } = repOrganisation;
    public string SubmittalStatus { get; set; } = submittalStatus;
}
