/*
 * Pairs the air handler unit tag with its condensing unit tag.
 */
namespace QUANOTO.Engine.Report.DataService.Model;

public class SplitTagModel
{ 
    public string AHUnitTag { get; set; }
    public string CondensingUnitTag { get; set; }
}
