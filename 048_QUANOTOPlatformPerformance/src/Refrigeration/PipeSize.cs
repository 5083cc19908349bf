/*
 * Describes one pipe size by name, nominal outside and inside diameters in inches, and elbow
 * equivalent length in feet.
 */
using QUANOTO.Platform.Domain.Enum;

namespace QUANOTO.Platform.Performance.Refrigeration
{
    internal class PipeSize
    {
        public string Name {get;set;}
        public double NominalPipeOD_in { get; set; }
        public double PipeID_in { get; set; }
        public double ElbowEquivalentLength_ft { get; set; } 
    }
}
