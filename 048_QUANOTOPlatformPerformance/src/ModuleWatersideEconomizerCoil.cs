/*
 * Water coil module that calculates exactly like ModuleWaterCoil but reports results as a
 * ModuleWatersideEconomizerCoilOutput.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
namespace QUANOTO.Platform.Performance;


internal class ModuleWatersideEconomizerCoil(
    UnitPerformanceMode mode, ModuleID id, ModuleTypeEnum type, string name)
    : ModuleWaterCoil(mode, id, type, name)
{
    internal override ModuleOutput GetOutput()
    {
        return GetOutput<ModuleWatersideEconomizerCoilOutput>();
    }
}
