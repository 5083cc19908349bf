/*
 * MCHX has no explicit value and follows HF as two.
 */
namespace QUANOTO.Domain.Enums
{
    public enum FinTubeHXModelType
    {
        SimE = 0,
        HF = 1,
        MCHX
    }
}
