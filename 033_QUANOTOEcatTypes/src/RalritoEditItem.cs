/*
 * Settable record holding the product type, altitude and WintadsData byte list an IEditItem
 * carries; the parameterless constructor leaves all three at their defaults.
 */
using ValbeTra.Interface;
using System.Collections.Generic;

namespace QUANOTO.Ecat.Types
{
    public record class RalritoEditItem : IEditItem
    {
        public string ProductType { get; set; }
        public double Altitude { get; set; }
        public IList<byte> WintadsData { get; set; }
        public RalritoEditItem() { }
        public RalritoEditItem(string productType, double altitude, IList<byte> wintadsData)
        {
            ProductType = productType;
            Altitude = altitude;
            WintadsData = wintadsData;
        }
    }
}
