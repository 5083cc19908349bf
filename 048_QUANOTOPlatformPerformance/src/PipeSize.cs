/*
 * One pipe size's name, nominal outside and inside diameters, and elbow equivalent length.
 */
namespace QUANOTO.Platform.Performance
{
    internal class PipeSize
    {
        public string Name { get; set; }
        public double NominalPipeOD_in { get; set; }
        public double PipeID_in { get; set; }
        public double ElbowEquivalentLength_ft { get; set; }
    }
}
