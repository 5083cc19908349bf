/*
 * Holds a fan module result: the sized fan assembly, the mode used to size it, the assembly at
 * other speeds, and the fan and extra pressure drops.
 */
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;

namespace QUANOTO.Platform.Domain
{
  internal class ModuleFanOutput : ModuleOutput
  {
    internal FanAssemblyOutput FanAssembly;
    internal UnitOperationMode ModeUsedForFanSizing;
    internal List<FanAssemblyOutput> FanAssemblyAtDifferentSpeeds;
    internal double FanPressureDrop_inwg;
    internal double PressureDropExtraInsideUnit_inwg;
    internal double PressureDropExtraOutsideUnit_inwg;
  }
}
