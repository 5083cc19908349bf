/*
 * Describes one print request: the item's WintadsData bytes, an id, an output folder, an
 * open-after-generating flag and the chosen printouts.
 */
using ValbeTra.Interface;

namespace ValbeTra.JobManagerClientWrapper;

public record RequiredPrintouts: IRequiredPrintouts
{
    public required IList<byte> WintadsData { get; set; }
    public required string Id { get; set; }
    public required string FolderPath { get; set; }
    public required bool OpenDocumentsAfterGenerating { get; set; }
    public required IList<IAvailablePrintout> Printouts { get; set; }
}
