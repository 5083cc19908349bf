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
        None = NotSet,
        Inlet = Entering,
        EnteringHeatExchanger = Entering,
        Outlet = Leaving,
        LeavingHeatExchanger = Leaving,
        /// <summary>
        /// A connection that both leaves one module and enters the next.
        /// </summary>
        EnteringExiting = Entering | Leaving,
        NormalConnection = Entering | Leaving,
        EvaporatorCoilOutput = Leaving,
    }
}
