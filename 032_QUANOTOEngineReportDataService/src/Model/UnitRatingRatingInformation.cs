/*
 * Holds one row of a two-column rating information table: a label and value on the left and
 * another pair on the right.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class UnitRatingRatingInformation
    {
        public string LeftCategories { get; set; } = null!;
        public string LeftValues { get; set; } = null!;
        public string RightCategories { get; set; } = null!;
        public string RightValues { get; set; } = null!;
        public UnitRatingRatingInformation()
        { }
    }
}
