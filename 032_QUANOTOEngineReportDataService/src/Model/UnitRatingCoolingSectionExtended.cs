/*
 * Holds one label and value pair, both as text, for the extended cooling section.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class UnitRatingCoolingSectionExtended
    {
        public string Categories { get; set; } = null!;
        public string Values { get; set; } = null!;
        public UnitRatingCoolingSectionExtended()
        { }
    }
}
