/*
 * One report row holding two category and value pairs, a left one and a right one.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class BLUnitRatingDetail
    {
        // LEFT
        public string LeftCategories { get; set; }
        public string LeftValue { get; set; }

        // RIGHT
        public string RightCategories { get; set; }
        public string RightValue { get; set; }
    }
}
