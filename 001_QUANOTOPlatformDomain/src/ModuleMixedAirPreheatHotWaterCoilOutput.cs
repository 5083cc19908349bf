/*
 * Holds a hot water coil result that adds the mixed-air preheat operating mode.
 */
namespace QUANOTO.Platform.Domain
{
  internal class ModuleMixedAirPreheatHotWaterCoilOutput : ModuleWaterCoilOutput
  {
    internal MixedAirPreheatOperationMode OperatingMode;
  }
}
