/*
 * Compressor arrangements; NotSet is 0, the value of an unassigned field.
 */
namespace QUANOTO.Platform.Performance.Refrigeration
{
    internal enum CompressorStyle
    {
        NotSet = 0,
        Single = 1,
        TwoStep = 2,
        Tandem = 3,
        Variable = 4,
    }
}
