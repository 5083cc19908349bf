/*
 * Enumerates the selectable pressure drop correlations for fins; it has two members.
 */
namespace QUANOTO.Platform.Domain
{
    internal enum PressureDropCorrelationFin
    {
        WavyFin_WangHwangLin,
        Ecat
    }
}
