/*
 * Refrigerant on a nameplate, with None fixed at 0 as the default.
 */
namespace QUANOTO.Platform.Domain
{
    public enum NameplateRefrigerantType
    {
        None = 0,
        R410A = 1,
        R454B = 2,
    }
}
