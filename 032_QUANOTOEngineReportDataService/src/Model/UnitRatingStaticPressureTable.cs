/*
 * Holds one row of a two-column static pressure table, with a label and value pair for each side,
 * all stored as text.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class UnitRatingStaticPressureTable
    {
        public string LeftCategories { get; set; } = null!;
        public string LeftValues { get; set; } = null!;
        public string RightCategories { get; set; } = null!;
        public string RightValues { get; set; } = null!;
        public UnitRatingStaticPressureTable()
        { }
    }
}
