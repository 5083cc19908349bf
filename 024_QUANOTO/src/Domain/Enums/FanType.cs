/*
 * Two fan kinds; Axial is zero and so the default value.
 */
namespace QUANOTO.Domain.Enums
{
    public enum FanType
    {
        Axial,
        Plenum
    }    
}
