/*
 * One fan operating point; RPM is nullable, so a point may carry no speed.
 */
namespace QUANOTO.Platform.Domain.Interface
{
    public interface IFanPoint
    {
        double Airflow { get; }
        double BrakeHorsepower { get; }
        double StaticPressure { get; }
        double Efficiency { get; }
        double? RPM { get; }
    }
}
