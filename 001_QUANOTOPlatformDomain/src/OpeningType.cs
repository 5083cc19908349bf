/*
 * Air openings of a unit; NotSet is -1, so the default 0 is SupplyAir, and the value 1 means
 * OutsideAir here but OpeningReturnAir in SoundObjectType.
 */
namespace QUANOTO.Platform.Domain
{
    public enum OpeningType
    {
        NotSet = -1,
        SupplyAir,
        OutsideAir,
        ReturnAir,
        ReturnAirBypass,
        ExhaustAir,
        EconOA,
        EconRA,
        AirTunnel,
        Inlet1,
        Outlet1,
        Discharge = SupplyAir,
        Outdoor = OutsideAir,
        OpeningEconomizerOutsideAir = EconOA,
        OpeningEconomizerReturnAir = EconRA,
        OpeningAirTunnel = AirTunnel,
    }
}
