/*
 * Plain holder for one opening's dimensions and quantity, plus the face area, velocity and
 * velocity pressure that Cabinet computes.
 */
namespace QUANOTO.Platform.Performance.AirStreamPressureLoss
{
    internal class OpeningDefinition
    {
        public double Width { get; set; }
        public double Height { get; set; }
        public double FaceArea { get; set; }
        public double Velocity { get; set; }
        public double VelocityPressure { get; set; }
        public int Quantity { get; set; }
    }
}
