/*
 * Holds a sales representative's name and number with an optional commission value, a commission
 * price and display text.
 */
namespace QUANOTO.Ecat.Reporting
{
    public class SalesRepresentativeDetail
    {
        public string Name { get; set; }
        public decimal? Commission { get; set; }
        public string Number { get; set; }
        public decimal CommissionPrice { get; set; }
        public string CommissionString { get; set; }
    }
}
