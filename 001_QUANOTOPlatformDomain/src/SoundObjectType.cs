/*
 * Internal kinds of object along the sound path, with fixed values: openings 0–4, fan sources 5–7,
 * then filter, attenuator, damper, coil and the two economizer dampers 8–13.
 */
namespace QUANOTO.Platform.Domain
{
    internal enum SoundObjectType
    {
        /// <summary>
        /// Because NotSet is -1, a default-initialised value reads as OpeningSupplyAir (0).
        /// </summary>
        NotSet               = -1,
        OpeningSupplyAir     = 0,
        OpeningReturnAir     = 1,
        OpeningReturnAirBypass = 2,
        OpeningExhaustAir    = 3,
        OpeningOutsideAir    = 4,
        SourceFanSupply      = 5,
        SourceFanReturn      = 6,
        SourceFanExhaust     = 7,
        Filter               = 8,
        SoundAttenuator      = 9,
        Damper               = 10,
        Coil                 = 11,
        EconRADamper         = 12,
        EconOADamper         = 13,
        Undefined            = NotSet,
        SupplyAirOpening     = OpeningSupplyAir,
        ReturnAirOpening     = OpeningReturnAir,
        OutdoorAirOpening    = OpeningOutsideAir,
        SupplyAirFan         = SourceFanSupply,
        ReturnAirFan         = SourceFanReturn,
        ExhaustAirFan        = SourceFanExhaust,
        /// <summary>
        /// Economizer reads EconRADamper (12); EconOADamper (13) has no alias.
        /// </summary>
        Economizer           = EconRADamper,
    }
}
