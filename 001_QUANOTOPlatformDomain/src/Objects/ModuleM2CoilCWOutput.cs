/*
 * Extends ModuleOutput with hot- and cold-water coil results, an electric heater result and the
 * bypass air flow.
 */
using QUANOTO.FeatureStrings;

namespace QUANOTO.Platform.Domain.Objects
{
    internal class ModuleM2CoilCWOutput : ModuleOutput
    {
        public HeatExchangerAirToWaterOutput CoilHotWater { get;  set; }
        
        public HeatExchangerAirToWaterOutput CoilColdWater { get;  set; }
        
        public HeaterOutput HeaterElectric { get;  set; }

        public double BypassAirFlow { get;  set; }
    }
}
