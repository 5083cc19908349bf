/*
 * Extends the mixing air result with outside-air and recirculated-air dampers and cabinets, plus
 * the economizer and cabinet pressure drops.
 */
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain
{
  internal class ModuleDamperMixingOutput : ModuleMixingAirOutput
  {
    internal DamperOutput DamperOutsideAir;
    internal DamperOutput DamperRecirculatedAir;
    internal CabinetOutput CabinetOutsideAir;
    internal CabinetOutput CabinetRecirculatedAir;
    internal double PressureDropEconomizer_inwg;
    internal double PressureDropCabinet_inwg;
  }
}
