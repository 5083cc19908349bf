/*
 * Holds a motor's size and type as two plain strings.
 */
namespace QUANOTO.Domain.Dtos
{
    public class MotorDto
    {
        public string MotorSize { get; set; }
        public string MotorType { get; set; }
    }
}
