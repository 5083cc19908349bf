/*
 * One SPA entry: its number, type of special, description and included parts, all as plain
 * strings.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class ElectronicSpaItem
    {
        public string SpaNumber { get; set; }
        public string TypeOfSpecial { get; set; }
        public string Description { get; set; }
        public string IncludedParts { get; set; }
    }
}
