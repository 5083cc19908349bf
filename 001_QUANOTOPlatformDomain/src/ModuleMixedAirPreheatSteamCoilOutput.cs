/*
 * Holds a steam coil result that adds the mixed-air preheat operating mode.
 */
namespace QUANOTO.Platform.Domain
{
  internal class ModuleMixedAirPreheatSteamCoilOutput : ModuleSteamOutput
  {
    internal MixedAirPreheatOperationMode OperatingMode;
  }
}
