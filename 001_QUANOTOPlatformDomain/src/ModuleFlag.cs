/*
 * Internal bit flags for how a module is sized and run; HasHeatToSize | AlwaysRuns gives 1 + 8 =
 * 9, and MustHeat and AlwaysOn alias those two bits.
 */
using System;

namespace QUANOTO.Platform.Domain
{
    [Flags]
    internal enum ModuleFlag
    {
        None = 0,
        HasHeatToSize = 1,
        SizeForPartialHeat = 2,
        RunPerformanceForConditions = 4,
        AlwaysRuns = 8,
        OperatesWhenOff = 16,
        AlwaysModulate = 32,
        AlternateSelection = 64,
        AutoResize = 128,
        HeaterSelected = 256,
        UseMaximumCapacityHeaterCooling = 512,
        NONE = None,
        MustHeat = HasHeatToSize,
        AlwaysOn = AlwaysRuns,
    }
}
