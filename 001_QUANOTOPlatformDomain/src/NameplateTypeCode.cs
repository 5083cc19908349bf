/*
 * Nameplate type codes: Electric 0, Gas 1, then S 2 and W 3 by position.
 */
namespace QUANOTO.Platform.Domain
{
    public enum NameplateTypeCode
    {
        Electric = 0,
        Gas = 1,
        S,
        W,
    }
}
