/*
 * Holds one unit information label and value pair, both stored as text.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class UnitRatingUnitInformation
    {
        public string UnitInformationCategories { get; set; } = null!;
        public string UnitInformationValues { get; set; } = null!;
        public UnitRatingUnitInformation()
        { }
    }
}
