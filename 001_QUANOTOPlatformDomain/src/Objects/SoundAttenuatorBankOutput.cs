/*
 * Result for a bank of sound attenuators: the entering air stream, the attenuators in it, the
 * air-side pressure drop and the velocity.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain.Objects
{
    public class SoundAttenuatorBankOutput
    {
        public AirStreamOutput EnteringAir { get; set; }

        public IEnumerable<SoundAttenuatorOutput> SoundAttenuators { get; set; }

        public double PressureDropAirSide { get; set; }
        public double Velocity { get; set; }
    }
}
