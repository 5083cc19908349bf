/*
 * Pairs a dry-bulb and a wet-bulb temperature; Create fills both in one call, and the
 * parameterless constructor leaves both at zero.
 */
namespace QUANOTO.Ecat.Domain.Objects
{
    public class Bulbs
    {
        public double DryBulb { get; set; }

        public double WetBulb { get; set; }

        public Bulbs()
        {
            
        }

        public static Bulbs Create(double dryBulb, double wetBulb)
        {
            return new Bulbs { DryBulb = dryBulb, WetBulb = wetBulb };
        }
    }
}
