/*
 * Mutable holder for four double values named I0, I1, K0 and K1, with no logic.
 */
namespace QUANOTO.Platform.Calculation.Math
{
    public class BesselTypes
    {
        public double I0 { get; set; }
        public double I1 { get; set; }
        public double K0 { get; set; }
        public double K1 { get; set; }

    }
}
