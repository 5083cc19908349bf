/*
 * Holds one job information label and value pair for a unit rating, both as text.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class UnitRatingJobInformation
    {
        public string JobInformationCategories { get; set; } = null!;
        public string JobInformationValues { get; set; } = null!;
        public UnitRatingJobInformation()
        { }
    }
}
