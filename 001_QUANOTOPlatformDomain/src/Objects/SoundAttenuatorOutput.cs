/*
 * Result for one sound attenuator type: quantity, height, length, depth and the highest air
 * velocity allowed through it.
 */
using System;

namespace QUANOTO.Platform.Domain.Objects
{
    public class SoundAttenuatorOutput
    {
        public string Type { get; set; }
        public int Quantity { get; set; }
        public double Height { get; set; }
        public double Length { get; set; }
        public double Depth { get; set; }
        public double MaxVelocityAllowed { get; set; }
    }
}
