/*
 * Holds one option line of a unit submittal: part tag, option, description and code, all as text.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class UnitSubmittalDetail
    {
        public string PartTag { get; set; } = null!;
        public string Option { get; set; } = null!;
        public string Description { get; set; } = null!;
        public string Code { get; set; } = null!;
        public UnitSubmittalDetail()
        { }
    }
}
