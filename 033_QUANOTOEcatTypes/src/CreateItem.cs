/*
 * Record carrying the product type and altitude an ICreateItem needs; Empty() returns one with an
 * empty type and zero altitude.
 */
using ValbeTra.Interface;

namespace QUANOTO.Ecat.Types
{
    public record CreateItem : ICreateItem
    {
        public string ProductType { get; set; }
        public double Altitude { get; set; }
        public CreateItem(string productType, double altitude)
        {
            ProductType = productType;
            Altitude = altitude;
        }
        public static ICreateItem Empty()
        {
            return new CreateItem("", 0.0);
        }
    }
}
