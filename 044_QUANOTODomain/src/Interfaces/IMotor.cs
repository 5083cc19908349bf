/*
 * Contract for a motor's readable and writable ratings: power, frequency, efficiency, speed,
 * weight and frame size.
 */
namespace QUANOTO.Domain.Interfaces
{
    public interface IMotor
    {
        double AvailablePower { get; set; }
        double Frequency { get; set; }
        double Efficiency { get; set; }
        double RevolutionsPerMinute { get; set; }
        double Weight { get; set; }
        string FrameSize { get; set; }
    }
}
