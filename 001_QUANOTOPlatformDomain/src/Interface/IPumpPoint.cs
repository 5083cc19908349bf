/*
 * One pump curve point in gpm and feet of head; every member but Efficiency has a setter.
 */
namespace QUANOTO.Platform.Domain.Interface
{
    public interface IPumpPoint
    {
        double FlowRate_gpm { get; set; }
        double BrakeHorsepower { get; set; }
        double HeadPressure_ft { get; set; }
        double Efficiency { get; }
        double RPM { get; set; }
        double ImpellerDiameter_in { get; set; }
        double NonOverloadingHp { get; set; }
    }
}
