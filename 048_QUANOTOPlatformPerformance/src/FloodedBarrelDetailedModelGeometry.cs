/*
 * Holds the barrel geometry that Load fills and InitializeFloodedBarrel copies into inch-named
 * CoilMain inputs such as TubeLength_inch, InsideShellDiameter_inch and DiameterOutsideTube_inch.
 */
using QUANOTO.Platform.Calculation.Fluid;


namespace QUANOTO.Platform.Performance
{
    internal class FloodedBarrelDetailedModelGeometry
    {
        public double BarrelID { get; set; }
        public int NumberOfPasses { get; set; }
        public int NumberOfTubes { get; set; }
        public double TubeLength { get; set; }
        public double TubeOD { get; set; }
        public double TubeDiameterRatio { get; set; }
        public double PitchRatio { get; set; }
    }
}
