/*
 * Holds an opening module result that pairs cabinet details with a damper output.
 */
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain
{
  internal class ModuleOpeningOutput : ModuleOutput
  {
    internal CabinetOutput CabinetDetails;
    internal DamperOutput Damper;
  }
}
