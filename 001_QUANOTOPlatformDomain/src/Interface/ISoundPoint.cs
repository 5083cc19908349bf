/*
 * Sound levels in eight octave bands plus an A-weighted value; the interface does not fix band
 * frequencies or units.
 */
namespace QUANOTO.Platform.Domain.Interface
{
    public interface ISoundPoint
    {
        double Octave1 { get; }
        double Octave2 { get; }
        double Octave3 { get; }
        double Octave4 { get; }
        double Octave5 { get; }
        double Octave6 { get; }
        double Octave7 { get; }
        double Octave8 { get; }
        double AWeight { get; }
    }
}
