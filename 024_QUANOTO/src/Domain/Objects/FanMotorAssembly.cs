/*
 * Groups one Fan, one Motor and one Vfd as a unit.
 */
namespace QUANOTO.Domain.Objects
{
    public class FanMotorAssembly
    {
        public Fan Fan { get; set; }
        public Motor Motor { get; set; }
        public Vfd Vfd { get; set; }
    }
}
