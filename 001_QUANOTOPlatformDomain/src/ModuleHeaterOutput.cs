/*
 * Holds a heater module result that wraps one heater output.
 */
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain
{
  internal class ModuleHeaterOutput : ModuleOutput
  {
    internal HeaterOutput Heater;
  }
}
