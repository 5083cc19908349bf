using QUANOTO.Platform.Domain;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// INTERNAL USE ONLY: Class to hold the velocity and sound power calculated from the first step damper calculation. This is so we can update the performance for each of 4 individual dampers in the element.
    /// </summary>
    internal class SoundDataDamperSelfGenerated
    {
        /// <summary>
        /// The velocity is kept with its sound power so each of the four dampers can be
        /// recalculated from the first-step result.
        /// </summary>
        internal double Velocity { get; set; } 
        internal SoundPoint Data { get; set; }

        internal SoundDataDamperSelfGenerated(double Velocity, SoundPoint Data)
        {
            this.Velocity = Velocity;
            this.Data = Data;
        }
    }
}
