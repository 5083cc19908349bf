/*
 * Holds a water coil result that adds the waterside economizer operating mode.
 */
namespace QUANOTO.Platform.Domain
{
  internal class ModuleWatersideEconomizerCoilOutput : ModuleWaterCoilOutput
  {
    internal WatersideEconomizerOperationMode OperatingMode;
  }
}
