/*
 * Holds the result for a bank of air mixers: entering air, each mixer's output, air-side pressure
 * drop and velocity.
 */
using System.Collections.Generic;

namespace QUANOTO.Platform.Domain.Objects
{
    public class AirMixerBankOutput
    {
        public AirStreamOutput EnteringAir { get; set; }

        public IEnumerable<AirMixerOutput> AirMixers { get; set; }

        public double PressureDropAirSide { get; set; }

        public double Velocity { get; set; }
    }
}
