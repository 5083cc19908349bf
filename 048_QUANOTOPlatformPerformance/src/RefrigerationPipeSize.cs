/*
 * One pipe size: its name, its nominal outer and inner diameters in inches, and its elbow
 * equivalent length in feet.
 */
namespace QUANOTO.Platform.Performance
{
    internal sealed class RefrigerationPipeSize
    {
        internal string Name;
        internal double NominalPipeOD_in;
        internal double PipeID_in;
        internal double ElbowEquivalentLength_ft;
    }
}
