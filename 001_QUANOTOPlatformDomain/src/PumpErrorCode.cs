/*
 * Bit flags for pump selection errors, so several can be set at once; RPMExceedsMaxRPM |
 * UnstableRegion is 2 + 4 = 6, and NoError (0) means no bit is set.
 */
using System;

namespace QUANOTO.Platform.Domain
{
    [Flags]
    public enum PumpErrorCode
    {
        NoError                                 = 0,
        AirflowExceedsFreeDeliveryAirflow       = 1 << 0,
        RPMExceedsMaxRPM                        = 1 << 1,
        UnstableRegion                          = 1 << 2,
        FailsMinimumEfficiency                  = 1 << 3,
        CalculationError                        = 1 << 4,
        OperatingPointOutsideOfImpellerSizes    = 1 << 5,
        TargetForcesOutOfRetrieverBoundary      = OperatingPointOutsideOfImpellerSizes,
    }
}
