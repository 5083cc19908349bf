/*
 * Settable motor ratings as doubles, with FrameSize kept as text.
 */
using QUANOTO.Domain.Enums;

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
