namespace QUANOTO.Ecat.CoreLib.Models
{
    /// <summary>
    /// The layout of a spec paragraph; the value is the spec row's Format.
    /// </summary>
    public enum SpecsFormatConstants
    {
        FORMAT_1 = 1,
        FORMAT_2,
        FORMAT_3,
        FORMAT_4,
        FORMAT_5,
        FORMAT_6,
        FORMAT_7,
        FORMAT_8,
        FORMAT_9,
        FORMAT_10,
        FORMAT_11
    }
}
