/*
 * One category and value text pair, making a row of a report table.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class AlternativeCoolingSectionTable
    {
        public string Categories { get; set; }
        public string Values { get; set; }
    }
}
