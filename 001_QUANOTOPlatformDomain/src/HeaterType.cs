/*
 * Heater kinds; Indirect is another name for Gas and shares value 1.
 */
namespace QUANOTO.Platform.Domain
{
    public enum HeaterType
    {
        Electric = 0,
        Gas = 1,
        Indirect = Gas,
    }
}
