using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Exceptions;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;
using System.Collections.Generic;
using System;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Represents the performance data to calculate precise pressure drop through an air mixer bank.
    /// </summary>
    /// <remarks>
    /// This class contains all the performance data to calculate precise performance values for
    /// an <see cref="AirMixerBank"/>.
    /// </remarks>
    internal class AirMixerBank : ComponentOneAirStream
    {
        #region FIELDS

        internal readonly AirMixer AirMixer;
        internal double Velocity_fpm;
        internal readonly double FaceAreaTotal_in2;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Create a new instance of the class.
        /// </summary>
        /// <param name="data">An object of type <see cref="AirMixerDefinition"/>.</param>
        public AirMixerBank(AirMixerDefinition data)
        {
            AirMixer = new AirMixer(data);
            // This is the total face area in square inches across all mixers. With 2 mixers of 24
            // by 12 in it is 576 in2. A zero dimension or quantity makes it zero, and the velocity
            // then becomes infinite or NaN.
            FaceAreaTotal_in2 = data.Quantity * data.Length_in * data.Height_in;
        }

        #endregion

        #region METHODS

        public void CalculatePerformance(UnitOperationMode mode)
        {
            // The mode is stored before the calculation so that IsComponentActive reflects the
            // mode being computed. The component is computed the same way whatever the mode.
            this.OperatingMode = mode;
            CalculatePerformanceComponentOn();
        }

        /// <summary>
        /// Verify the air velocity calculated based on unit airflow doesn't exceed the maximum allowed velocity.
        /// </summary>
        public void CheckMaxVelocityAllowed()
        {
            // The check is strictly greater than, so a velocity equal to the limit passes. A NaN
            // velocity never triggers the exception.
            if (Velocity_fpm > AirMixer.MaxVelocityAllowed_fpm)
            {
                throw new ExceedsOperatingLimitsException(
                    $"The air velocity of {ExceptionHelper.FormatValue_fpm(Velocity_fpm)} through the air mixers exceeds the maximum value of {ExceptionHelper.FormatValue_fpm(AirMixer.MaxVelocityAllowed_fpm)}.");
            }
        }

        /// <summary>
        /// Calculate the pressure loss based on <see cref="AirMixer"/> data and the current airflow passing through it.
        /// </summary>
        /// <returns>The total pressure loss through the air mixer.</returns>
        private double CalculatePressureDropAirSide()
        {
            //Variable assignment
            var airflow = AirStreamEntering.Airflow_SCFM;
            var a = AirMixer.CoefficientsPressureDrop[0];
            var b = AirMixer.CoefficientsPressureDrop[1];
            var c = AirMixer.CoefficientsPressureDrop[2];
            var d = AirMixer.CoefficientsPressureDrop[3];

            //Pressure drop calculation
            var pressureDrop_inwg = a + (b * airflow) + (c * Math.Pow(airflow, 2)) + (d * Math.Pow(airflow, 3));
            return pressureDrop_inwg;
        }

        private void CalculatePerformanceComponentOn()
        {
            // The face area is converted to ft2 so that SCFM divided by ft2 gives fpm. This uses
            // standard airflow, while Opening and Cabinet use actual airflow.
            Velocity_fpm = AirStreamEntering.Airflow_SCFM / (FaceAreaTotal_in2 * PerformanceHelper.Ft2_per_In2);
            // The velocity is checked before the pressure drop is computed, so an over-limit
            // velocity stops the calculation with an exception and leaves AirStreamLeaving unset
            // for this mode.
            CheckMaxVelocityAllowed();
            PressureDropAirSide_inwg = CalculatePressureDropAirSide();
            // The leaving stream copies the entering state and lowers only the relative pressure
            // by the drop.
            AirStreamLeaving = new AirStreamPoint(AirStreamEntering) { RelativePressure_inwg = AirStreamEntering.RelativePressure_inwg - PressureDropAirSide_inwg };
        }

        internal override List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.PostComponentPerformanceValidateSoundAttenuatorBank();
        }

        /// <summary>
        /// Convert an object of type <see cref="AirMixerBank"/> to an output domain object to expose to the UI.
        /// </summary>
        /// <returns>An object of type <see cref="AirMixerBankOutput"/>.</returns>
        public AirMixerBankOutput ConvertToOutput()
        {
            return new AirMixerBankOutput()
            {
                EnteringAir = new AirStreamOutput(AirStreamEntering),
                AirMixer = AirMixer.ConvertToOutput(),
                PressureDropAirSide_inwg = PressureDropAirSide_inwg,
                Velocity_fpm = Velocity_fpm
            };
        }

        #endregion
    }
}
