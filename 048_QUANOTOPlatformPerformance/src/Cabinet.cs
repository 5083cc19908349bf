using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Represents the performance data to calculate precise pressure drop through an opening and air tunnel.
    /// </summary>
    /// <remarks>
    /// This class contains all the performance data to calculate precise performance values for
    /// an <see cref="Cabinet"/>.
    /// </remarks>
    internal class Cabinet : ComponentOneAirStream
    {
        #region FIELDS

        /// <summary>
        /// Opening and AirTunnel hold their own face area, velocity and velocity pressure. Each
        /// mode's calculation overwrites the velocities.
        /// </summary>
        internal readonly OpeningDetails Opening;
        internal readonly OpeningDetails AirTunnel;
        /// <summary>
        /// This is an optional floor on the airflow used. NaN means no floor has been set.
        /// </summary>
        internal double AirflowForPressureDrop_acfm = double.NaN;
        internal double AirflowUsed_acfm { get; private set; } = double.NaN;
        internal bool DoesAirflowTurn;
        internal bool HasAirTunnelPressureDrop;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Create a new instance of the class.
        /// </summary>
        /// <param name="opening">An object of type <see cref="OpeningDamperMatrix"/>.</param>
        /// <param name="airTunnel">An object of type <see cref="OpeningDamperMatrix"/>.</param>
        internal Cabinet(OpeningDamperMatrix opening, OpeningDamperMatrix airTunnel)
        {
            Opening = new OpeningDetails(opening.Opening.Width_in, opening.Opening.Height_in, opening.OpeningQuantity);
            AirTunnel = new OpeningDetails(airTunnel.Opening.Width_in, airTunnel.Opening.Height_in, airTunnel.OpeningQuantity);
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Calculate the performance of the cabinet under different modes of operation.
        /// </summary>
        /// <param name="operatingMode">The mode of operation.</param>
        internal void CalculatePerformance(UnitOperationMode operatingMode)
        {
            OperatingMode = operatingMode;
            //This method is called for every mode of operation the unit is running under. First, we determine if the cabinet is active for the current mode of
            //operation.
            if (IsComponentActive)
            {
                CalculatePerformanceComponentOn();
            }
            else
            {
                CalculatePerformanceComponentOn();
            }
        }

        private void CalculatePerformanceComponentOn()
        {
            // Math.Max returns NaN if either argument is NaN, so when AirflowForPressureDrop_acfm
            // is NaN (no floor) the entering airflow is used as is.
            AirflowUsed_acfm = double.IsNaN(AirflowForPressureDrop_acfm)
                ? AirStreamEntering.Airflow_ACFM
                : Math.Max(AirStreamEntering.Airflow_ACFM, AirflowForPressureDrop_acfm);
            Opening.Velocity_fpm = AirflowUsed_acfm / Opening.FaceArea_ft2;
            AirTunnel.Velocity_fpm = AirflowUsed_acfm / AirTunnel.FaceArea_ft2;
            // This is the standard-air velocity pressure (V/4005)^2 in in wg, even though the
            // field name says fpm. For example, 2003 fpm gives about 0.25.
            Opening.VelocityPressure_fpm = Math.Pow((Opening.Velocity_fpm / 4005), 2);
            AirTunnel.VelocityPressure_fpm = Math.Pow((AirTunnel.Velocity_fpm / 4005), 2);
            // The loss is 0.8 times the difference in velocity pressure between opening and
            // tunnel. Abs keeps it positive whichever one is faster. For 0.25 and 0.09 the loss is
            // 0.128.
            var pressureLoss_inwg = Math.Abs(0.8 * (Opening.VelocityPressure_fpm - AirTunnel.VelocityPressure_fpm));
            PressureDropAirSide_inwg = pressureLoss_inwg;
            // A turn in the airflow adds one tunnel velocity pressure.
            if (DoesAirflowTurn)
            {
                var loss = AirTunnel.VelocityPressure_fpm;
                PressureDropAirSide_inwg += loss;
            }

            // This adds a further 2.256 tunnel velocity pressures. It stacks with the turn loss
            // when both flags are set.
            if (HasAirTunnelPressureDrop)
            {
                var loss = 2.256 * AirTunnel.VelocityPressure_fpm;
                PressureDropAirSide_inwg += loss;
            }

            AirStreamLeaving = new AirStreamPoint(AirStreamEntering)
            {
                RelativePressure_inwg = AirStreamEntering.RelativePressure_inwg - PressureDropAirSide_inwg
            };
        }

        internal override List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.PostComponentPerformanceValidateOpening();
        }

        /// <summary>
        /// Convert an object of this class to an output domain object for use in the UI.
        /// </summary>
        /// <returns>An object of type <see cref="CabinetOutput"/>.</returns>
        internal CabinetOutput ConvertToOutput()
        {
            // Airflow_cfm reports the floored actual airflow used, not the entering airflow.
            return new CabinetOutput()
            {
                PressureDropCabinet_inwg = PressureDropAirSide_inwg,
                VelocityOpening_fpm = Opening.Velocity_fpm,
                FaceAreaOpening_ft2 = Opening.FaceArea_ft2,
                WidthOpening_in = Opening.Width_in,
                HeightOpening_in = Opening.Height_in,
                VelocityAirTunnel_fpm = AirTunnel.Velocity_fpm,
                FaceAreaAirTunnel_ft2 = AirTunnel.FaceArea_ft2,
                WidthAirTunnel_in = AirTunnel.Width_in,
                HeightAirTunnel_in = AirTunnel.Height_in,
                Airflow_cfm = AirflowUsed_acfm
            };
        }

        #endregion
    }
}
