/*
 * Holds the two rating condition strings, EERCondition and COPhCondition.
 */
namespace QUANOTO.Engine.Report.DataService.Model;

public class RatingInformation
{

    public string EERCondition { get; set; }
    public string COPhCondition { get; set; }

}
