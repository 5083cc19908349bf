/*
 * Holds one heating section row as a category label and its value, both stored as text.
 */
using System.Linq.Expressions;

namespace QUANOTO.Engine.Report.DataService.Model
{
    public class UnitRatingHeatingSection
    {
        public string HeatingSectionCategories { get; set; } = null!;
        public string HeatingSectionValues { get; set; } = null!;
        public UnitRatingHeatingSection()
        { }
    }
}
