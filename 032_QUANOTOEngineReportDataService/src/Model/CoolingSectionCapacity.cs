/*
 * A six-column text row whose columns are named only by position. Each column's meaning comes from
 * the table that builds the rows.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class CoolingSectionCapacity 
    {
        public string FirstColumn { get; set; }
        public string SecondColumn { get; set; }
        public string ThirdColumn { get; set; }
        public string FourthColumn { get; set; }
        public string FifthColumn { get; set; }
        public string SixthColumn { get; set; }

    }
}
