/*
 * Holds one motor's data on top of Part: operating and nominal MotorConditions, an identifier, a
 * weight, a frame size and an Icap value, all as settable properties.
 */
using QUANOTO.Domain.Objects;

namespace QUANOTO.Calculations.Domain.Objects
{
    public class Motor: Part
    {
        public QUANOTO.Domain.Objects.MotorConditions Operating { get; set; }
        public QUANOTO.Domain.Objects.MotorConditions Nominal { get; set; }
        public string MotorID { get; set; }
        public double Weight { get; set; }
        public int Icap { get; set; }
        public string FrameSize { get; set; }
    }

    
}
