/*
 * Adds direct-fired burner data to heater results: application, burner length and profile size,
 * and maximum temperature rise.
 */
namespace QUANOTO.Platform.Domain;

internal class HeaterDirectFireOutput : HeaterOutput
{
    internal DirectFireHeaterApplication Application;
    internal double BurnerLength_ft;
    internal double BurnerProfileArea_in2;
    internal double BurnerProfileWidth_in;
    internal double BurnerProfileHeight_in;
    internal double TemperatureRiseMaximum_dF;
}
