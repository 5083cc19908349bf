using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Entity;
using System.Collections.Immutable;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Represents the performance data to calculate precise pressure drop, entry velocity of an air mixer bank.
    /// </summary>
    /// <remarks>
    /// This class contains all the performance data to calculate precise performance values for a
    /// <see cref="AirMixerBank"/>.
    /// </remarks>
    internal class AirMixer
    {
        #region FIELDS

        internal readonly string Description;
        internal readonly int Quantity;
        internal readonly double Height_in;
        internal readonly double Length_in;
        internal readonly double Depth_in;
        internal readonly double MaxVelocityAllowed_fpm;
        /// <summary>
        /// These are cubic coefficients in inches of water, applied to the entering standard
        /// airflow in SCFM.
        /// </summary>
        internal readonly ImmutableList<double> CoefficientsPressureDrop;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Copies one mixer definition. Quantity is kept so the bank can multiply the face area by
        /// it.
        /// </summary>
        internal AirMixer(AirMixerDefinition data)
        {
            Description = data.Description;
            Depth_in = data.Thickness_in;
            Height_in = data.Height_in;
            Length_in = data.Length_in;
            Quantity = data.Quantity;
            MaxVelocityAllowed_fpm = data.MaxFaceVelocity_fpm;

            // The order is B0 to B3, and the bank reads index 0 as the constant term through index
            // 3 as the cubic term.
            CoefficientsPressureDrop = [data.B0_inwg, data.B1_inwg, data.B2_inwg, data.B3_inwg];
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Convert an object of this class to an output domain object for use in the UI.
        /// </summary>
        /// <returns>Object of type <see cref="AirMixerOutput"/></returns>
        public AirMixerOutput ConvertToOutput()
        {
            return new AirMixerOutput
            {
                Depth = Depth_in,
                Height = Height_in,
                Length = Length_in,
                MaxVelocityAllowed = MaxVelocityAllowed_fpm,
                Quantity = Quantity
            };
        }

        #endregion
    }
}
