/*
 * A positional row of ten text fields plus one extra. The report that builds the rows decides what
 * each field means, and unused fields stay null.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class GenericReportingFields 
    {
        public string Field0 { get; set; }
        public string Field1 { get; set; }
        public string Field2 { get; set; }
        public string Field3 { get; set; }
        public string Field4 { get; set; }
        public string Field5 { get; set; }
        public string Field6 { get; set; }
        public string Field7 { get; set; }
        public string Field8 { get; set; }
        public string Field9 { get; set; }
        public string FieldExtra0 { get; set; }
    }
}
