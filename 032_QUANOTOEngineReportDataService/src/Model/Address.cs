/*
 * Plain address record; GetOrderHeader fills one from the Eng columns of the order header row as
 * the specifying engineer.
 */
namespace QUANOTO.Engine.Report.DataService.Model
{
    public class Address
    {
        public string Name { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Country { get; set; }
        public string Zip { get; set; }
    }
}
