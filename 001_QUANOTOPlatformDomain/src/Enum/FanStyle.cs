/*
 * Fan wheel styles; the last three members alias Plenum, ForwardCurve and Axial.
 */
namespace QUANOTO.Platform.Domain.Enum
{
    public enum FanStyle
    {
        NotSet,
        Plenum,
        Axial,
        ForwardCurve,
        BackwardCurvedPlenum = Plenum,
        ForwardCurvedPlenum = ForwardCurve,
        ExhaustPropeller = Axial,
    }
}
