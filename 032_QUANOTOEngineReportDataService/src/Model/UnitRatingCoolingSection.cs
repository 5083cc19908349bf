/*
 * Holds one cooling section row: a category label with its gross and net values, all stored as
 * text.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class UnitRatingCoolingSection
    {
        public string CoolingSectionCategories { get; set; } = null!;
        public string CoolingSectionGrossValue { get; set; } = null!;
        public string CoolingSectionNetValue { get; set; } = null!;
        public UnitRatingCoolingSection()
        { }
    }
}
