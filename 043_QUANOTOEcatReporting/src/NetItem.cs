/*
 * Pairs a description with a price that starts at zero.
 */
using System.Diagnostics.CodeAnalysis;

namespace QUANOTO.Ecat.Reporting
{
    public class NetItem
    {
        public string Description { get; set; } = null!;
        public decimal Price { get; set; } = 0;
    }
}
