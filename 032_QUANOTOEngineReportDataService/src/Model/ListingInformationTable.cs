/*
 * A two-sided row of listing categories and values, left and right, as text.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class ListingInformationTable
    {
        public string LeftCategories { get; set; }
        public string LeftValues { get; set; }
        public string RightCategories { get; set; }
        public string RightValues { get; set; }
    }
}
