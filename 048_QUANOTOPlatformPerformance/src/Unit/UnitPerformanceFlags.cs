/*
 * Compile-time switches: fan picking from cooling mode only, plus forced evaporator entering
 * quality and compressor superheat values, both currently off.
 */
namespace QUANOTO.Platform.Performance.Unit
{
    static class UnitPerformanceFlags
    {
        public const bool PickFanFromCoolingModeOnly = true;

        public const bool ForceEvaporatorEnteringQuality = false;
        public const double EvaporatorEnteringQuality = 0.2;

        public const bool ForceCompressorEnteringSuperHeat = false;
        public const double CompressorEnteringSuperHeat = 0.01;
    }
}
