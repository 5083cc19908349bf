/*
 * One parts row of quantity, description, part number and location, kept as strings.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class FieldFieldTable
    {
        public string Quantity { get; set; }
        public string Description { get; set; }
        public string PartNumber { get; set; }
        public string Location { get; set; }
    }
}
