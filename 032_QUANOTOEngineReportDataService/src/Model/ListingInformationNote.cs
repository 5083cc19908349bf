/*
 * Wraps a single listing information note string.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class ListingInformationNote 
    {
        public string ListingInfoNote { get; set; }

    }
}
