/*
 * Abstract coil record adding a face velocity, defaulting to zero, to component section data.
 */
#nullable disable
using ValbeTra.Interface;

namespace ValbeTra.JobManagerClientWrapper
{
    public abstract record CoilSection : ComponentSection, ICoilSection
    {
        public double FaceVelocity { get; set; } = 0;
    }
}
