/*
 * Holds a diverting air module result that wraps a single diverting air output.
 */
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain
{
  internal class ModuleDivertingAirOutput : ModuleOutput
  {
    internal DivertingAirOutput DivertingAirOutput;
  }
}
