/*
 * A Fan specialisation that adds a single settable Angle value.
 */
namespace QUANOTO.Domain.Objects
{
    public class Axial : Fan
    {
        public double Angle { get; set; }
    }
}
