/*
 * Extends ModuleRefrigerationPackageOutput with a refrigeration package result, DX coil and heater
 * results, and a hot-water coil result; the empty constructor sets nothing.
 */
using QUANOTO.FeatureStrings;

namespace QUANOTO.Platform.Domain.Objects
{
    internal class ModuleM2CoilDXOutput : ModuleRefrigerationPackageOutput
    {
        public ModuleM2CoilDXOutput()
        {
        }

        public RefrigerationPackageAirToWaterOutput RefrigerationPackage { get; set; }

        public HeatExchangerAirToRefrigerantOutput CoilDX { get; set; }

        public HeaterOutput Heater { get; set; }

        public HeatExchangerAirToWaterOutput CoilHotWater { get; set; }
    }
}
