/*
 * Pairs a part number with a text list of the parts it includes, both as plain strings.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class ControlMCSHardwareIncluded
    {
        public string PartNumber { get; set; }
        public string IncludedParts { get; set; }
    }
}
