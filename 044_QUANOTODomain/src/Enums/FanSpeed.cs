/*
 * Fan speed values; the members after High continue numbering from 4.
 */
namespace QUANOTO.Domain.Enums
{
    public enum FanSpeed
    {
        Low = 1,
        Medium = 2,
        High = 3,
        Selected,
        Single_Speed,
        Variable_Speed,
        Variable_Speed_Max,
    }
}
