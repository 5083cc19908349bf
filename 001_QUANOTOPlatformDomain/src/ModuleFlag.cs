using System;

namespace QUANOTO.Platform.Domain
{
    /// <summary>
    /// Flags enum; combine members with bitwise OR, and None as zero means no flag.
    /// </summary>
    [Flags]
    internal enum ModuleFlag
    {
        None = 0,
        HasHeatToSize = 1,
        SizeForPartialHeat = 2,
        RunPerformanceForConditions = 4,
    }
}
