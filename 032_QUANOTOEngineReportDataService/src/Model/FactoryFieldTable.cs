/*
 * One parts row with quantity, description, part number and location, all held as text.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class FactoryFieldTable
    {
        public string Quantity { get; set; }
        public string Description { get; set; }
        public string PartNumber { get; set; }
        public string Location { get; set; }
    }
}
