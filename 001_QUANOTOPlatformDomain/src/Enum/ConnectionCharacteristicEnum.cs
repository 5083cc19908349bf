using System;

namespace QUANOTO.Platform.Domain.Enum
{
    /// <summary>
    /// Flags enum; Entering and Leaving may be set together, and UserDefined can be added to
    /// either.
    /// </summary>
    [Flags]
    public enum ConnectionCharacteristicEnum
    {
        NotSet   = 0,
        Entering = 1 << 0,
        Leaving  = 1 << 1,
        UserDefined = 1 << 2,
    }
}
