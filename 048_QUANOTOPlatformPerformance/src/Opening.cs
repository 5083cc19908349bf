using QUANOTO.FeatureStrings;
using QUANOTO.Platform.DataAccess;
using QUANOTO.Platform.Domain.Enum;
using QUANOTO.Platform.Domain.Objects;
using QUANOTO.Platform.Entity;
using QUANOTO.Platform.Psychrometric;
using System;
using System.Collections.Generic;

namespace QUANOTO.Platform.Performance
{
    /// <summary>
    /// Represents the performance data to calculate precise pressure drop, entry velocity of an opening.
    /// </summary>
    /// <remarks>
    /// This class contains all the performance data to calculate precise performance values for
    /// an <see cref="Opening"/>.
    /// </remarks>
    internal class Opening : ComponentOneAirStream
    {
        #region FIELDS

        internal readonly double Width_in;
        internal readonly double Height_in;
        internal readonly int Quantity;
        internal readonly double FaceArea_ft2;
        internal double Velocity_fpm { get; private set; }

        #endregion

        #region CONSTRUCTORS

        internal Opening(OpeningDamperMatrix data)
        {
            Height_in = data.Opening.Height_in;
            Width_in = data.Opening.Width_in;
            Quantity = data.OpeningQuantity;
            // The face area is in ft2 and counts every opening. Two 24 by 24 in openings give 8
            // ft2.
            FaceArea_ft2 = Height_in * Width_in * PerformanceHelper.Ft2_per_In2 * Quantity;
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Calculate the pressure drop through the opening.
        /// </summary>
        /// <param name="operatingMode"></param>
        public void CalculatePerformance(UnitOperationMode operatingMode)
        {
            OperatingMode = operatingMode;
            //This method is called for every mode of operation the unit is running under. First, we determine if the cabinet's component is active for the current mode of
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

        /// <summary>
        /// Calculate the pressure drop based on the current airflow and air stream.
        /// </summary>
        private void CalculatePerformanceComponentOn()
        {
            Velocity_fpm = AirStreamEntering.Airflow_ACFM / FaceArea_ft2;
            // This is the density-based velocity pressure rho*(V/1097)^2 in in wg. It needs the
            // entering stream to cast to PsychrometricPoint.
            var velocityPressureDrop_inwg = ((PsychrometricPoint)AirStreamEntering).Density_lbmFT3 * Math.Pow(Velocity_fpm / 1097, 2);
            // The loss is half a velocity pressure. At 0.075 lbm/ft3 and 1097 fpm it is 0.0375 in
            // wg.
            PressureDropAirSide_inwg = 0.5 * velocityPressureDrop_inwg;
            AirStreamLeaving = new AirStreamPoint(AirStreamEntering)
            {
                RelativePressure_inwg = AirStreamEntering.RelativePressure_inwg - PressureDropAirSide_inwg
            };
        }

        internal override List<ValidationResult> RunPostComponentPerformanceValidation(FeatureString fs, PerformanceDAO dao)
        {
            return ValidationService.PostComponentPerformanceValidateOpening();
        }

        #endregion
    }

    /// <summary>
    /// Holds the geometry of an opening for Cabinet. The velocity fields stay NaN until Cabinet
    /// computes them.
    /// </summary>
    internal class OpeningDetails
    {
        internal readonly double Width_in;
        internal readonly double Height_in;
        internal readonly double FaceArea_ft2;
        internal readonly int Quantity;
        internal double Velocity_fpm;
        internal double VelocityPressure_fpm;

        internal OpeningDetails(double width_in, double height_in, int quantity)
        {
            Width_in = width_in;
            Height_in = height_in;
            Quantity = quantity;
            FaceArea_ft2 = Width_in * Height_in * PerformanceHelper.Ft2_per_In2 * Quantity;
            Velocity_fpm = double.NaN;
            VelocityPressure_fpm = double.NaN;
        }
    }
}
