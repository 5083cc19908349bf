/*
 * Holds one two-sided table row, with a category and value on the left and on the right.
 */
namespace QUANOTO.Engine.Report.DataService.Model;
public class RatingAdditionalInformationTable
{
    public string LeftCategories { get; set; }
    public string LeftValues { get; set; }

    public string RightCategories { get; set; }
    public string RightValues { get; set; }
}
