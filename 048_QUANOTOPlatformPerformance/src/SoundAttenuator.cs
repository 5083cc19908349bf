/*
 * Builds a read-only sound attenuator from its definition: size per attenuator, count,
 * face-velocity limit, pressure-drop coefficients and band attenuation, all read once in the
 * constructor. ConvertToOutput passes on only the sizes, count and velocity limit.
 */
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;
using System;
using System.Collections.Immutable;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Internal class for Sound Attenuator
    /// </summary>
    internal class SoundAttenuator
    {
        internal readonly string Description;
        internal readonly int Quantity;
        internal readonly double Height_in;//per attenuator
        internal readonly double Length_in;//per attenuator
        internal readonly double Depth_in;//per attenuator
        /// <summary>
        /// Ordered B0 to B3; SoundAttenuatorBank reads indices 0 to 2 as the constant, linear and
        /// squared terms of pressure drop (in. w.g.) against face velocity (ft/min).
        /// </summary>
        internal readonly ImmutableList<double> CoefficientsPressureDrop;
        internal readonly double MaxVelocityAllowed_ftMIN;
        internal readonly SoundPoint AttenuationValues;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data"></param>
        internal SoundAttenuator(SoundAttenuatorDefinition data)
        {
            Description = data.Description;
            // Depth takes the definition's thickness value.
            Depth_in = data.Thickness_in;
            Height_in = data.Height_in;
            Length_in = data.Length_in;
            Quantity = data.Quantity;
            // SoundAttenuatorBank throws ExceedsOperatingLimitsException when its computed face
            // velocity is greater than this limit.
            MaxVelocityAllowed_ftMIN = data.MaxFaceVelocity_fpm;

            //fill coefficients list
            Span<double> pdcSpan = [data.B0_inwg, data.B1_inwg, data.B2_inwg, data.B3_inwg];
            // Copies the span into the immutable list, keeping the B0 to B3 order that the indices
            // depend on.
            CoefficientsPressureDrop = [.. pdcSpan];

            AttenuationValues = new SoundPoint(data.AttenuationLW1, data.AttenuationLW2, data.AttenuationLW3, data.AttenuationLW4, data.AttenuationLW5, data.AttenuationLW6, data.AttenuationLW7, data.AttenuationLW8);
        }

        /// <summary>
        /// Convert to Output Class
        /// </summary>
        /// <returns></returns>
        internal SoundAttenuatorOutput ConvertToOutput()
        {
            return new SoundAttenuatorOutput
            {
                Depth_in = Depth_in,
                Height_in = Height_in,
                Length_in = Length_in,
                MaxVelocityAllowed_fpm = MaxVelocityAllowed_ftMIN,
                Quantity = Quantity
            };
        }
    }
}
