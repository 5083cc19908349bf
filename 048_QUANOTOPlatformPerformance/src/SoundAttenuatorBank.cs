using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;
using Serilog;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Internal class for Sound Attenuator Bank
    /// </summary>
    internal class SoundAttenuatorBank : ComponentOneAirStream
    {
        internal readonly SoundAttenuator SoundAttenuator;
        internal double Velocity_ftMIN = 0;
        public readonly double FaceAreaTotal_in2;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data"></param>
        public SoundAttenuatorBank(SoundAttenuatorDefinition data)
        {
            SoundAttenuator = new SoundAttenuator(data);

            //caluluate face areas
            FaceAreaTotal_in2 = data.Quantity * data.Length_in * data.Height_in;  //in2
        }

        /// <summary>
        /// Calcualate bank performance
        /// </summary>
        /// <param name="mode"></param>
        public void CalculatePerformance(UnitOperationMode mode)
        {
            OperatingMode = mode;
            CalculatePerformanceComponentOn();
        }

        /// <summary>
        /// This throws only when the velocity is strictly above the limit, so a velocity equal to
        /// the maximum passes.
        /// </summary>
        public void CheckMaxVelocityAllowed()
        {
            if (Velocity_ftMIN > SoundAttenuator.MaxVelocityAllowed_ftMIN)
            {
                throw new ExceedsOperatingLimitsException($"The air velocity of {ExceptionHelper.FormatValue_fpm(Velocity_ftMIN)} through the sound attenuators exceeds the maximum value of {ExceptionHelper.FormatValue_fpm(SoundAttenuator.MaxVelocityAllowed_ftMIN)}.");
            }
        }

        /// <summary>
        /// Calculate pressure drop from polynomial in V(std air)
        /// </summary>
        /// <returns></returns>
        private double CalculatePressureDropAirSide()
        {
            //extract coefficients
            double b0 = SoundAttenuator.CoefficientsPressureDrop[0];
            double b1 = SoundAttenuator.CoefficientsPressureDrop[1];
            double b2 = SoundAttenuator.CoefficientsPressureDrop[2];

            // Only the first three coefficients are used, so the pressure drop is b0 + b1*V +
            // b2*V^2 and B3 has no effect here. Example: 0.05 + 0.0001*500 + 0.000001*500^2 = 0.35
            // in wg at 500 fpm.
            return b0 + b1 * Velocity_ftMIN + b2 * Math.Pow(Velocity_ftMIN, 2);
        }

        /// <summary>
        /// Calculate performance when component is on
        /// </summary>
        private void CalculatePerformanceComponentOn()
        {
            //calcualte actual average face velocity
            Velocity_ftMIN = AirStreamEntering.Airflow_SCFM / (FaceAreaTotal_in2 * 0.006944444444444444);//in2 to ft2

            // The velocity must be checked before the pressure drop is worked out, so an
            // out-of-range velocity throws before the leaving air stream is set.
            CheckMaxVelocityAllowed();

            //pressure drop
            PressureDropAirSide_inwg = CalculatePressureDropAirSide();

            //air conditions
            AirStreamLeaving = new AirStreamPoint(AirStreamEntering) { RelativePressure_inwg = AirStreamEntering.RelativePressure_inwg - PressureDropAirSide_inwg };
        }

        /// <summary>
        /// Post component performance validation
        /// </summary>
        /// <param name="fs"></param>
        /// <param name="dao"></param>
        internal override List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.PostComponentPerformanceValidateSoundAttenuatorBank();
        }
    }
}
