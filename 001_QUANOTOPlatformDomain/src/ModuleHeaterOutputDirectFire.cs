/*
 * Holds a direct-fired heater module result that wraps one direct-fire heater output.
 */
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain
{
  internal class ModuleHeaterOutputDirectFire : ModuleOutput
  {
    internal HeaterDirectFireOutput Heater;
  }
}
