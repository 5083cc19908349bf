/*
 * One parts row: quantity, description, part number and location, all as strings.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class FactoryFactoryTable
    {
        public string Quantity { get; set; }
        public string Description { get; set; }
        public string PartNumber { get; set; }
        public string Location { get; set; }
    }
}
