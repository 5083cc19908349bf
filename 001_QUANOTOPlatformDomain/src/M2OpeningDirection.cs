/*
 * Lists the kinds of opening an M2 module side can have; NoExternalOpening is first, so the
 * default.
 */
using QUANOTO.FeatureStrings;

namespace QUANOTO.Platform.Domain
{
    public enum M2OpeningDirection
    {
        NoExternalOpening,
        IntakeOutsideAir,
        IntakeReturnAir,
        IntakeReturnAirBypass,
        DischargeSupplyAir,
        DischargeExhaustAir,
        IntakeUnknown
    }
}
