/*
 * A water coil module that takes its calculation, validation and loading from ModuleWaterCoil and
 * only replaces the output with a ModuleWatersideEconomizerCoilOutput, filled from WaterCoil and
 * QuantityWaterCoil.
 */
using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Performance.Module
{
    internal class ModuleWatersideEconomizerCoil : ModuleWaterCoil
    {
        public ModuleWatersideEconomizerCoil(PerformanceConfiguration config) : base(config) { }

        public override ModuleOutput GetModuleOutput()
        {
            ModuleWatersideEconomizerCoilOutput output = ModuleUtility.ConvertToOutput<ModuleWatersideEconomizerCoilOutput>(this);
            output.CoilWater = ModuleUtility.ConvertToOutput(WaterCoil, QuantityWaterCoil);

            return output;
        }
    }
}
